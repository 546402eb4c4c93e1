/*
 * Gates the tutorial that runs on first play. A saved TutorialSaved of 0 makes the tutorial
 * active; otherwise Awake switches this object off. While the tutorial runs, the second obstacle
 * spawner is disabled. Once the static tutorialComplete is set, Update brings back the slowmotion
 * meter and lives display, saves the tutorial as done, and destroys this object after three
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour {

    public static bool tutorialActive;

    public static int tutorialProgress;
    public static bool tutorialComplete;

    public static int tutorialSaved = 1;

    public GameObject slowmotionMeter;
    public GameObject livesBG;

    ObstacleManager removeObstacle2;
    Transform obstacle1Pos;

    bool hasChangedBlue = false;

    public PlayerManager changeBlue;

    public void checkTutorial()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts the tutorial.
        tutorialSaved = PlayerPrefs.GetInt("TutorialSaved");

        if(tutorialSaved == 0)
        {
            tutorialActive = true;
        }

        else
        {
            tutorialActive = false;
        }
    }

     void Awake()
    {
        tutorialSaved = PlayerPrefs.GetInt("TutorialSaved");

        if (tutorialSaved == 0)
        {
            tutorialActive = true;
        }

        else
        {
            tutorialActive = false;
        }

        tutorialProgress = 0;
        // Both objects are found by name and must exist and be active when Awake runs.
        removeObstacle2 = GameObject.Find("Obstacle Position 2").GetComponent<ObstacleManager>();
        obstacle1Pos = GameObject.Find("Obstacle Position 1").GetComponent<Transform>();

        if (tutorialActive == true)
        {
            gameObject.SetActive(true);
        }

        else
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (tutorialComplete == true)
        {
            // This block repeats every frame until the delayed Destroy takes effect, so this flag
            // limits the blue switch to a single call.
            if(hasChangedBlue == false)
            {
                changeBlue.IntroSwitchToBlue();
                hasChangedBlue = true;
            }
            
            if (PlayerPrefs.GetInt("slowmotionOwned") > 0)
            {
                SlowmotionManager.slowmotionBought = true;
                slowmotionMeter.SetActive(true);
            }

            else
            {
                SlowmotionManager.slowmotionBought = false;
                slowmotionMeter.SetActive(false);
            }

            GameObject.Find("Lives").GetComponent<Image>().enabled = true;
            livesBG.SetActive(true);
            PlayerPrefs.SetInt("TutorialSaved", 1);
            removeObstacle2.enabled = true;
            tutorialActive = false;

            Destroy(gameObject, 3);
        }

        // Keeps the second obstacle spawner off only while the tutorial is active. It is checked
        // every frame, after the completion block.
        if (tutorialActive == false)
        {
            removeObstacle2.enabled = true;
        }

        else
        {
            removeObstacle2.enabled = false;
        }

        //The reason for this is the purpsoe of the tutorial. An obstacle sort of slides in to frame, and this keeps it frozen until after the tutorial.
        if(tutorialProgress == 6 && obstacle1Pos.position.x < -12 && tutorialComplete == false)
        {
            tutorialProgress = 7;
            removeObstacle2.enabled = true;
            // An obstacleSpeed of 0 holds in place the obstacle that has passed x = -12. Moving
            // progress to 7 makes this happen only once.
            ObstacleManager.obstacleSpeed = 0;
        }
    }
}
