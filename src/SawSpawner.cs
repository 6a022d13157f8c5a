/*
 * Places a saw vertically between minHeight and maxHeight; Juggle picks a new random fraction,
 * which Update applies next frame.
 */
using UnityEngine;

public class SawSpawner : MonoBehaviour {

	public GameObject SawPrefab;

	[Range(0f, 1f)]
	public float	height;
	public float	minHeight;
	public float	maxHeight;
	[Range(0f, 1f)]
	public float	spawnProbability = 0.8f;

	protected float	pos
	{
		get 
		{
			// With minHeight 2, maxHeight 6 and height 0.5, the result is 4.
			return minHeight + (maxHeight - minHeight) * height;
		}
	}

	public void	Juggle ()
	{
		height = Random.Range(0.0f, 1.0f);
	}

	// Update is called once per frame
	private void Update () {
		transform.localPosition = new Vector3(transform.localPosition.x, pos, transform.localPosition.z);
	}
}
