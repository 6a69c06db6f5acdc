/*
 * Switches the main camera and active turrets between two pairs: F1 views from turret 0 and
 * enables turrets 0 and 1, F2 views from turret 3 and enables 2 and 3. The static side it sets
 * decides which HUD warnings show.
 */
using UnityEngine;

public class Player : MonoBehaviour 
{
	public enum side
	{
		forward,
		behind
	}
	/// <summary>
	/// Static so the HUD reads it without a reference; Start resets it to forward.
	/// </summary>
	public static side sideIAMOn = side.forward;
	public GameObject[] Turrets = new GameObject[4];
	/// <summary>
	/// Filled in Start; Turrets must hold four objects that each carry a TurretScript.
	/// </summary>
	TurretScript[] turretScripts = new TurretScript[4];
	
	// Use this for initialization
	void Start () 
	{
		sideIAMOn = side.forward;
		Camera.mainCamera.transform.position = Turrets[0].GetComponent<TurretScript>().CameraSpot.transform.position;
		Camera.mainCamera.transform.rotation = Turrets[0].GetComponent<TurretScript>().CameraSpot.transform.rotation;
		
		turretScripts[0] = Turrets[0].GetComponent<TurretScript>();
		turretScripts[1] = Turrets[1].GetComponent<TurretScript>();
		turretScripts[2] = Turrets[2].GetComponent<TurretScript>();
		turretScripts[3] = Turrets[3].GetComponent<TurretScript>();
		
		// Turrets 2 and 3 keep their own isOn value until F1 or F2 is pressed.
		turretScripts[0].isOn = true;
		turretScripts[1].isOn = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Keys are ignored while time is frozen, as after game over.
		if(Time.timeScale == 1)
		{
			if(Input.GetKeyDown(KeyCode.F1))
			{
				Camera.mainCamera.transform.position = Turrets[0].GetComponent<TurretScript>().CameraSpot.transform.position;
				Camera.mainCamera.transform.rotation = Turrets[0].GetComponent<TurretScript>().CameraSpot.transform.rotation;
				
				turretScripts[0].isOn = true;
				turretScripts[1].isOn = true;
				
				turretScripts[2].isOn = false;
				turretScripts[3].isOn = false;
				
				sideIAMOn = side.forward;
			}
			if(Input.GetKeyDown(KeyCode.F2))
			{
				Camera.mainCamera.transform.position = Turrets[3].GetComponent<TurretScript>().CameraSpot.transform.position;
				Camera.mainCamera.transform.rotation = Turrets[3].GetComponent<TurretScript>().CameraSpot.transform.rotation;
				
				turretScripts[0].isOn = false;
				turretScripts[1].isOn = false;
				
				turretScripts[2].isOn = true;
				turretScripts[3].isOn = true;
				
				sideIAMOn = side.behind;
			}
		}
	}
}
