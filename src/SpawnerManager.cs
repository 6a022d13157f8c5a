/*
 * Collects the child saw spawners once on Awake; JuggleAll then gives each one a new random
 * height.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class SpawnerManager : MonoBehaviour {

	protected List<SawSpawner> spawners;

	private void Awake()
	{
		spawners = GetComponentsInChildren<SawSpawner>().ToList();
	}

	public void	JuggleAll ()
	{
		foreach (SawSpawner spawner in spawners)
		{
			spawner.Juggle();
		}
	}
}
