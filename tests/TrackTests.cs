/*
 * Tests the track's trigger scripts: a car, a door, a row of cubes, a two-pair gate, a coin and
 * the follow camera. Each object is placed with the SceneTest helpers and driven by moving the
 * tank into or out of its trigger and running the host clock. Where a script picks positions at
 * random, the tests check the result against the allowed set of layouts instead of fixed values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests : SceneTest
{
    /// <summary>
    /// These are bare transforms named Cube0 upward, all at their default position.
    /// </summary>
    static Transform[] Objects(int count) => Enumerable.Range(0, count).Select(i => new GameObject("Cube" + i).transform).ToArray();

    [Fact]
    public void CarDrivesOnThePlayersEntryUntilFrozenOrPutBack()
    {
        CarTrigger car = Trigger<CarTrigger>(new Vector3(0, 0, 10));
        car.vechiles = new GameObject("Car");
        car.vechiles.transform.localPosition = new Vector3(0, 0, 50);
        Host.Frame();
        MoveTank(new Vector3(0, 0, 10), 1);
        // The car starts at z 50 and is expected to travel 25 units during one second inside the
        // trigger, ending at 75.
        Assert.Equal(75, car.vechiles.transform.localPosition.z, 2);
        car.freezeCar();
        Host.Run(1);
        Assert.Equal(75, car.vechiles.transform.localPosition.z, 2);
        // stopCar puts the car back at the local position it started from.
        car.stopCar();
        Assert.Equal(50, car.vechiles.transform.localPosition.z);

        // Leaving and re-entering the trigger starts the car again; deactivating the trigger
        // object must still return it to 50.
        MoveTank(Vector3.zero, 0.1f);
        MoveTank(new Vector3(0, 0, 10), 0.5f);
        car.gameObject.SetActive(false);
        Assert.Equal(50, car.vechiles.transform.localPosition.z);
    }

    [Fact]
    public void DoorTakesALaneAndOpensOnceForThePlayer()
    {
        GameObject go = new GameObject("Door");
        // The door is built while inactive, so its fields are filled in before it wakes.
        // Activating it should place it in one of the lanes -2, 0 or 2, at y 1 and z 25, and lift
        // the star to y 2.
        go.SetActive(false);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<Collider>().isTrigger = true;
        DoorScript door = go.AddComponent<DoorScript>();
        door.doors = Objects(2);
        door.Star = new GameObject("Star").transform;
        go.SetActive(true);
        Vector3 p = go.transform.localPosition;
        Assert.Contains(p.x, new[] { -2.0f, 0.0f, 2.0f });
        Assert.Equal((1.0f, 25.0f, 2.0f), (p.y, p.z, door.Star.localPosition.y));

        // When the tank enters, the door is hidden and both leaves shrink to half width.
        MoveTank(p, 0.5f);
        Assert.False(go.GetComponent<MeshRenderer>().enabled);
        Assert.All(door.doors, d => Assert.Equal(0.5f, d.localScale.x));

        // One leaf is reset by hand and the tank re-enters; the leaf keeping width 1 shows the
        // door opens only once.
        door.doors[0].localScale = Vector3.one;
        MoveTank(Vector3.zero, 0.1f);
        MoveTank(p, 0.5f);
        Assert.Equal(1.0f, door.doors[0].localScale.x);
    }

    /// <summary>
    /// A valid layout has all five cubes in one lane, or alternates -2 and 2, starting at -2.
    /// </summary>
    static bool IsLayout(float[] x) =>
        x.Distinct().Count() == 1 && new[] { -2.0f, 0.0f, 2.0f }.Contains(x[0]) || x.SequenceEqual(new[] { -2.0f, 2.0f, -2.0f, 2.0f, -2.0f });

    [Fact]
    public void CubesSlideOneAfterAnotherIntoALaneLayout()
    {
        CubeMovement row = Trigger<CubeMovement>(new Vector3(0, 0, 10));
        row.cubes = Objects(5);
        Host.Frame();
        float[] start = row.cubes.Select(c => c.localPosition.x).ToArray();
        Assert.True(IsLayout(start));
        // The cubes are spaced along the track at 20, 40, 60, 80 and 100.
        Assert.Equal(new[] { 20.0f, 40.0f, 60.0f, 80.0f, 100.0f }, row.cubes.Select(c => c.localPosition.z));

        MoveTank(new Vector3(0, 0, 10), 0.2f);
        // After 0.2 seconds the third cube has not moved yet, because the cubes slide one after
        // another.
        Assert.Equal(start[2], row.cubes[2].localPosition.x);
        Host.Run(2);
        float[] end = row.cubes.Select(c => c.localPosition.x).ToArray();
        Assert.All(end, x => Assert.Contains(x, new[] { -2.0f, 0.0f, 2.0f }));
        // Once all the cubes have settled, each one sits in a lane and no cube shares a lane with
        // the cube before it.
        Assert.All(end.Skip(1), (x, i) => Assert.NotEqual(end[i], x));

        row.StartCoroutine(row.resetTile());
        Host.Run(0.1f);
        // resetTile returns the row to a valid start layout within 0.1 seconds.
        Assert.True(IsLayout(row.cubes.Select(c => c.localPosition.x).ToArray()));
    }

    [Fact]
    public void GapOpensInEachPairAndResetRestoresIt()
    {
        CubeUpDownTrigger gate = Trigger<CubeUpDownTrigger>(new Vector3(0, 0, 10));
        gate.cubes = Objects(4);
        for (int i = 0; i < 4; i++)
        {
            gate.cubes[i].localScale = new Vector3(5.2f, 1, 1);
            // This gives two pairs, at z 20 and z 30, with each pair's cubes at x 3 and -3 and
            // width 5.2.
            gate.cubes[i].localPosition = new Vector3(i % 2 == 0 ? 3 : -3, 1, 20 + i / 2 * 10);
        }
        MoveTank(new Vector3(0, 0, 10), 1);
        bool[] narrowed = gate.cubes.Select(c => c.localScale.x == 1).ToArray();
        bool[] sunk = gate.cubes.Select(c => c.localPosition.y == 0).ToArray();
        // A cube counts as opened if it narrowed to width 1 or sank to y 0. All cubes must use the
        // same method, and exactly one cube in each pair opens.
        bool[] opened = narrowed.Any(n => n) ? narrowed : sunk;
        Assert.False(narrowed.Any(n => n) && sunk.Any(s => s));
        Assert.True(opened[0] != opened[1] && opened[2] != opened[3]);

        gate.StartCoroutine(gate.resetTile());
        // At 0.9 seconds into the reset some cube is still open; by 1.1 seconds every cube is back
        // at width 5.2 and height 1.
        Host.Run(0.9f);
        Assert.Contains(gate.cubes, c => c.localScale.x == 1 || c.localPosition.y == 0);
        Host.Run(0.2f);
        Assert.All(gate.cubes, c => Assert.Equal((5.2f, 1.0f), (c.localScale.x, c.localPosition.y)));
    }

    [Fact]
    public void CoinShowsSpinsAndStops()
    {
        GameObject go = new GameObject("Coin");
        go.AddComponent<MeshRenderer>().enabled = false;
        CoinRotation coin = go.AddComponent<CoinRotation>();
        // Adding the coin script turns on the renderer that was hidden.
        Assert.True(go.GetComponent<MeshRenderer>().enabled);
        Host.Run(1);
        // The coin is expected to turn 150 degrees in one second, in either direction.
        Assert.Equal(150, System.Math.Abs(go.transform.eulerAngles.y), 2);
        coin.StopRotation();
        float y = go.transform.eulerAngles.y;
        Host.Run(1);
        Assert.Equal(y, go.transform.eulerAngles.y);

        ParticleSystem gameOver = new GameObject("GameOverBlast").AddComponent<ParticleSystem>();
        gameOver.Play();
        // PauseParticle is expected to pause the particle system on the object named GameOverBlast
        // within one frame.
        coin.Invoke("PauseParticle", 0);
        Host.Frame();
        Assert.True(gameOver.isPaused);
    }

    [Fact]
    public void CameraFollowsAheadAndEasesItsSmoothTime()
    {
        GameObject go = new GameObject("Camera");
        go.transform.position = new Vector3(0, 5, -10);
        CompleteCameraController cam = go.AddComponent<CompleteCameraController>();
        cam.player = Tank;
        cam.ToggleCamera(true);
        Host.Frame();
        MoveTank(new Vector3(3, 0, 20), 3);
        Vector3 p = go.transform.position;
        // With the tank at x 3 and z 20, the camera keeps x at 0 and settles at z 15. Its height
        // is expected to equal the elapsed time plus 5.
        Assert.Equal((0.0f, 15.0f), (p.x, (float)System.Math.Round(p.z, 1)));
        Assert.Equal(Time.time + 5, p.y, 3);
        Host.Run(10);
        // After ten more seconds the height is expected to stay between 5 and 17.
        Assert.InRange(go.transform.position.y, 5, 17);

        cam.SetSmoothTime(1);
        Host.Run(0.5f);
        // Smooth time eases down from 1 at 0.5 per second: 1 - 0.5 × 0.5 = 0.75. After 1.6 more
        // seconds it has passed 0.2, where the test expects it to hold.
        Assert.Equal(0.75f, cam.smoothTime, 2);
        Host.Run(1.6f);
        Assert.Equal(0.2f, cam.smoothTime);
    }
}
