using UnityEngine;

/// <summary>
/// Game-over screen. eagleC enables it with the birds killed when the eagle crashes.
/// </summary>
public class GameOverScript : MonoBehaviour
{
	public GUISkin mySkin;
	public int birdsKilled;

	void OnGUI()
	{
		GUI.skin = mySkin;

		float buttonHeight = Screen.height * 0.17f;
		float areaWidth = Screen.width * 0.29f;
		GUILayout.BeginArea(new Rect((Screen.width - areaWidth) * 0.5f, Screen.height * 0.05f, areaWidth, Screen.height));

		GUILayout.Label("Birds killed: " + birdsKilled);
		if (GUILayout.Button("Play again", GUILayout.Height(buttonHeight)))
		{
			Application.LoadLevel("game");
		}
		if (GUILayout.Button("Menu", GUILayout.Height(buttonHeight)))
		{
			Application.LoadLevel("menu");
		}
		GUILayout.EndArea();
	}
}
