using UnityEngine;

/// <summary>
/// Puts an obstacle holder back where it started, so a revived player does not meet the obstacle
/// that ended the run.
/// </summary>
public class MoveObstaclesAwake : MonoBehaviour {

    Vector3 awakePosition;

    void Awake()
    {
        awakePosition = transform.position;
    }

    public void saveMeMove()
    {
        transform.position = awakePosition;
    }
}
