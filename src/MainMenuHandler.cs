using UnityEngine;

public class MainMenuHandler : MonoBehaviour 
{
	public Texture2D background;
	public GUIStyle buttonStyle;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void OnGUI()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height),background);
		if(GUI.Button(new Rect(Screen.width/2 - 200, Screen.height/2 - 100, 400, 100), string.Empty, buttonStyle) )
		{
			// Score lives on the persistent GameMaster, so it is zeroed before each new game.
			GameMaster.Instance.Reset();
			Application.LoadLevel("MainGame");
		}
	}
}
