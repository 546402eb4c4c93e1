/*
 * An empty script; it contributes nothing beyond being present on an object.
 */
using UnityEngine;

public class TutorialProgressIndicator : MonoBehaviour {
}
