/*
 * On each enable, places the door in a random lane (x -2, 0 or 2) at z 25, puts Star one unit
 * above it and restores both panels to full width. When the player first enters, the door hides
 * its mesh and shrinks both panels' x scale from 5.32 to 0.5 over a third of a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorScript : MonoBehaviour
{
    public Transform[] doors;
    public Transform Star;
    float start;
    float end;
    float timeToStart;
    float tempTime;
    float defaultScale = 5.32f;
    int[] xpos = new int[] { -2, 0, 2 };
    /// <summary>
    /// Cleared on the first player entry and set again by OnEnable, so the door opens once per
    /// enable.
    /// </summary>
    public bool PlayOnce = true;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == Constants.PlayerTag && PlayOnce)
        {
            GetComponent<MeshRenderer>().enabled = false;
            StartCoroutine("CubeLerping");
            PlayOnce = false;
        }
    }

    IEnumerator CubeLerping()
    {
        timeToStart = Time.time;
        tempTime = defaultScale;
        start = defaultScale;
        end = 0.5f;

        // Lerp returns end exactly once t reaches 1, at a third of a second, which ends the loop.
        while (tempTime != end)
        {
            tempTime = Mathf.Lerp(start, end, (Time.time - timeToStart) * 3.0f);

            doors[0].localScale = new Vector3(tempTime, 2.0f, 1.0f);
            doors[1].localScale = new Vector3(tempTime, 2.0f, 1.0f);
            
            yield return null;
        }
    }

    public void OnEnable()
    {
        GetComponent<MeshRenderer>().enabled = true;
        this.transform.localPosition = new Vector3(xpos[Random.Range(0, xpos.Length)], 1.0f, 25.0f);
        // Star gets this door's local position plus one unit up, applied in Star's own parent
        // space.
        Star.localPosition = this.transform.localPosition + Vector3.up;
        doors[0].localScale = new Vector3(defaultScale, 2.0f, 1.0f);
        doors[1].localScale = new Vector3(defaultScale, 2.0f, 1.0f);
        PlayOnce = true;
    }

}
