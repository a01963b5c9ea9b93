/*
 * Drives the menu scene through the Play helpers: tests load a level, click buttons by label, step
 * frames, and check shown buttons, the captured log, the loaded level or saved preferences. Two
 * tests then load the game scene and fire sign-in or ad events, expecting no menu output.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void Start_shows_the_menu_and_Play_runs_the_game_with_the_eagle()
	{
		Load("menu");
		Assert.Contains("[Play]", Engine.shown);
		Click("Play");
		Assert.Equal("game", Application.loadedLevelName);
		Frames();
		Assert.NotNull(GameObject.FindWithTag("eagle"));
	}

	[Fact]
	public void Signs_in_silently_then_High_Scores_signs_in_and_Sign_Out_signs_out()
	{
		// Signing out first makes the menu's silent sign-in on load fail, which the next
		// assertions rely on.
		PlayGameServices.signOut();
		Load("menu");
		Assert.Contains("GPGUI: Got Login Response: False", log.ToString());
		Assert.DoesNotContain("[Sign Out]", Engine.shown);
		Click("High Scores");
		Frames();
		Assert.Contains("Got Login Response: True\nleaderboards shown", log.ToString());
		Frames();
		Assert.Contains("[Sign Out]", Engine.shown);
		Click("Sign Out");
		Frames();
		Assert.DoesNotContain("[Sign Out]", Engine.shown);
	}

	[Fact]
	public void Signed_in_High_Scores_only_shows_and_the_menu_hears_no_result_once_gone()
	{
		PlayGameServices.authenticate();
		Load("menu");
		// Clearing the log leaves only the click's output, so with the player already signed in it
		// must be just the leaderboard line.
		log.GetStringBuilder().Clear();
		Click("High Scores");
		Assert.Equal("leaderboards shown\n", log.ToString());
		Load("game");
		log.GetStringBuilder().Clear();
		PlayGameServices.authenticate();
		Frames();
		Assert.DoesNotContain("Got Login Response", log.ToString());
	}

	[Fact]
	public void Quit_ends_the_program()
	{
		Load("menu");
		Click("Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void DeleteSavedGame_clears_every_key()
	{
		Load("menu");
		PlayerPrefs.SetInt("best", 3);
		Scenes.Find("menu").GetComponent<menuScript>().deleteSavedGame();
		Assert.False(PlayerPrefs.HasKey("best"));
	}

	[Fact]
	public void Ad_request_is_logged_and_its_handlers_go_with_the_menu()
	{
		Load("menu");
		Assert.Contains("interstitialFailedToReceiveAdEvent: no ad network", log.ToString());
		Load("game");
		// Cleared so the empty check covers only this request.
		log.GetStringBuilder().Clear();
		AdMob.requestInterstital("id", "device");
		Assert.Equal("", log.ToString());
	}
}
