/*
 * Requests an interstitial ad once at startup and logs the outcome of banner and interstitial ad
 * loads through AdMob's static events while the component is enabled.
 */
using UnityEngine;

public class AdMobUI : MonoBehaviour
{
	bool adRequested;

	void Start()
	{
		AdMob.requestInterstital("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/0000000000"); 
	}
	
	
	void OnEnable()
	{
		// Listen to all impression-related events
		AdMob.receivedAdEvent += receivedAdEvent;
		AdMob.failedToReceiveAdEvent += failedToReceiveAdEvent;
		
		
		AdMob.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
		AdMob.interstitialFailedToReceiveAdEvent += interstitialFailedToReceiveAdEvent;
	}
	
	
	void OnDisable()
	{
		// Each handler added in OnEnable is removed here, so a disabled or destroyed object stops
		// receiving static event callbacks.
		AdMob.receivedAdEvent -= receivedAdEvent;
		AdMob.failedToReceiveAdEvent -= failedToReceiveAdEvent;
		
		AdMob.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
		AdMob.interstitialFailedToReceiveAdEvent -= interstitialFailedToReceiveAdEvent;
	}
	
	
	void receivedAdEvent()
	{
		print( "receivedAdEvent" );
	}

	
	void failedToReceiveAdEvent( string error )
	{
		print( "failedToReceiveAdEvent: " + error );
	}


	void interstitialReceivedAdEvent()
	{
		print( "interstitialReceivedAdEvent" );
	}
	
	
	void interstitialFailedToReceiveAdEvent( string error )
	{
		print( "interstitialFailedToReceiveAdEvent: " + error );
	}
}
