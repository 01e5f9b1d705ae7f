/*
 * An empty marker script; ObstacleSpawnStrategy finds jumpers by this type to randomise their x.
 */
using UnityEngine;

public class JumperObstacle : MonoBehaviour
{
}
