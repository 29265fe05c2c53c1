/*
 * Serves a fixed colour table by index through a static instance set in Awake.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour
{
    public static ColorManager instance;
    public Color[] colors;

    void Awake()
    {
        instance = this;
    }

    public Color GetColor(int index)
    {
        return colors[index];
    }
}
