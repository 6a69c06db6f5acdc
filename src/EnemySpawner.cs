using UnityEngine;

public class EnemySpawner : MonoBehaviour 
{
	public GameObject[] fishToSpawn;
	
	
	float timer;
	float secondsTillSpawn = 1;
	
	public GameObject pointFishSwimsToo;
	public static Vector3 vectorFishSwimToo;

	public GameObject[] spawnPoints = new GameObject[9];
	
	private int numberOfFishSpawned = 0;
	
	// Use this for initialization
	void Start () 
	{
		// The timer starts full, so the first fish appears after secondsTillSpawn, 1 second by
		// default.
		timer = secondsTillSpawn;
		vectorFishSwimToo = pointFishSwimsToo.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		timer -= Time.deltaTime;
		
		if(timer <= 0)
		{
			timer = secondsTillSpawn;
			MakeAFish();
		}
	}

	//Spawns a fish of random tpye
	void MakeAFish()
	{
		numberOfFishSpawned++;
		//Random spawn point
		int randomSpawnPoint = Random.Range(0, spawnPoints.Length);
		//Random fish type
		int randomFishtype = Random.Range(0, fishToSpawn.Length);

		//spawn fish at randomIndex in fishToSpawn and at random place
		GameObject thefish = Instantiate(fishToSpawn[randomFishtype], spawnPoints[randomSpawnPoint].transform.position,Quaternion.LookRotation(vectorFishSwimToo)) as GameObject;
		// Only the object named "enemySpawner" leaves fish on the default forward side; any other
		// spawner marks its fish as behind.
		if(this.gameObject.name != "enemySpawner")
			thefish.GetComponent<EnemyFish>().sideIAMOn = EnemyFish.side.behind;
		// Warnings reset on each spawn; nearby fish raise them again in their own Update.
		Coloney.shouldHaveWarningUpForward = false;
		Coloney.shouldHaveWarningUpBehind = false;
	}
}
