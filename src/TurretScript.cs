using UnityEngine;

public class TurretScript : MonoBehaviour 
{
	//prefab
	public GameObject Bullet;
	//spot to view from
	public GameObject CameraSpot;
	public GameObject barrel;
	
	public GameObject muzzle1;
	
	MuzzleFlashScript muzzle1Script;
	
	BarrelScript myBarrelsScript;
	public bool isOn;
	
	bool wasMouseDownBefore;
	
	Vector3 oldMousePos;
	
	public GameObject pointToShootFrom;

	//Point it shoots at
	Vector3 pointToLocation = Vector3.zero;
	

	// Use this for initialization
	void Start () 
	{
		myBarrelsScript = barrel.GetComponent<BarrelScript>();
		muzzle1Script = muzzle1.GetComponent<MuzzleFlashScript>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only turrets on the watched side respond, and nothing fires while time is frozen.
		if(isOn && Time.timeScale == 1)
		{
			//update Pointto Location
			HandleCrossHair();
			
			transform.LookAt(-pointToLocation, Vector3.up);
			// GetMouseButtonDown is true only on the press frame, so one click fires one bullet.
			if(Input.GetMouseButtonDown(0)  && !wasMouseDownBefore)
			{
				GameObject newBullet = Instantiate(Bullet, pointToShootFrom.transform.position, transform.rotation) as GameObject;
				newBullet.transform.LookAt(pointToLocation, Vector3.forward);
				myBarrelsScript.playAniation();
				FlashMuzzle();
                audio.Play();
			}
		}
		wasMouseDownBefore = Input.GetMouseButtonDown(0);
		oldMousePos = Input.mousePosition;
	}
	
	//Raycast for PointTo
	public void HandleCrossHair()
	{
		//Cast ray
		
		Ray ray = Camera.mainCamera.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast (ray, out hit))
		{
			//were looking for hits only on MouseHit
			if (hit.collider.gameObject.tag == "MouseHit") 
			{
				//Actual Point we want to shoot
				pointToLocation = hit.point;
			}
		}
	}

	void FlashMuzzle()
	{
		muzzle1Script.Activate();
	}
	public void OnDrawGizmos()
	{
		// Editor marker for the current aim point.
		Gizmos.DrawSphere(pointToLocation, 1);
	}
}
