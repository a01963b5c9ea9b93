using UnityEngine;

public class AlertScript : MonoBehaviour 
{

	// private variables
	private float distance;
	private Transform eagle;
	private Vector3 alert_vec;

	// Use this for initialization
	void Start () 
	{
	
		eagle = GameObject.FindGameObjectWithTag ("eagle").transform;

		// The horizontal gap is captured once, so the marker keeps this lead however fast the
		// eagle moves.
		distance = transform.position.x - eagle.transform.position.x;

		alert_vec = transform.position;

	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// Once the eagle is destroyed, the marker stays where it last was.
		if (eagle != null) 
		{
		
			alert_vec.x = eagle.position.x + distance;

			transform.position = alert_vec;

		}

	}

}
