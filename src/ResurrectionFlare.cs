/*
 * Holds a watch sprite reference. DisableWhenFinished deactivates the object; AddBlur and
 * RemoveBlur do nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class ResurrectionFlare : MonoBehaviour
{
    public SpriteRenderer spriteWatch;

    public void AddBlur()
    {

    }

    public void RemoveBlur(float fValue)
    {

    }

    private void DisableWhenFinished()
    {
        this.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
    }
}
