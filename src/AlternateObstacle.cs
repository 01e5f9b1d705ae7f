/*
 * A spawn strategy that needs no setup, reports its fixed length whatever the distance, and always
 * spawns at x zero.
 */
using UnityEngine;

public class AlternateObstacle : ObstacleSpawnStrategy
{
	public int length;
	public int length2;

	public override void Setup()
	{

	}

	public override float GetObstacleLength_y(float currentDist)
	{
		return length;
	}

	public override float CalculateSpawnPos_x()
	{
		return 0;
	}
}
