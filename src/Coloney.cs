/*
 * Keeps the base's health as static state that fish lower, freezes time once it reaches zero, and
 * draws the HUD each GUI pass.
 */
using UnityEngine;

public class Coloney : MonoBehaviour 
{
	/// <summary>
	/// Static, so LoseHealth and every instance share one value; Start puts it back to 100.
	/// </summary>
	private static int health = 100;
	public int Health
	{
		get{return health;}
	}
	public Texture2D mouseRecticle;
	public GUIStyle textstyle;
	public static bool shouldHaveWarningUpForward;
	public static bool shouldHaveWarningUpBehind;
	public Texture2D WarningTexture;
	
	public void Start () 
	{
		shouldHaveWarningUpForward = false;
		shouldHaveWarningUpBehind  = false;
		health = 100;
		Time.timeScale = 1;
	}
	
	public void Update () 
	{
		if(health <= 0)
		{
			Time.timeScale = 0;
		}
	}
	
	public static void LoseHealth()
	{
		// Ten hits take 100 to 0, which Update then turns into a freeze.
		health -= 10;
	}
	public void OnGUI()
	{
		//ScoreWork
		GUI.DrawTexture (new Rect ( Input.mousePosition.x -25, Screen.height - Input.mousePosition.y - 25, 50, 50), mouseRecticle);
		GUI.Label(new Rect(Screen.width/2 - 100,Screen.height - 25, 75, 25), "Score: " + GameMaster.Instance.Score.ToString(), textstyle);
		GUI.Label(new Rect(Screen.width/2 ,Screen.height - 25, 75, 25), "Health: " + health.ToString(), textstyle);
		// The warning only shows for the opposite side: a fish near the forward side warns while
		// the player faces behind, and the reverse.
		if(shouldHaveWarningUpForward && Player.sideIAMOn == Player.side.behind)
		{
			//Warning Mode
			GUI.DrawTexture(new Rect(Screen.width/2 - 55,Screen.height - 135,110,110), WarningTexture);
		}
		if(shouldHaveWarningUpBehind && Player.sideIAMOn == Player.side.forward)
		{
			//Warning Mode
			GUI.DrawTexture(new Rect(Screen.width/2 - 55,Screen.height - 135,110,110), WarningTexture);
		}
		if(health <= 0)
		{
			if(GUI.Button(new Rect(Screen.width/2 - 200, Screen.height/2 - 100, 400, 100), "GameOver!") )
			{
				// Time scale must go back to 1 before loading, otherwise the next scene starts
				// frozen.
				Time.timeScale = 1;
				Application.LoadLevel("MainMenu");
			}
		}
		if(Player.sideIAMOn == Player.side.forward)
			GUI.Label(new Rect(10,Screen.height - 25, 75, 25), "North", textstyle);
		else
			GUI.Label(new Rect(10,Screen.height - 25, 75, 25), "South", textstyle);
		
	}
}
