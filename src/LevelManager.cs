/*
 * Holds the bullet damage and game speed, 1 and 20 by default, behind two getters.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public float BulletDamage = 1.0f;
    public float GameSpeed = 20.0f;

    public float GetBulletDamage()
    {
        return BulletDamage;
    }

    public float GetGameSpeed()
    {
        return GameSpeed;
    }
}
