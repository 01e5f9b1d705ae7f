/*
 * Builds the level upward in segments: StartGenerate spawns the player and begins placing
 * segments, Update adds one whenever the build height is less than 20 above this object, and
 * placed segments count down to loot spawned between the two newest.
 */
using UnityEngine;

public class GenerateLevel : MonoBehaviour 
{

  public GameObject playerPrefab;
  public GameObject[] segmentPrefabs;
  public GameObject[] lootPrefabs;
	public GameObject Level;
	protected float levelDist;
	protected bool isGenerating;
  protected GameObject lastObstacle;
  protected GameObject newObstacle;
  protected int nextSpawn;

	public void StartGenerate()
	{
    if (isGenerating) return;
    isGenerating = true;
    // Starting at 2 delays the first loot to the second placed segment, the first time
    // lastObstacle refers to a real segment.
    nextSpawn = 2;
    levelDist = 0;
    SpawnPlayer();
    genBlock(true);
    genBlock();
	}

	void SpawnPlayer() 
	{
		GameObject Player;
		if (playerPrefab != null) 
		{
			Player = (GameObject)Instantiate(playerPrefab);
		} 
		else 
		{
			Player = Instantiate(Resources.Load("Prefabs/Player")) as GameObject;
		}

		Player.transform.parent = transform.parent.transform;
	}

  protected void Update () 
  {
		if (!isGenerating)
			return;

    if (levelDist < transform.position.y + 20)
    {
      genBlock();
    }
	}

  public virtual void genBlock(bool isFirstObstacle = false)
  {
    lastObstacle = newObstacle;
    if (isFirstObstacle)
    {
      // The first call only advances levelDist by the first prefab's length, leaving that stretch
      // empty.
      levelDist += segmentPrefabs[0].GetComponent<ObstacleSpawnStrategy>().GetObstacleLength_y(levelDist);
      return;
    }
    int randomIndex = Random.Range(0, segmentPrefabs.Length);
    GameObject blocky = (GameObject)Instantiate(segmentPrefabs[randomIndex]);

    ObstacleSpawnStrategy obstStrategy = blocky.GetComponent<ObstacleSpawnStrategy>();
    obstStrategy.Setup();
    obstStrategy.RandomizeJumpers();  //Stehende Obstacles so hin dass man sich durch die Objekte durchbewegen kann
    float xVar = obstStrategy.CalculateSpawnPos_x();

    blocky.transform.parent = Level.transform;
    blocky.transform.localPosition = new Vector3(xVar, levelDist, segmentPrefabs[randomIndex].transform.position.z);
    newObstacle = blocky;
    levelDist += obstStrategy.GetObstacleLength_y(levelDist);
    generateLoot();
  }

  protected void generateLoot()
  {
    nextSpawn--;
    if (nextSpawn != 0)
      return;
    // The next gap is 0-1 plus 1-2 plus 0-2, so loot appears every 1 to 5 segments.
    nextSpawn = Random.Range(0, 2);
    nextSpawn += Random.Range(1, 3);
    nextSpawn += Random.Range(0, 3);//Range is maximum exclusive!

    int randomIndex = Random.Range(0, lootPrefabs.Length);
    GameObject lootyLoot = (GameObject)Instantiate(lootPrefabs[randomIndex]);
    // Averages the top corner of the older segment and the bottom corner of the newer one, using
    // half of each lossyScale; only y is kept, with x and z zeroed.
    lootyLoot.transform.position = ( (lastObstacle.transform.position + 0.5f * lastObstacle.transform.lossyScale + newObstacle.transform.position - 0.5f * newObstacle.transform.lossyScale) * 0.5f);
    lootyLoot.transform.position = new Vector3(0, lootyLoot.transform.position.y, 0);
    lootyLoot.transform.parent = Level.transform;
  }
}
