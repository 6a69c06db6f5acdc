using UnityEngine;
using System.Collections;

public class MuzzleFlashScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	public void Activate()
	{
		// Activate first, because a coroutine cannot start on an inactive object.
		gameObject.SetActive(true);
		StartCoroutine(TurnOn());
	}

	IEnumerator TurnOn()
	{
		animation.Play("Flash");
		yield return new WaitForSeconds(.1f);
		gameObject.SetActive(false);
	}
}
