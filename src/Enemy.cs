/*
 * Pooled enemy reset to 30 health and the ColorManager colour on each enable. Each bullet-tagged
 * hit removes 10. On destruction it adds 10 score, spawns a blast in its colour and returns to the
 * pool.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public PoolType pooltype;
    Color MR;
    public int health;
    Color ThisColor;

    private void OnEnable()
    {
        health = 30;
        this.GetComponent<MeshRenderer>().material.color = ColorManager.instance.GetColor(1);
        // The colour is cached so the blast spawned at destruction matches this enemy.
        ThisColor = this.GetComponent<MeshRenderer>().material.color;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void GetDamage(int damage)
    {
        health = health - damage;
        // Starting from 30, hits leave 20, then 10, then 0, so the third bullet destroys it.
        if(health <= 0)
        {
            Destruction();
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        if(collision.tag == "bullet")
        {
            GetDamage(10);
        }
    }

    void Destruction()
    {
        UIManager.Instance.IncreaseScore(10.0f);
        PoolManager.Instance.SpawnBlast(this.transform.position, ThisColor);
        ObjectPoolManager.Instance.Destroy(pooltype, this.gameObject);
    }
}
