/*
 * Drives the game scene frame by frame through the Play helpers and checks the eagle's flight. It
 * covers launch and flap costs, stamina clamping, the camera and HUD following, bird kills by tag,
 * placing the next tile, the plane warning, crashes and the game-over buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests : Play
{
	[Fact]
	public void First_press_launches_and_later_flaps_cost_stamina_and_step_the_animation()
	{
		var eagle = Load("game");
		Jump();
		// The launching press leaves stamina full at 3; the second press below costs 0.5, bringing
		// it to 2.5.
		Assert.Equal(3f, Stamina);
		Assert.Null(Scenes.Find("info"));
		Assert.Contains("sound: sndEagle", log.ToString());
		var offset = eagle.renderer.material.GetTextureOffset("_MainTex");
		Frames(4);
		Assert.NotEqual(offset, eagle.renderer.material.GetTextureOffset("_MainTex"));
		Jump();
		Assert.Equal(2.5f, Stamina);
	}

	[Fact]
	public void Stamina_is_clamped_to_0_and_3_and_presses_at_0_do_nothing()
	{
		var eagle = Load("game");
		Jump();
		var script = eagle.GetComponent<eagleC>();
		script.updateBar(-5);
		Assert.Equal(0f, Stamina);
		var fall = eagle.GetComponent<Rigidbody>().velocity.y;
		Jump();
		// At 0 stamina the press adds no force, so the only change is one frame of gravity: 9.81
		// times 0.02, or 0.1962 downward.
		Assert.Equal(fall - 9.81f * Time.deltaTime, eagle.GetComponent<Rigidbody>().velocity.y, 4);
		script.updateBar(5);
		Assert.Equal(3f, Stamina);
	}

	[Fact]
	public void Camera_bar_and_arrow_follow_the_eagle()
	{
		var eagle = Load("game");
		var bar = GameObject.FindWithTag("bar");
		Frames();
		float barOffset = bar.transform.position.x - eagle.transform.position.x;
		Jump();
		Frames(10);
		// The camera stays 10 units below the eagle's x, the same gap Scenes.Game starts them
		// with.
		Assert.Equal(eagle.transform.position.x - 10, Camera.main.transform.position.x, 3);
		// The HUD moves in Update, before the body's step of the frame.
		var at = eagle.transform.position - eagle.GetComponent<Rigidbody>().velocity * Time.deltaTime;
		Assert.Equal(barOffset, bar.transform.position.x - at.x, 3);
		// With at.y at 0 the expected value is 190, where Scenes.Game first places the arrow.
		Assert.Equal(2 * 100 - at.y - 10, Scenes.Find("eagle_arrow").transform.position.y, 3);
	}

	[Fact]
	public void Catching_birds_feeds_the_eagle_by_tag_and_counts_the_kill()
	{
		Load("game");
		var global = GameObject.FindWithTag("globalC").GetComponent<GlobalC>();
		var bird = (GameObject)Object.Instantiate(global.birds[0], new Vector3(5, 0, 0), Quaternion.identity);
		var green = (GameObject)Object.Instantiate(global.birds[1], new Vector3(6, 0, 0), Quaternion.identity);
		Jump();
		Jump();
		Engine.Touch(GameObject.FindWithTag("eagle"), bird);
		Frames();
		Assert.Contains("sound: sndSquish", log.ToString());
		Assert.NotNull(Scenes.Find("death"));
		// Two presses leave 2.5. The plain bird raises stamina to 2.8, and the green one then
		// reaches the cap of 3.
		Assert.Equal(2.8f, Stamina, 4);
		Assert.Equal("1", GameObject.FindWithTag("killCount").GetComponent<TextMesh>().text);
		// The overloaded == makes a removed object compare equal to null.
		Assert.True(bird == null);
		Engine.Touch(GameObject.FindWithTag("eagle"), green);
		Frames();
		Assert.NotNull(Scenes.Find("death_green"));
		Assert.Equal(3f, Stamina);
	}

	[Fact]
	public void Next_tile_is_placed_1250_left_of_the_last_end_with_its_birds()
	{
		var eagle = Load("game");
		int birds = Engine.Objects.Count(g => g.GetComponent<birdC>() != null);
		Touch("nextTileTrigger");
		var tile = Engine.Objects.Last(g => g.name == "tile(Clone)");
		// The first copy's tileEnd is at -1250, so the next tile goes 1250 further left to -2500.
		// Its begin child then sits at -1250, which bounds where its birds may fall.
		Assert.Equal(-2500, tile.transform.position.x);
		var spawned = Engine.Objects.Where(g => g.GetComponent<birdC>() != null).Skip(birds).ToList();
		Assert.Equal(5, spawned.Count);
		Assert.All(spawned, b => Assert.InRange(b.transform.position.x, -2500, -1250));
		Assert.True(eagle.GetComponent<eagleC>().screen_top == tile.transform.Find("top"));
	}

	[Fact]
	public void Plane_trigger_warns_at_the_right_edge_and_the_warning_goes_when_the_plane_is_seen()
	{
		var eagle = Load("game");
		Jump();
		Touch("plane_trigger");
		GameObject alert = Scenes.Find("alert_plane"), plane = Scenes.Find("plane");
		Assert.Equal(784, Screen(alert).x, 2);
		Assert.Equal(new Vector2(-1150, alert.transform.position.y), (Vector2)plane.transform.position);
		Frames();
		Assert.Null(Scenes.Find("plane_trigger"));
		float lead = alert.transform.position.x - eagle.transform.position.x;
		// Until the plane shows on screen, the warning keeps a fixed lead on the eagle and the
		// plane stays past the right edge. Once the plane becomes visible, MovingObjectScript
		// destroys the alert and the loop ends.
		while (alert != null)
		{
			Assert.Equal(lead, alert.transform.position.x - eagle.transform.position.x, 3);
			Assert.True(Screen(plane).x > 800);
			Frames();
		}
		Assert.InRange(Screen(plane).x, 0, 800);
		Assert.Single(Engine.Objects, g => g.name == "plane(Clone)");
	}

	[Fact]
	public void Warning_stays_put_once_the_eagle_is_gone()
	{
		Load("game");
		Touch("plane_trigger");
		Frames();
		Touch("car");
		Frames();
		var alert = Scenes.Find("alert_plane").transform.position;
		Frames(3);
		// With the eagle crashed, the warning stays where it was over three more frames.
		Assert.Equal(alert, Scenes.Find("alert_plane").transform.position);
	}

	[Fact]
	public void Crash_shows_game_over_whose_buttons_load_the_scenes()
	{
		Load("game");
		Touch("car");
		Frames();
		Assert.Null(GameObject.FindWithTag("eagle"));
		Assert.NotNull(Scenes.Find("eagle_death"));
		Assert.Contains("Birds killed: 0", Engine.shown);
		Click("Play again");
		Assert.NotNull(Load("game"));
		Touch("car");
		Frames();
		Click("Menu");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("a truck", true)]
	[InlineData("plane", true)]
	[InlineData("house", false)]
	public void Only_names_holding_car_plane_or_truck_are_lethal(string name, bool lethal)
	{
		var eagle = Load("game");
		// The object gets a solid collider, so Touch sends OnCollisionEnter to the eagle, and
		// lethality then depends on the name alone.
		new GameObject(name).AddComponent<Collider>();
		Touch(name);
		Frames();
		Assert.Equal(lethal, eagle == null);
	}
}
