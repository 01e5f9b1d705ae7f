/*
 * Segment rule: no setup, a fixed height of 9, and x randomly +2.5 or -2.5.
 */
using UnityEngine;

public class UpAndDownObstacle : ObstacleSpawnStrategy {

	public override void Setup() {
	}

	public override float GetObstacleLength_y(float currentDist) {
        return 9.0f;
	}

    public override float CalculateSpawnPos_x()
    {
        return 2.5f * (Random.Range (0, 2) == 1 ? 1 : -1);
    }
}
