using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds speedToScore times scoreMultiplier to the score every frame of the run and shows it.
/// </summary>
public class ScoreManager : MonoBehaviour {

    public static bool freezeScore = false;
    public static int speedToScore;
    public static int scoreMultiplier = 1;
    public static int score;
    public static int creditsEarnedInRun;

    public static Text scoreText;
    public static Text multiplierText;

    public int extraMultiplier;
    public int scoreBoostLevel;

    void Awake()
    {
        // "Score" and "Multiplier" are found by name and must exist in the scene.
        scoreText = GameObject.Find("Score").GetComponent<Text>();
        multiplierText = GameObject.Find("Multiplier").GetComponent<Text>();

        scoreBoostLevel = PlayerPrefs.GetInt("scoremultiplierOwned");
    }

    void Update()
    {
        if (MenuManager.introComplete && LivesManager.playerLives > 0 && !freezeScore)
        {
            score += speedToScore * scoreMultiplier;
            scoreText.text = score.ToString();
            multiplierText.text = scoreMultiplier.ToString() + "X";
        }
    }
}
