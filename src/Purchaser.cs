/*
 * An empty script with no fields or methods of its own.
 */
using UnityEngine;

public class Purchaser : MonoBehaviour {
}
