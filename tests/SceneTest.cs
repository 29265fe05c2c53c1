using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new GamePlay scene, built as the start builds it.
public abstract class SceneTest
{
    protected readonly GameObject Tank;

    protected SceneTest()
    {
        Host.Clear();
        PlayerPrefs.DeleteAll();
        Tank = Program.Scene();
    }

    protected static string Score => UIManager.Instance.ScoreText.text;

    protected static AudioSource Audio(AudioName clip) => AudioManager.Instance.audiosource[(int)clip];

    // A trigger with that tag appears on the target for one frame.
    protected static void Hit(Component target, string tag)
    {
        GameObject shot = new GameObject(tag) { tag = tag };
        shot.transform.position = target.transform.position;
        shot.AddComponent<Collider>().isTrigger = true;
        Host.Frame();
        Object.Destroy(shot);
    }

    // A trigger box at that position, with the script on it.
    protected static T Trigger<T>(Vector3 position) where T : MonoBehaviour, new()
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.transform.position = position;
        go.AddComponent<Collider>().isTrigger = true;
        return go.AddComponent<T>();
    }

    protected void MoveTank(Vector3 position, float seconds)
    {
        Tank.transform.position = position;
        Host.Run(seconds);
    }
}
