using UnityEngine;

/// <summary>
/// A row of numbered blocks, the parent of each Blocks.
/// </summary>
public class NumberBlocks : MonoBehaviour
{
    public ParticleSystem BulletParticle;

    public void ActivateBulletParticle(Transform block)
    {
        BulletParticle.transform.position = block.position;
        BulletParticle.Play();
    }
}
