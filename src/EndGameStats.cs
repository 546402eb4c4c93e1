/*
 * An empty script that gives its object no data or behaviour.
 */
using UnityEngine;

public class EndGameStats : MonoBehaviour {
}
