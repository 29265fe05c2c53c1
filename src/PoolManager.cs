using UnityEngine;

public class PoolManager : MonoBehaviour
{
    public static PoolManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void SpawnBlast(Vector3 position, Color color)
    {
        GameObject blast = ObjectPoolManager.Instance.GetObject(PoolType.Blast);
        blast.transform.position = position;
        blast.GetComponent<MeshRenderer>().material.color = color;
        // BlastParticle sends it back to the pool two seconds after this.
        blast.SetActive(true);
    }
}
