/*
 * Returns its object to the pool under pooltype two seconds after each enable, so every pooled
 * effect recycles itself.
 */
using UnityEngine;

public class BlastParticle : MonoBehaviour
{
    public PoolType pooltype;

    public void Start()
    {
        
    }

    void OnEnable()
    {
        Invoke("Destruction", 2.0f);
    }

    void Destruction()
    {
        ObjectPoolManager.Instance.Destroy(pooltype, this.gameObject);
    }

}
