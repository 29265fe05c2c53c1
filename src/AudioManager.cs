using UnityEngine;

/// <summary>
/// Shared sound player. Other scripts reach it through Instance, which falls back to a scene search
/// if Awake has not run yet.
/// </summary>
public class AudioManager : MonoBehaviour
{
    static AudioManager instance;
    public static AudioManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<AudioManager>();
            }

            return instance;
        }
    }

    public AudioSource[] audiosource;

    private void Awake()
    {
        // This runs before the duplicate check, so the first instance survives scene loads and any
        // later copy is destroyed; an instance already found through Instance is kept.
        DontDestroyOnLoad(this.gameObject);

        if(instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            DestroyObject(this.gameObject);
        }
    }
    void Start()
    {
        // Sound is written as "unmuted" only when no choice is saved, so a saved mute holds and
        // the background music plays otherwise.
        if (PlayerPrefs.GetString("Sound") == string.Empty) PlayerPrefs.SetString("Sound", "unmuted");
        if (PlayerPrefs.GetString("Sound") == "unmuted" || PlayerPrefs.GetString("Sound") == string.Empty)
        {
            Instance.PlayAudio(AudioName.BGM);
        }
        PlayerPrefs.SetString(Constants.GameState, Constants.GameStart);
    }

    public void StopAll()
    {
        // Needs at least nine sources in audiosource. Fewer throws IndexOutOfRangeException.
        for(int i = 0; i < 9; i++)
        {
            audiosource[i].Stop();
        }
    }

    public void PlayAudio(AudioName clip)
    {
        if (PlayerPrefs.GetString("Sound") == "unmuted" || PlayerPrefs.GetString("Sound") == string.Empty)
        {
            // AudioName values are used as indices into audiosource, so the order of the enum must
            // match the order of the array.
            audiosource[(int)clip].Play();
        }
    }

    public void StopAudio(AudioName clip)
    {
        // While muted, stopping is skipped as well as playing.
        if (PlayerPrefs.GetString("Sound") == "unmuted" || PlayerPrefs.GetString("Sound") == string.Empty)
        {
            audiosource[(int)clip].Stop();
        }
    }

    public void ForButton()
    {
        if (PlayerPrefs.GetString("Sound") == "unmuted" || PlayerPrefs.GetString("Sound") == string.Empty)
        {
            // Slot 5 is a fixed index for the button sound.
            audiosource[5].Play();
        }
    }
}
