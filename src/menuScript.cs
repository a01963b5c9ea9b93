/*
 * Draws a main-menu column of buttons with immediate-mode GUI and handles Play Games sign-in,
 * leaderboards, quitting and scene loading. Start tries a silent sign-in and sizes the buttons
 * from the screen, while OnEnable and OnDisable add and remove the authentication-event handler in
 * pairs. Choosing High Scores while signed out sets a pending flag that the authentication
 * callback then uses.
 */
using UnityEngine;

public class menuScript : MonoBehaviour
{
	
	public GUISkin mainmenuSkin;
	public GUISkin mySkin;
	private float buttonHeight;
	private float buttonWidth;
	private float areaWidth;
	private float areaHeight;
	public bool on = true;
	private bool showBoardsOnSignIn;

	private string birdsKilledLeaderBoard = "YOUR_LEADERBOARD_ID";
	
	
	void Start()
	{
		
		PlayGameServices.attemptSilentAuthentication();

		// Sizes scale with the screen: on a 1920x1080 screen a button is about 557 by 184 pixels.
		buttonHeight = Screen.height * 0.17f;
		buttonWidth = Screen.width * 0.29f;
		areaWidth = buttonWidth;
		areaHeight = Screen.height;

	}
	
	
	void OnEnable()
	{
		PlayGameServices.authenticationEvent += OnAuthCB;
	}
	
	
	void OnDisable()
	{
		PlayGameServices.authenticationEvent -= OnAuthCB;
	}
	
	
	void OnGUI()
	{
		GUI.skin = mySkin;

		// Centers the column horizontally, then shifts it 200 pixels right.
		float xPos = (float)(Screen.width * 0.5 - areaWidth * 0.5 + 200);
		var yPos = Screen.height * 0.05f;
		
		GUILayout.BeginArea(new Rect(xPos, yPos, areaWidth, areaHeight));


		if (PlayGameServices.isSignedIn())
		{
			if (GUILayout.Button("High Scores", GUILayout.Height(buttonHeight)))
			{
				PlayGameServices.showLeaderboards();
			}

			if (GUILayout.Button("Sign Out", GUILayout.Height(buttonHeight)))
			{
				PlayGameServices.signOut();
			}
		}
		else
		{
			// Signed out, High Scores asks for sign-in; OnAuthCB opens the boards once it succeeds.
			if (GUILayout.Button("High Scores", GUILayout.Height(buttonHeight)))
			{
				showBoardsOnSignIn = true;
				PlayGameServices.authenticate();
			}
		}

		if (GUILayout.Button("Quit", GUILayout.Height(buttonHeight)))
		{
			Application.Quit ();
		}
		if (GUILayout.Button("Play", GUILayout.Height(buttonHeight)))
		{
			//let's go
			Application.LoadLevel("game");
			
		}
		GUILayout.EndArea();
	}
	
	// authCB gets the result of the authentication method
	private void OnAuthCB(bool result)
	{
		Debug.Log("GPGUI: Got Login Response: " + result);
		if (result && showBoardsOnSignIn)
		{
			PlayGameServices.showLeaderboards();
		}
		// Cleared on every response, so a later sign-in does not open the boards after this one
		// failed.
		showBoardsOnSignIn = false;
	}

	public void deleteSavedGame ()
	{
		PlayerPrefs.DeleteAll();
	}

}
