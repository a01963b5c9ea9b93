// Stand-in for the PlayGameServices sign-in and leaderboard plug-in: a signed-in flag, no real account; sign-in answers on the next frame.
using System;
using UnityEngine;

public static class PlayGameServices
{
	static bool signedIn;
	public static event Action<bool> authenticationEvent;

	public static void attemptSilentAuthentication() => authenticationEvent?.Invoke(false);

	public static void authenticate() => Engine.nextFrame += () =>
	{
		signedIn = true;
		authenticationEvent?.Invoke(true);
	};

	public static void signOut() => signedIn = false;
	public static bool isSignedIn() => signedIn;
	public static void showLeaderboards() => Debug.Log(signedIn ? "leaderboards shown" : "leaderboards: nobody is signed in");
}
