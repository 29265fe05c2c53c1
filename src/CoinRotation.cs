/*
 * Spins the object around the up axis at turnSpeed degrees per second. The sign of the spin is
 * picked at random on each enable. StopRotation halts it for good, since nothing sets isRotating
 * back.
 */
using UnityEngine;

public class CoinRotation : MonoBehaviour
{
    public float turnSpeed = 150.0f;
    bool isRotating = true;
    float Direction;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isRotating)
        {
            transform.Rotate(Vector3.up, Direction * -turnSpeed * Time.deltaTime);
        }
    }

    private void OnEnable()
    {
        if(this.GetComponent<MeshRenderer>() != null)
        {
            this.GetComponent<MeshRenderer>().enabled = true;
        }
        // The integer Range gives -10 to 9: values 1 to 9 pick 1 (9 in 20), and zero or below
        // picks -1 (11 in 20).
        Direction = Random.Range(-10, 10) > 0 ? 1.0f : -1.0f;
    }

    public void StopRotation()
    {
        isRotating = false;
    }

    void PauseParticle()
    {
        ParticleSystem p = GameObject.Find("GameOverBlast").GetComponent<ParticleSystem>();
        p.Pause();
    }
}
