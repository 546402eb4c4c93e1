/*
 * Holds three public bonus integers and one static integer shared by all instances.
 */
using UnityEngine;

public class ColorLevelDisplay : MonoBehaviour {

    public int blueFlawlessBonus;
    public int greenFlawlessBonus;
    public int redFlawlessBonus;

    public static int colorLevelScoreChange;
}
