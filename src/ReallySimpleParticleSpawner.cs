using UnityEngine;
using System.Collections;

public class ReallySimpleParticleSpawner : MonoBehaviour
{
	//Pool name of pool you want this bullet to instantiate into
	public string poolName;
	public ParticleSystem prefab;
	
	// Spawn interval in secs
	public float spawnInterval = 1f;

	// Use this for initialization
	void Start ()
	{
		//start spawning the particle
		StartCoroutine(ParticleSpawner());
	}
	
	//Function Which spawns particle
	IEnumerator ParticleSpawner ()
	{
		// Runs for the object's lifetime; Unity stops the coroutine when this GameObject is
		// deactivated or destroyed.
		while (true)
		{
			PoolManager.Pools[poolName].Spawn(prefab,transform.position,transform.rotation);
			yield return new WaitForSeconds(spawnInterval);
		}
	}
}
