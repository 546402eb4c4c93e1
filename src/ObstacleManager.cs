/*
 * Moves an obstacle spawner left every frame at obstacleSpeed × SpeedManager.gameSpeed. When it
 * passes x −12.8 it jumps back to x 23, picks a lane and spawns a top, centre or bottom obstacle
 * as a child of ObstacleHolder, turning the helper arrow toward that lane. Lanes are random in
 * normal play and fixed by tutorial progress in the tutorial. Static flags from LaserManager,
 * TutorialManager, LivesManager and PlayerManager decide whether the spawner stops, spawns, shows
 * helpers or resets.
 */
using UnityEngine;

public class ObstacleManager : MonoBehaviour {

    /// <summary>
    /// Base speed. obstacleSpeed is the live value: save-me and the tutorial set it to 0, and Reset
    /// restores it from here while PlayerManager.resetGame is set.
    /// </summary>
    public static float staticObstacleSpeed;

    public static float obstacleSpeed;    

    private int randomNumber;

    private int tutorialObstacles = 0;

    private SpriteRenderer helpArrowInvisible;

    private SpriteRenderer helpKeysInvisible;

    private Animator helpArrowAnim;

    public Transform helpArrow;

    /// <summary>
    /// Replaced by the Helper Arrow transform when obstacles reset; the spawn branches rotate it.
    /// </summary>
    public Transform helpArrowRotation;

    public SpriteRenderer obstacleSpriteRenderer;

    public Transform ObstacleHolder;

    public Transform ObstacleTop;

    public Transform ObstacleCenter;

    public Transform ObstacleDown;

    public void Reset()
    {
        obstacleSpeed = staticObstacleSpeed;    
    }

    void Start ()
    {
        // The spawner stands still in the tutorial or the menu until something changes
        // obstacleSpeed.
        if(TutorialManager.tutorialActive || MenuManager.menuActive)
        {
            obstacleSpeed = 0;
        }
        else
        {
            obstacleSpeed = staticObstacleSpeed;
        }
        

        helpArrowInvisible = GameObject.Find("Helper Arrow").GetComponent<SpriteRenderer>();

        helpArrowAnim = GameObject.Find("Helper Arrow").GetComponent<Animator>();

        helpKeysInvisible = GameObject.Find("Helper Keys").GetComponent<SpriteRenderer>();

    }

    void Update () {

        if (PlayerManager.resetGame)
        {
            Reset();                      
        }

        // For example, speed 5 and gameSpeed 0.7 at 60 fps move the spawner about 5 × 0.7 / 60 ≈
        // 0.058 units per frame.
        transform.position += Vector3.left * (obstacleSpeed * SpeedManager.gameSpeed) * Time.deltaTime;

        if (transform.position.x <= -12.8f)
        {
            

            if(LaserManager.saveMeActive)
            {
                // Save-me stops the spawner at the wrap point.
                obstacleSpeed = 0;
            }

            // After a tutorial success the spawner stops, but only up to progress step 3.
            if(TutorialManager.tutorialActive && LaserManager.tutorialSuccess && TutorialManager.tutorialProgress <= 3)
            {
                obstacleSpeed = 0;
            }

            if (LaserManager.resetObstacles && LaserManager.changeColorLevel == false && LivesManager.playerLives != 0)
            {

                // The helpers are not shown while save-me is active. Clearing resetObstacles below
                // makes this block run once per reset.
                if (LaserManager.saveMeActive == false)
                {
                    helpKeysInvisible.enabled = true;

                    helpArrowInvisible.enabled = true;

                    helpArrowAnim.enabled = true;
                }

    
                LaserManager.resetObstacles = false;

                helpArrowRotation = GameObject.Find("Helper Arrow").GetComponent<Transform>();   
            }                     

            if (TutorialManager.tutorialActive == false)
            {
                // Returns 1 to 3, because the upper bound is excluded.
                randomNumber = Random.Range(1, 4);
            }
            else
            {
                // Tutorial steps 0 to 3 give top, centre, bottom, then top. Beyond step 3 the
                // previous randomNumber is kept.
                if (TutorialManager.tutorialProgress == 0)
                {
                    randomNumber = 1;
                }
                else if (TutorialManager.tutorialProgress == 1)
                {
                    randomNumber = 2;
                }
                else if (TutorialManager.tutorialProgress == 2)
                {
                    randomNumber = 3;
                }
                else if (TutorialManager.tutorialProgress == 3)
                {
                    randomNumber = 1;
                }
            }

            // The spawner wraps even when no obstacle spawns; the two-argument Vector3 sets z to
            // 0.
            transform.position = new Vector3(23f, transform.position.y);

            // No obstacle spawns during a colour-level change or at zero lives.
            if (randomNumber == 1 && LaserManager.changeColorLevel == false && LivesManager.playerLives != 0)
            {
                Transform ObstacleClone = Instantiate(ObstacleTop);
                ObstacleClone.transform.position = ObstacleHolder.position;
                ObstacleClone.transform.parent = ObstacleHolder;
                // The arrow points up (90°) for top, level (0°) for centre and down (−90°) for
                // bottom.
                helpArrowRotation.transform.rotation = Quaternion.Euler(0,0,90);
                
                              
            } else if (randomNumber == 2 && LaserManager.changeColorLevel == false && LivesManager.playerLives != 0)
            {
                Transform ObstacleClone = Instantiate(ObstacleCenter);
                ObstacleClone.transform.position = ObstacleHolder.position;
                ObstacleClone.transform.parent = ObstacleHolder;
                helpArrowRotation.transform.rotation = Quaternion.Euler(0, 0, 0);
                

            }
            else if (randomNumber == 3 && LaserManager.changeColorLevel == false && LivesManager.playerLives != 0)
            {
                Transform ObstacleClone = Instantiate(ObstacleDown);
                ObstacleClone.transform.position = ObstacleHolder.position;
                ObstacleClone.transform.parent = ObstacleHolder;
                helpArrowRotation.transform.rotation = Quaternion.Euler(0, 0, -90);
      
           

            }
       
        }


        // While resetObstacles is still set, a spawner at x ≥ 0 is pushed to 40.5, farther right
        // than the usual 23, so the next spawn comes later.
        if(transform.position.x >= 0){
            if(LaserManager.resetObstacles){
                transform.position = new Vector3(24.5f + 16f, transform.position.y);
            }   
        }

        
        
    }
}
