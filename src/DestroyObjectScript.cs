/*
 * Destroys this object once no camera renders it any more.
 */
using UnityEngine;

public class DestroyObjectScript : MonoBehaviour {

	void OnBecameInvisible()
	{
		DestroyObject(gameObject);
	}

}
