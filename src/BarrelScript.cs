using UnityEngine;

public class BarrelScript : MonoBehaviour 
{
	bool playAnim;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!animation.isPlaying)
		{
			playAnim = false;
		}
	
		if(playAnim)
			animation.Play("Fire", AnimationPlayMode.Stop);
	}
	public void playAniation()
	{
		// Stop mode halts the barrel's other animations before "Fire" plays.
		animation.Play("Fire", AnimationPlayMode.Stop);
	}
}
