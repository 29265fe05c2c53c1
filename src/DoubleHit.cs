/*
 * Projectile whose mesh follows the saved bullet choice and whose enemy-hit count resets on each
 * enable. It passes through its first enemy-tagged trigger and is destroyed on the second.
 * Destruction replays the shared RocketBlast particle 2.5 units toward -z, plays a sound and
 * returns the object to the pool. Blocks also calls Destruction after its upward raycast.
 */
using UnityEngine;

public class DoubleHit : MonoBehaviour
{
    public PoolType pooltype;
    public Mesh[] ThisMesh;
    int HitCount = 0;
    ParticleSystem RocketBlast;

    private void OnEnable()
    {
        ApplyTankSkin();
        HitCount = 0;
    }
    void Start()
    {
        ApplyTankSkin();
    }

    public void ApplyTankSkin()
    {
        // GetInt returns 0 when no choice is saved; any saved index must be within ThisMesh.
        int n = PlayerPrefs.GetInt(Constants.SELECTED_BULLET);
        this.GetComponent<MeshFilter>().mesh = ThisMesh[n];
    }

    private void OnTriggerEnter(Collider collision)
    {
        if(collision.tag == Constants.EnemyTag)
        {
            HitCount++;
            // Example: the first enemy hit brings HitCount to 1 and the projectile flies on; the
            // second brings it to 2 and destroys it.
            if(HitCount > 1)
            {
                Destruction();
            }
        }
    }

    public void Destruction()
    {
        RocketBlast = GameObject.Find("RocketBlast").GetComponent<ParticleSystem>();
        RocketBlast.gameObject.transform.position = transform.position + (new Vector3(0f, 0f, -2.5f));
        RocketBlast.Play();
        AudioManager.Instance.PlayAudio(AudioName.BlastRocket);
        ObjectPoolManager.Instance.Destroy(pooltype, this.gameObject);
    }
}
