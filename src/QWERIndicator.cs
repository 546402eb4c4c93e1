/*
 * Shows a key-hint sprite during tutorial steps 3 to 5 (W, E or R). It shows the hint while the
 * object named Obstacle Position 1 sits at x 1 to 13 and the player has not yet switched to that
 * step's color (watchcolorCheck 2, 3 or 4). Otherwise it shows a white flash sprite for 0.05 s and
 * then hides the renderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class QWERIndicator : MonoBehaviour {

    Color green = new Color(0.515f, (221f / 255f), (138f / 255f), 0.7f);
    Color red = new Color((234f / 255f), (97f / 255f), (97f / 255f), 0.7f);//lighter, cool 
    Color yellow = new Color((243f / 255f), (255f / 255f), (135f / 255f), 0.7f);
    Color white = new Color((255f / 255f), (255f / 255f), (255f / 255f), 0.7f);

    Transform obstaclePos;
    Transform KIndicatorPos;
    
    public Sprite qKey;
    public Sprite wKey;
    public Sprite eKey;
    public Sprite rKey;
    public Sprite flashKey;


    SpriteRenderer kIndicator;

    IEnumerator flashQWER()
    {
        kIndicator.color = white;
        kIndicator.sprite = flashKey;
        yield return new WaitForSeconds(0.05f);
        kIndicator.enabled = false;
    }

    // Use this for initialization
    void Start () {
        kIndicator = GetComponent<SpriteRenderer>();
        // Find by name runs only once, so the obstacle must exist when Start runs.
        obstaclePos = GameObject.Find("Obstacle Position 1").GetComponent<Transform>();

     }

    // Update is called once per frame
    void Update () {
		// Steps other than 3 to 5 leave the indicator unchanged.
		if (TutorialManager.tutorialProgress == 3)
        {
            kIndicator.sprite = wKey;
            // Every frame of these steps that fails the check starts another flash coroutine, so
            // several flashes can overlap.
            if (obstaclePos.position.x <= 13 && obstaclePos.position.x >= 1 && PlayerManager.watchcolorCheck != 2)
            {
                kIndicator.enabled = true;
            }
            else
            {
                StartCoroutine(flashQWER());
            }
        }
        if (TutorialManager.tutorialProgress == 4)
        {
            kIndicator.sprite = eKey;
            if (obstaclePos.position.x <= 13 && obstaclePos.position.x >= 1 && PlayerManager.watchcolorCheck != 3)
            {
                kIndicator.enabled = true;
            }
            else
            {
                StartCoroutine(flashQWER());
            }
        }
        if (TutorialManager.tutorialProgress == 5)
        {
            kIndicator.sprite = rKey;
            if (obstaclePos.position.x <= 13 && obstaclePos.position.x >= 1 && PlayerManager.watchcolorCheck != 4)
            {
                kIndicator.enabled = true;
            }
            else
            {
                StartCoroutine(flashQWER());
            }
        }

    }
}
