/*
 * Holds its object's Animator and can switch the whole object off.
 */
using UnityEngine;

public class SlowmotionWhite : MonoBehaviour {

    private Animator anim;

	// Use this for initialization
	void Awake () {
        anim = GetComponent<Animator>();
    }

    void disableMe()
    {
        gameObject.SetActive(false);
    }

}
