using UnityEngine;

/// <summary>
/// Holds the prefabs the other scripts spawn, and spawns the birds of a level tile.
/// </summary>
public class GlobalC : MonoBehaviour
{
	public GameObject deathPrefab;
	public GameObject deathGreenPrefab;
	public GameObject eagleDeath;
	public GameObject plane;
	public GameObject alert_plane;
	public GameObject[] birds;
	public int birdsPerTile = 5;
	public float minBirdY = -60;
	public float maxBirdY = 60;

	// Places birdsPerTile birds between beginX and endX, each a random one of the bird prefabs.
	public void SpawnBirds(float beginX, float endX)
	{
		for (int i = 0; i < birdsPerTile; i++)
		{
			GameObject bird = birds[(int)(Random.value * birds.Length) % birds.Length];
			Vector3 pos = new Vector3(beginX + (endX - beginX) * Random.value, minBirdY + (maxBirdY - minBirdY) * Random.value, 0);
			Instantiate(bird, pos, bird.transform.rotation);
		}
	}
}
