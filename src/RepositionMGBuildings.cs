/*
 * While any collider stays in its trigger, moves to a random integer x from 30 to 164, keeping y
 * and z.
 */
using UnityEngine;

public class RepositionMGBuildings : MonoBehaviour {

    int buildingFlip;

    private void OnTriggerStay2D(Collider2D other)
    {
        transform.position = new Vector3(Random.Range(30, 165), transform.position.y, transform.position.z);
    }
}
