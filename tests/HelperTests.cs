/*
 * Checks the helper scripts on bare objects in the menu scene, and the death effect in the game
 * scene. It covers tiled-texture stepping, sections and wrapping, removal of objects that leave
 * view or finish playing, screen pinning in its modes, and the enum's flag values.
 */
using UnityEngine;
using Xunit;

public class HelperTests : Play
{
	/// <summary>
	/// The defaults put the object at the camera's x and in front of it; its 10-unit scale is 30
	/// pixels at the camera's 3 pixels per unit.
	/// </summary>
	static T Add<T>(float x = -10, float y = 0, float z = 10) where T : Component, new()
	{
		var g = new GameObject(typeof(T).Name);
		g.transform.position = new Vector3(x, y, z);
		g.transform.localScale = new Vector3(10, 10, 1);
		g.AddComponent<Renderer>();
		return g.AddComponent<T>();
	}

	static Vector2 Offset(Component c) => c.renderer.sharedMaterial.GetTextureOffset("_MainTex");

	[Fact]
	public void Tiled_texture_steps_through_its_tiles_and_wraps()
	{
		Load("menu");
		var tiles = Add<AnimateTiledTexture>();
		// At 50 frames per second and a 0.02-second frame, the texture advances one tile each
		// frame, so four frames bring it back to (0, 0).
		tiles.framesPerSecond = 50;
		Frames();
		Assert.Equal(new Vector2(0.5f, 0), Offset(tiles));
		Frames();
		Assert.Equal(new Vector2(0, 0.5f), Offset(tiles));
		Frames(2);
		Assert.Equal(new Vector2(0, 0), Offset(tiles));
		Assert.NotNull(Scenes.Find("AnimateTiledTexture"));
	}

	[Fact]
	public void Death_effect_is_removed_at_the_wrap()
	{
		Load("game");
		Touch("car");
		Frames(6);
		Assert.NotNull(Scenes.Find("eagle_death"));
		Frames(3);
		Assert.Null(Scenes.Find("eagle_death"));
	}

	[Fact]
	public void Play_starts_the_tiles_when_playAllFrames_is_off()
	{
		Load("menu");
		var tiles = Add<AnimateTiledTexture>();
		tiles.playAllFrames = false;
		Frames();
		Assert.Equal(new Vector2(0, 0), Offset(tiles));
		tiles.Play();
		Assert.Equal(new Vector2(0.5f, 0), Offset(tiles));
	}

	[Fact]
	public void Section_restarts_at_its_begin_after_its_end_row()
	{
		Load("menu");
		var tiles = Add<AnimateTiledTexture>();
		tiles.playAllFrames = false;
		tiles.play = true;
		tiles.framesPerSecond = 50;
		// The offset changes at once, before any frame runs, and the next frame restarts the
		// one-row section at (0, 0).
		tiles.StartSectionOfFrames(new Vector2(0, 0), new Vector2(1, 0));
		Assert.Equal(new Vector2(0.5f, 0), tiles.renderer.material.GetTextureOffset("_MainTex"));
		Frames();
		Assert.Equal(new Vector2(0, 0), tiles.renderer.material.GetTextureOffset("_MainTex"));
	}

	[Fact]
	public void Object_leaving_the_view_is_removed()
	{
		Load("menu");
		var bird = Add<DestroyObjectScript>();
		Frames();
		// Moving to x -1000 puts the object far outside the camera's view, and after the next
		// frame it is gone.
		bird.transform.position = new Vector3(-1000, 0, 0);
		Frames();
		Assert.Null(Scenes.Find("DestroyObjectScript"));
	}

	// The object starts 100 pixels from the screen's left; it is 30 pixels wide and high.
	[Theory]
	[InlineData(false, false, false, false, 20, 45)]
	[InlineData(true, true, false, false, 750, 570)]
	[InlineData(false, false, true, false, 400, 300)]
	[InlineData(false, true, false, true, 100, 570)]
	public void Screen_position_pins_the_object_then_disables_itself(bool fromRight, bool fromTop, bool center, bool onlyY, float x, float y)
	{
		Load("menu");
		// An x of 90 gives screen x 400 + (-10 - 90) × 3 = 100, the starting point the comment
		// above names.
		var pin = Add<ScreenPositionScript>(90);
		pin.fromRight = fromRight;
		pin.fromTop = fromTop;
		pin.centerX = pin.centerY = center;
		pin.onlyPositionY = onlyY;
		pin.xPixels = 20;
		pin.yPixels = 30;
		Frames();
		Assert.Equal(new Vector2(x, y), (Vector2)Screen(pin.gameObject));
		Assert.False(pin.enabled);
	}

	[Fact]
	public void Enum_flags_hold_the_values_their_comments_give()
	{
		Assert.Equal(3, (int)JustAnEnum.RedOrBlue);
		Assert.Equal(JustAnEnum.Yellow | JustAnEnum.Orange, JustAnEnum.All & (JustAnEnum.Yellow | JustAnEnum.Orange));
		Assert.Equal(-9, (int)JustAnEnum.AnythingButYellow);
	}
}
