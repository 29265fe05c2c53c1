using UnityEngine;

/// <summary>
/// The tank, tagged "Player".
/// </summary>
public class Player : MonoBehaviour
{
    public static Player Instance;
    public bool IsGamePlay;

    void Awake()
    {
        Instance = this;
    }
}
