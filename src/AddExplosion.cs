/*
 * Scatters the pieces in blast once on Start by giving each Rigidbody an instant velocity change.
 */
using UnityEngine;

public class AddExplosion : MonoBehaviour
{
    public GameObject[] blast;

    void Start()
    {
        VanBlast();
    }

    public void VanBlast()
    {
        foreach(GameObject piece in blast)
        {
            var rb = piece.GetComponent<Rigidbody>();

            // The integer overloads exclude their maximum, so the upward push is 4 or 5 and the
            // forward push is -1 to 4; the sideways push is a float within ±1.5.
            rb.AddForce(new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(4, 6), Random.Range(-1, 5)), ForceMode.VelocityChange);
        }
    }
}
