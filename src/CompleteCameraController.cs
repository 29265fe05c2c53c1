using UnityEngine;

public class CompleteCameraController : MonoBehaviour
{
    public GameObject player;       //Public variable to store a reference to the player game object

    public float smoothTime = 0.5f;     //A smoothing value for camera movement.
    private Vector3 offset;         //Private variable to store the offset distance between the player and camera
    private Vector3 velocity = Vector3.zero;
    public bool triggerbool;
    private float UpstartTime;
    private float StartTime;
    private float minValue;
    private float maxValue;
    private bool IsLerping;

    // Use this for initialization
    void Start()
    {
        //Calculate and store the offset value by getting the distance 
        //between the players position and camera's position.
        offset = transform.position - player.transform.position;
    }

    // LateUpdate is called after Update each frame
    void LateUpdate()
    {
        if (triggerbool)
        {
            // Move the camera to a new Vector3 position to follow the player
            Vector3 targetPosition = player.transform.position + new Vector3(0.0f, 0.0f, 5.0f);

            transform.position = Vector3.SmoothDamp(transform.position, targetPosition + offset, ref velocity, smoothTime);

            Vector3 temp = transform.position;

            // x is pinned to 0. y swings between 5 and 17, taking 12 seconds each way, counted
            // from the last ToggleCamera call.
            temp.x = 0.0f;
            temp.y = Mathf.PingPong(Time.time - UpstartTime, 12.0f) + 5.0f;

            transform.position = temp;
        }

        if (IsLerping)
        {
            // smoothTime reaches maxValue exactly after one second. A second one-second leg then
            // eases it to 0.2.
            smoothTime = Mathf.Lerp(minValue, maxValue, Time.time - StartTime);
            if (Time.time - StartTime >= 1) smoothTime = maxValue;

            // The exact comparison holds because smoothTime is set to the end value once t reaches 1,
            // where Lerp's float arithmetic may land just beside it.
            if(smoothTime == maxValue)
            {
                minValue = maxValue;
                maxValue = 0.2f;
                StartTime = Time.time;
            }
            if(smoothTime == 0.2f)
            {
                IsLerping = false;
            }
        }
    }



    public void ToggleCamera(bool value)
    {
        UpstartTime = Time.time;
        triggerbool = value;
    }

    public void SetSmoothTime(float Value)
    {
        // Starts from the current smoothTime, so a call made mid-lerp carries on from where it is.
        minValue = smoothTime;
        maxValue = Value;
        StartTime = Time.time;
        IsLerping = true;
    }
}
