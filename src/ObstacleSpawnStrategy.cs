using UnityEngine;

public abstract class ObstacleSpawnStrategy : MonoBehaviour
{
	public abstract void Setup();

	public abstract float GetObstacleLength_y(float currentDist);

	public abstract float CalculateSpawnPos_x();

	/// <summary>
	/// Places the segment's jumpers at random x inside the screen limits, so the ball can pass them.
	/// </summary>
	public void RandomizeJumpers()
	{
		foreach (JumperObstacle jumper in GetComponentsInChildren<JumperObstacle>(true))
		{
			Vector3 pos = jumper.transform.localPosition;
			jumper.transform.localPosition = new Vector3(Random.Range(ScreenEdgeColliders.x_min, ScreenEdgeColliders.x_max), pos.y, pos.z);
		}
	}
}
