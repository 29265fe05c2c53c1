/*
 * Moves the object forward each frame at the game speed, which is read from LevelManager on every
 * enable, times Direction. Motion depends on the gameplay flag in Player.Instance, except for
 * bullets.
 */
using UnityEngine;

public class DirectMoving : MonoBehaviour
{
    /// <summary>
    /// Replaced on each enable, so this default is not the speed actually used.
    /// </summary>
    public float speed = 20.0f;
    public int Direction = 1;
    public bool IsBullet;
    public bool WorldDirection;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void OnEnable()
    {
        LevelManager levelManager = FindObjectOfType<LevelManager>();
        speed = levelManager.GetGameSpeed();
    }

    // Update is called once per frame
    void Update()
    {
        // With WorldDirection set during gameplay, the object moves along its own forward in world
        // space. Otherwise it moves along its local forward whenever gameplay runs or IsBullet is
        // set, so bullets keep moving after gameplay stops.
        if (WorldDirection && Player.Instance.IsGamePlay)
        {
            this.transform.Translate(this.transform.forward * speed * Direction * Time.deltaTime, Space.World);
        }
        else if(Player.Instance.IsGamePlay || IsBullet)
        {
            this.transform.Translate(Vector3.forward * speed * Direction * Time.deltaTime);
        }
    }
}
