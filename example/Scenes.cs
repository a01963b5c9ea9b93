// The engine's part of the game: the scenes "menu" and "game", built in code, and what a player sees of a frame.
using System.Linq;
using UnityEngine;

/// <summary>
/// Register must run before Engine.Load, which looks the level name up in Engine.scenes and calls
/// the builder it finds; Application.LoadLevel from the game scripts reaches the same table at the
/// end of a frame.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["menu"] = Menu;
		Engine.scenes["game"] = Game;
	}

	/// <summary>
	/// Only live objects are searched: those not removed, active, and under live parents. Inactive
	/// prefabs and their children are therefore never found. The "(Clone)" suffix matches the top
	/// copy made by Object.Instantiate, while its child copies keep their plain names.
	/// </summary>
	public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name || g.name == name + "(Clone)");

	public static string Status()
	{
		var eagle = GameObject.FindWithTag("eagle");
		var bar = GameObject.FindWithTag("bar");
		var kills = GameObject.FindWithTag("killCount");
		// Each tagged part reads "-" while it is absent, as in the menu scene or after the eagle
		// is removed.
		return "level " + Application.loadedLevelName + " | GUI " + string.Join(" ", Engine.shown)
			+ " | eagle " + (eagle == null ? "-" : eagle.transform.position.ToString())
			+ " | stamina " + (bar == null ? "-" : bar.transform.localScale.z.ToString("0.0"))
			+ " | kills " + (kills == null ? "-" : kills.GetComponent<TextMesh>().text)
			+ " | camera x " + Camera.main.transform.position.x.ToString("0.0")
			+ " | objects " + Engine.Objects.Count();
	}

	/// <summary>
	/// Position is set before parent, and Transform stores world positions, so a child keeps
	/// exactly the given coordinates.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, string tag = "Untagged", Transform parent = null)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		g.transform.parent = parent;
		return g;
	}

	static void MakeCamera()
	{
		// With orthographicSize 100 on the 600-pixel screen, the camera shows 200 units of height
		// at 3 pixels per unit. The 180-degree yaw makes its right axis -x, so larger x appears
		// further left. Only objects with z below 20 are in front of it.
		var camera = Make("Main Camera", -10, 0, 20, "MainCamera");
		camera.transform.rotation = Quaternion.Euler(0, 180, 0);
		camera.AddComponent<Camera>().orthographicSize = 100;
	}

	static void Menu()
	{
		MakeCamera();
		var menu = Make("menu", 0, 0, 0);
		menu.AddComponent<menuScript>();
		menu.AddComponent<AdMobUI>();
	}

	/// <summary>
	/// Prefabs are inactive, so they get no frames, physics or visibility events until Instantiate
	/// makes an active copy.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		var g = Make(name, 0, 0, 0, tag);
		g.SetActive(false);
		g.AddComponent<Renderer>();
		return g;
	}

	static GameObject Effect(string name)
	{
		var g = Prefab(name);
		var tiles = g.AddComponent<AnimateTiledTexture>();
		tiles.playOnce = true;
		tiles.framesPerSecond = 25;
		return g;
	}

	static GameObject Bird(string name, string tag)
	{
		var g = Prefab(name, tag);
		g.AddComponent<birdC>();
		// The trigger collider makes Engine.Touch send OnTriggerEnter, rather than
		// OnCollisionEnter, to both sides.
		g.AddComponent<Collider>().isTrigger = true;
		g.AddComponent<DestroyObjectScript>();
		return g;
	}

	static GameObject Tile()
	{
		// Making the tile inactive also hides every child, because liveness is checked up the
		// parent chain.
		var tile = Make("tile", 0, 0, 0);
		tile.SetActive(false);
		Make("tileBegin", 1250, 0, 0, "Untagged", tile.transform);
		Make("tileEnd", 0, 0, 0, "Untagged", tile.transform);
		Make("top", 625, 100, 0, "Untagged", tile.transform);
		Make("nextTileTrigger", 1000, 0, 0, "Untagged", tile.transform).AddComponent<Collider>().isTrigger = true;
		Make("plane_trigger", 1100, 0, 0, "plane_trigger", tile.transform).AddComponent<Collider>().isTrigger = true;
		var car = Make("car", 800, -95, 0, "Untagged", tile.transform);
		car.AddComponent<Collider>();
		car.AddComponent<Renderer>();
		return tile;
	}

	/// <summary>
	/// The object is pinned 20 pixels in from the left or right edge and 30 from the top. The tests
	/// show the script disabling itself once it has placed the object.
	/// </summary>
	static void Pin(GameObject g, bool fromRight)
	{
		g.AddComponent<Renderer>();
		var pin = g.AddComponent<ScreenPositionScript>();
		pin.fromRight = fromRight;
		pin.fromTop = true;
		pin.xPixels = 20;
		pin.yPixels = 30;
	}

	static void Game()
	{
		MakeCamera();
		var bar = Make("bar", 0, 0, 10, "bar");
		bar.transform.localScale = new Vector3(40, 5, 3);
		Pin(bar, false);
		var killCount = Make("killCount", 0, 0, 10, "killCount");
		killCount.AddComponent<TextMesh>().text = "0";
		killCount.transform.localScale = new Vector3(10, 10, 1);
		Pin(killCount, true);
		foreach (var sound in new[] { "sndEagle", "sndSquish1", "sndSquish2", "sndSquish3" })
			Make(sound, 0, 0, 0, sound).AddComponent<AudioSource>();
		// While disabled, it receives no OnGUI broadcast until something enables it.
		Make("gameOverScript", 0, 0, 0, "gameOverScript").AddComponent<GameOverScript>().enabled = false;

		var global = Make("globalC", 0, 0, 0, "globalC").AddComponent<GlobalC>();
		global.deathPrefab = Effect("death");
		global.deathGreenPrefab = Effect("death_green");
		global.eagleDeath = Effect("eagle_death");
		global.birds = new[] { Bird("bird", "bird"), Bird("bird_green", "bird_green") };
		global.plane = Prefab("plane");
		global.plane.AddComponent<MovingObjectScript>().velocity = new Vector3(1000, 0, 0);
		global.plane.AddComponent<DestroyObjectScript>();
		global.plane.AddComponent<Collider>();
		global.alert_plane = Prefab("alert_plane");
		global.alert_plane.AddComponent<AlertScript>();

		var tilePrefab = Tile();
		// Instantiate copies the children at their prefab positions, and moving the copy to -1250
		// then shifts each child by the same delta. So tileBegin goes from 1250 to 0 and tileEnd
		// from 0 to -1250, and the first birds land between x -1250 and 0.
		var tile = (GameObject)Object.Instantiate(tilePrefab, new Vector3(-1250, 0, 0), Quaternion.identity);
		global.SpawnBirds(tile.transform.FindChild("tileBegin").position.x, tile.transform.FindChild("tileEnd").position.x);

		var eagle = Make("eagle", 0, 0, 0, "eagle");
		// AddForce divides by mass, so at 0.05 each unit of force adds 0.4 to the velocity, where
		// a mass of 1 would add 0.02.
		eagle.AddComponent<Rigidbody>().mass = 0.05f;
		eagle.AddComponent<Collider>();
		eagle.AddComponent<Renderer>();
		// The script's Start only runs on the first Engine.Frame, so these fields are already in
		// place when it does.
		var script = eagle.AddComponent<eagleC>();
		script.levelTiles[0] = tilePrefab;
		script.lastTileEnd = tile.transform.FindChild("tileEnd").gameObject;
		script.screen_top = tile.transform.FindChild("top");
		script.eagle_arrow = Make("eagle_arrow", 0, 190, 10);
		script.info = Make("info", -10, 0, 10);
		script.flightVector = new Vector3(-10, 25, 0);
	}
}
