using UnityEngine;

public class ObjectivesManager : MonoBehaviour {

    /// <summary>
    /// The challenger run has no objectives, so they are hidden.
    /// </summary>
    public void challengerMode()
    {
        gameObject.SetActive(false);
    }
}
