/*
 * Adds to a running score and rewrites its text each time, and shows the coins stored in
 * PlayerPrefs; scripts reach it through Instance, set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    public Text ScoreText;
    public Text CoinText;
    float score;

    void Awake()
    {
        Instance = this;
    }

    public void IncreaseScore(float value)
    {
        score += value;
        ScoreText.text = score.ToString();
    }

    public void UpdateCoinText()
    {
        CoinText.text = PlayerPrefs.GetInt(Constants.COINS).ToString();
    }
}
