/*
 * Set number 13; changeOutfitObjective also stores 1 under the saved key obj3.
 */
using UnityEngine;

public class ObjectivesSet13 : ObjectivesSet {

    protected override int setNumber { get { return 13; } }

    public void changeOutfitObjective()
    {
        PlayerPrefs.SetInt("obj3", 1);
    }
}
