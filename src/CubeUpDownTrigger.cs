/*
 * On the first player entry, picks one cube from each consecutive pair and animates them in turn
 * over a third of a second each. Type 0 shrinks the cube's x scale to 1; type 1 lowers its local y
 * to 0. resetTile re-arms the trigger at once, waits one second, then restores every x scale to
 * 5.2 and places each pair at x 3 and -3 with y 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CubeUpDownTrigger : MonoBehaviour
{
    public Transform[] cubes;

    bool callonce = false;
    float start;
    float end;
    float timeToStart;
    float tempTime;

    int randomstart = 0;
    int randomend = 0;
    int randomvalue = 0;
    int i = 0;
    float Zpos;
    float Xpos;


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == Constants.PlayerTag && !callonce)
        {
            // The integer Range gives 0 or 1 with equal chance and picks the animation type.
            StartCoroutine("CubeLerping",Random.Range(0,2));
            callonce = true;
        }
    }

    IEnumerator CubeLerping(int type)
     {
        if (type == 0)
        {
            for (i = 0; i < cubes.Length / 2; i++)
            {
                // randomend steps by 2 and randomstart follows it, so each pick is one of the
                // pair: with six cubes the choices come from {0,1}, {2,3} and {4,5}.
                randomend = randomend + 2;
                randomvalue = Random.Range(randomstart, randomend);
                randomstart = randomend;
                timeToStart = Time.time;
                start = cubes[randomvalue].localScale.x;
                tempTime = start;
                end = 1.0f;

                // Lerp returns end exactly once t reaches 1, so the exact comparison ends each
                // cube's move after a third of a second.
                while (tempTime != end)
                {
                    tempTime = Mathf.Lerp(start, end, (Time.time - timeToStart) * 3.0f);

                    cubes[randomvalue].localScale = new Vector3(tempTime, 1.0f, 1.0f);

                    yield return null;
                }
            }
        }
        else
        {
            for (i = 0; i < cubes.Length / 2; i++)
            {
                randomend = randomend + 2;
                randomvalue = Random.Range(randomstart, randomend);
                randomstart = randomend;
                timeToStart = Time.time;
                start = cubes[randomvalue].localPosition.y;
                Zpos = cubes[randomvalue].localPosition.z;
                Xpos = cubes[randomvalue].localPosition.x;
                tempTime = start;
                end = 0.0f;

                while (tempTime != end)
                {
                    tempTime = Mathf.Lerp(start, end, (Time.time - timeToStart) * 3.0f);
                    cubes[randomvalue].localPosition = new Vector3(Xpos, tempTime, Zpos);

                    yield return null;
                }
            }
        }

        // The counters are fields, so they are cleared once a full run leaves i at half the cube
        // count, ready for the next run.
        if (i == cubes.Length / 2)
        {
            randomstart = 0;
            randomend = 0;
            i = 0;
            randomvalue = 0;
        }
    }

    public IEnumerator resetTile()
    {
        callonce = false;
        yield return new WaitForSeconds(1.0f);
        for(i = 0; i < cubes.Length; i++)
        {
            cubes[i].localScale = new Vector3(5.2f, 1.0f, 1.0f);
        }
        i = 0;
        // Steps through pairs: even indices go to x 3 and odd indices to x -3, which requires an
        // even cube count.
        while(i < cubes.Length)
        {
            cubes[i].localPosition = new Vector3(3.0f, 1.0f, cubes[i].localPosition.z);
            cubes[i+1].localPosition = new Vector3(-3.0f, 1.0f, cubes[i+1].localPosition.z);
            i = i + 2;
        }
    }

}
