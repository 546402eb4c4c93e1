using UnityEngine;

/// <summary>
/// The orb price of a continue and the base that doubles on each use.
/// </summary>
public class SaveMeValues : MonoBehaviour {

    public int orbsNeeded = 10;
    public int orbsNeededFake1 = 10;
}
