/*
 * Singleton that holds the score across scene loads.
 */
using UnityEngine;
public class GameMaster : MonoBehaviour {
private static GameMaster mygamemasterinstance = null;

public static GameMaster Instance
{
get
{
	if(mygamemasterinstance == null)
	{
		// Only if no instance exists in the scene is a new GameObject created to hold one.
		mygamemasterinstance = FindObjectOfType(typeof(GameMaster)) as GameMaster;
	}
	if(mygamemasterinstance == null)
	{
		GameObject go = new GameObject("GameMaster");
		mygamemasterinstance = go.AddComponent(typeof(GameMaster)) as GameMaster;
		Debug.Log("Could not find GameMaster, so I made one");
	}
	return mygamemasterinstance;
}
}
int score = 0;
public int Score
{
	get{return score;}
}
public bool GameOver = false;
public void Awake()
{
	// Keeps the score from the game scene through the menu.
	DontDestroyOnLoad(transform.gameObject);
}

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
public void AddScore()
{
	score += 10;
}
public void Reset()
{
	score = 0;
}
}
