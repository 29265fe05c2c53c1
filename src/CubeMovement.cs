/*
 * Lays out five cubes at z 20 to 100 in one of five randomly chosen patterns. Patterns 0 to 2 put
 * every cube in lane x 2, 0 or -2; pattern 3 alternates -2 and 2; pattern 4 centres them all. When
 * the player enters the trigger, the next Update starts a coroutine that slides the cubes one at a
 * time to new x positions, using a rule that depends on the pattern. resetTile, run as a coroutine
 * by a caller, picks a new pattern after 0.05 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CubeMovement : MonoBehaviour
{
    
    int temp = 1;
    public Transform[] cubes;
    /// <summary>
    /// cubes must hold exactly five entries: resetCubeType indexes cubes for every ZPos entry, and
    /// CubeLerping indexes ZPos for every cube.
    /// </summary>
    int[] ZPos = new int[] { 20 , 40 , 60 , 80 ,100 };
    int[] Xpos = new int[] { -2, 0, 2 };
    int[] CubeType = new int[] { 0 , 1 , 2, 3 , 4 };
    int CurrentCubeType;

    public bool EnableCube;
    private int previousXpos;
    private int currentXpos;
    private float start;
    private float end;
    private float timeToStart;
    private float tempTime;

    void Start()
    {
        CurrentCubeType = Random.Range(0, CubeType.Length);
        resetCubeType(CurrentCubeType);  
    }

    // Update is called once per frame
    void Update()
    {
        if (EnableCube)
        {
            StartCoroutine("CubeLerping");
            EnableCube = false;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        // Ignored while a start is already pending for the next Update.
        if (other.tag == Constants.PlayerTag && !EnableCube)
        {
            EnableCube = true;
        }
    }

    IEnumerator CubeLerping()
    {
        temp = 1;

        for (int i = 0; i < cubes.Length; i++)
        {
            // Pattern 3 mirrors each cube across the centre, for example -2 to 2 or 2 to -2. The
            // last cube stops at 0 instead.
            if (CurrentCubeType == 3)
            {
                timeToStart = Time.time;

                start = cubes[i].localPosition.x;
                tempTime = start;
                end = -start;

                if (i == cubes.Length - 1)
                    end = 0;
            }
            else if (CurrentCubeType == 4)
            {
                // temp is reset to 1 at the start of the run, so pattern 4 sends the first cube to
                // -2, the second to 2, and so on.
                temp = temp * -1;
                timeToStart = Time.time;

                start = cubes[i].localPosition.x;
                tempTime = start;
                end = 2*temp;
            }
            else
            {
                currentXpos = Random.Range(0, Xpos.Length);

                
                // A repeated lane shifts to the next lane, for example index 2 becomes 0.
                // previousXpos starts at 0 and carries over between runs, so on the first run the
                // first cube never goes to x -2.
                if (currentXpos == previousXpos)
                {
                    currentXpos = (currentXpos + 1) % 3;
                }
                
                previousXpos = currentXpos;

                

                end = Xpos[currentXpos];
                timeToStart = Time.time;
                tempTime = cubes[i].localPosition.x;
                start = cubes[i].localPosition.x;
            }

            // Lerp clamps t at 1 and then returns end exactly, so each cube's move ends after one
            // third of a second. y is held at 1 and z is put back at its ZPos slot.
            while (tempTime != end)
            {
                tempTime = Mathf.Lerp(start, end, (Time.time - timeToStart) * 3.0f);

                cubes[i].localPosition = new Vector3(tempTime, 1.0f, ZPos[i]);
                
                yield return null;
            }
        }
    }

    public IEnumerator resetTile()
    {
        yield return new WaitForSeconds(0.05f);
        CurrentCubeType = Random.Range(0, CubeType.Length);
        resetCubeType(CurrentCubeType);
    }

    void resetCubeType(int cubetype)
    {
        // Resetting temp makes pattern 3 always start at x -2, because the first iteration flips
        // it to -1.
        temp = 1;

        switch (cubetype)
        {
            case 0:
                for (int i = 0; i < ZPos.Length; i++)
                {
                    cubes[i].localPosition = new Vector3(2.0f, 1.0f, ZPos[i]);
                }
                break;

                case 1:
                for (int i = 0; i < ZPos.Length; i++)
                {
                    cubes[i].localPosition = new Vector3(0.0f, 1.0f, ZPos[i]);
                }
                break;

                case 2:
                for (int i = 0; i < ZPos.Length; i++)
                {
                    cubes[i].localPosition = new Vector3(-2.0f, 1.0f, ZPos[i]);
                }
                break;

                case 3:
                for (int i = 0; i < ZPos.Length; i++)
                {
                    temp = temp * -1;

                    cubes[i].localPosition = new Vector3(2 * temp, 1.0f, ZPos[i]);
                }
                break;

                case 4:
                for (int i = 0; i < ZPos.Length; i++)
                {
                    cubes[i].localPosition = new Vector3(0.0f, 1.0f, ZPos[i]);
                }
                break;
        }
    }
}
