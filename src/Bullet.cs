using UnityEngine;

public class Bullet : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(Vector3.forward * Time.deltaTime * 20, Space.Self);
		// Past z of plus or minus 100 the bullet is destroyed, so misses don't pile up.
		if(transform.position.z >= 100 || transform.position.z <= -100) 
		{
			Destroy(gameObject);
		}
	}
}
