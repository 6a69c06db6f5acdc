using UnityEngine;

public class SplashHandler : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		// The splash scene goes straight to the main menu on start.
		Application.LoadLevel("MainMenu");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
