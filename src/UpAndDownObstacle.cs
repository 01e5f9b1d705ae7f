using UnityEngine;

public class UpAndDownObstacle : ObstacleSpawnStrategy {

	public override void Setup() {
	}

	/// <summary>
	/// Every segment of this kind is 9 units tall, whatever the distance.
	/// </summary>
	public override float GetObstacleLength_y(float currentDist) {
        float length = 9.0f;

        return length;
	}

    public override float CalculateSpawnPos_x()
    {
        // Range's upper bound is exclusive, so x is 2.5 or -2.5 with equal chance.
        float x = 2.5f * (Random.Range (0, 2) == 1 ? 1 : -1);
        return x;
    }
}
