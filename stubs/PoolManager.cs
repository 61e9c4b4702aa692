// Stand-in for the spawn pool plug-in: named pools that reuse despawned instances.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
    public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}

public class SpawnPool : MonoBehaviour
{
    public string poolName;
    private readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
    private readonly List<Transform> despawned = new List<Transform>();

    private void Awake() { PoolManager.Pools[poolName] = this; }

    public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
    {
        Transform inst = despawned.Find(t => prefabOf[t] == prefab);
        if (inst != null)
        {
            despawned.Remove(inst);
        }
        else
        {
            inst = Instantiate(prefab);
            inst.parent = transform;
            prefabOf[inst] = prefab;
        }
        inst.position = pos;
        inst.rotation = rot;
        inst.gameObject.SetActive(true);
        // OnSpawned goes only to the root's own components, without the pool as argument, and
        // Despawn sends no OnDespawned, whereas the plug-in broadcasts both through the instance's
        // hierarchy.
        inst.gameObject.SendMessage("OnSpawned");
        return inst;
    }

    /// <summary>A particle system despawns itself when its duration has run.</summary>
    public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
    {
        ParticleSystem ps = Spawn(prefab.transform, pos, rot).GetComponent<ParticleSystem>();
        StartCoroutine(DespawnAfter(ps.transform, ps.duration));
        return ps;
    }

    private IEnumerator DespawnAfter(Transform inst, float time)
    {
        yield return new WaitForSeconds(time);
        Despawn(inst);
    }

    public void Despawn(Transform inst)
    {
        if (!prefabOf.ContainsKey(inst) || despawned.Contains(inst))
        {
            Debug.LogWarning("SpawnPool " + poolName + ": " + inst.name + " is not spawned here");
            return;
        }
        inst.gameObject.SetActive(false);
        despawned.Add(inst);
    }
}
