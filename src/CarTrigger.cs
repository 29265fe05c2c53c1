/*
 * After the player enters this trigger, vechiles moves forward at 25 units per second every frame.
 * stopCar halts it and puts it back at its start position; freezeCar halts it where it is.
 * Disabling after Start also returns it to the start position.
 */
using UnityEngine;

public class CarTrigger : MonoBehaviour
{
    public GameObject vechiles;
    bool StartCar;
    Vector3 startPosition;
    int StartCount = 0;

    // Start is called before the first frame update
    void Start()
    {
        StartCount++;
        startPosition = vechiles.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if(StartCar && vechiles!=null)
            vechiles.transform.Translate(Vector3.forward * Time.deltaTime * 25.0f);
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == Constants.PlayerTag)
        {
            StartCar = true;
        }
    }

    public void stopCar()
    {
        StartCar = false;
        vechiles.transform.localPosition = startPosition;
    }

    public void freezeCar()
    {
        StartCar = false;
    }

    private void OnDisable()
    {
        // StartCount is nonzero only after Start has stored startPosition, so a disable before
        // Start leaves the vehicle where it is.
        if (StartCount > 0)
            vechiles.transform.localPosition = startPosition;
    }
}
