using UnityEngine;

/// <summary>
/// Moves its object by a fixed velocity. The alert that warns of it goes once it comes into view.
/// </summary>
public class MovingObjectScript : MonoBehaviour
{
	public Vector3 velocity;
	public GameObject alert;

	void Update()
	{
		transform.position += velocity * Time.deltaTime;
	}

	void OnBecameVisible()
	{
		Destroy(alert);
	}
}
