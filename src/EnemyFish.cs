/*
 * Moves a fish toward the spawner's shared target point each frame, raising the warning flag for
 * its side once within 15 units, and destroys it on hitting a bullet (adding 10 score) or the base
 * (costing 10 health).
 */
using UnityEngine;
using System.Collections;

public class EnemyFish : MonoBehaviour 
{
	float speed = 1;
	float distanceToPoint;
	public enum side 
	{
		forward,
		behind
	};
	public side sideIAMOn;
	bool isdead;


	
	// Use this for initialization
	void Start () 
	{
		foreach(AnimationState state in animation)
		{
			// Halves playback speed of every animation clip on this fish.
			state.speed = .5f;
		}
		speed = 10;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!isdead)
		{
			transform.LookAt(EnemySpawner.vectorFishSwimToo);
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
			distanceToPoint = Vector3.Distance(transform.position, EnemySpawner.vectorFishSwimToo);
			// The flag stays raised until the spawner clears both flags on its next spawn.
			if(distanceToPoint <= 15)
			{
				if(sideIAMOn == side.forward)
					Coloney.shouldHaveWarningUpForward = true;
				if(sideIAMOn == side.behind)
					Coloney.shouldHaveWarningUpBehind = true;
			}
		}
	}
	public GameObject bubbles;
	public GameObject myBubble;
	public void OnTriggerEnter(Collider inObj)
	{
		if(inObj.gameObject.tag == "Bullet")
		{
			Destroy(gameObject);
			Destroy(inObj.gameObject);
			GameMaster.Instance.AddScore ();
		}
		if(inObj.gameObject.tag == "Base")
		{
			Destroy(gameObject);
			Coloney.LoseHealth();
		}
	}
	IEnumerator Death()
	{
		gameObject.SetActive(false);
		isdead = true;
		yield return new WaitForSeconds(.1f);
		Destroy(gameObject);
		Destroy(myBubble);
	}
}
