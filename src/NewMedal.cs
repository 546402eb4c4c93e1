/*
 * Deactivates its GameObject, hiding it and its children, when disableMe is called.
 */
using UnityEngine;

public class NewMedal : MonoBehaviour
{
    public void disableMe()
    {
        this.gameObject.SetActive(false);
    }
}
