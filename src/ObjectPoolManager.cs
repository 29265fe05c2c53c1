using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps pooled objects inactive until they are taken out again.
/// </summary>
public class ObjectPoolManager : MonoBehaviour
{
    public static ObjectPoolManager Instance;
    Dictionary<PoolType, Queue<GameObject>> pools = new Dictionary<PoolType, Queue<GameObject>>();

    void Awake()
    {
        Instance = this;
    }

    public void Destroy(PoolType type, GameObject obj)
    {
        obj.SetActive(false);
        if (!pools.ContainsKey(type))
        {
            pools[type] = new Queue<GameObject>();
        }
        pools[type].Enqueue(obj);
    }

    // Takes the oldest object out of that type's pool, still inactive.
    public GameObject GetObject(PoolType type)
    {
        return pools[type].Dequeue();
    }
}
