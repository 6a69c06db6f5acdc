// The host's part: builds each level as its scene would, fields set as the scene sets them.
using UnityEngine;

public static class Levels
{
	public static void Register()
	{
		Application.levels["Splash"] = () => new GameObject("splash").AddComponent<SplashHandler>();
		Application.levels["MainMenu"] = MainMenu;
		Application.levels["MainGame"] = MainGame;
	}

	/// <summary>
	/// A positive size gives the object a cube Collider of that edge; the default 0 gives none, as
	/// the turret parts and the spawners' points have.
	/// </summary>
	static GameObject Make(string name, Vector3 position, string tag = "Untagged", float size = 0)
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.position = position;
		if (size > 0)
		{
			made.AddComponent<Collider>().size = new Vector3(size, size, size);
		}
		return made;
	}

	static void MainMenu()
	{
		var menu = new GameObject("menu").AddComponent<MainMenuHandler>();
		menu.background = new Texture2D { name = "background" };
		menu.buttonStyle = new GUIStyle();
	}

	static void MainGame()
	{
		new GameObject("camera").AddComponent<Camera>();
		// The colony box is 10 across, so it spans -5 to 5 on each axis around the origin.
		var colony = Make("colony", Vector3.zero, "Base", 10);
		var colonyScript = colony.AddComponent<Coloney>();
		colonyScript.mouseRecticle = new Texture2D { name = "reticle" };
		colonyScript.WarningTexture = new Texture2D { name = "warning" };
		colonyScript.textstyle = new GUIStyle();
		var bullet = Make("bullet", Vector3.zero, "Bullet", 1);
		bullet.AddComponent<Bullet>();
		// Inactive objects are skipped by every frame step, so the bullet and fish act only as
		// templates handed to the turrets and spawners.
		bullet.SetActive(false);
		var fish = Make("fish", Vector3.zero, "Untagged", 3);
		fish.AddComponent<EnemyFish>();
		fish.AddComponent<Animation>().AddClip("Swim", 1);
		fish.SetActive(false);
		var player = new GameObject("player").AddComponent<Player>();
		for (int i = 0; i < player.Turrets.Length; i++)
		{
			// Turrets 0 and 1 stand on the north (+z) side, 2 and 3 on the south.
			float side = i < 2 ? 1 : -1, x = i == 0 || i == 3 ? -6 : 6;
			// For i=0, side 1 and x -6 put the turret at (-6,0,8), its camera spot at (-6,0,6)
			// facing +z and its muzzle at (-6,0,10); i=3 mirrors these to negative z.
			var turret = Make("turret" + i, new Vector3(x, 0, 8 * side));
			var script = turret.AddComponent<TurretScript>();
			turret.AddComponent<AudioSource>();
			script.Bullet = bullet;
			script.CameraSpot = Make("cameraSpot" + i, new Vector3(x, 0, 6 * side));
			script.CameraSpot.transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, side));
			script.barrel = Make("barrel" + i, turret.transform.position);
			script.barrel.AddComponent<BarrelScript>();
			script.barrel.AddComponent<Animation>().AddClip("Fire", .3f);
			script.muzzle1 = Make("muzzle" + i, new Vector3(x, 0, 10 * side));
			script.muzzle1.AddComponent<MuzzleFlashScript>();
			script.muzzle1.AddComponent<Animation>().AddClip("Flash", .1f);
			script.pointToShootFrom = script.muzzle1;
			player.Turrets[i] = turret;
		}
		foreach (var side in new[] { 1, -1 })
		{
			// The 600 cube, thinned to 1 along z, is a wall at z 30 or -30 for mouse rays to hit.
			Make("aimingSurface", new Vector3(0, 0, 30 * side), "MouseHit", 600).GetComponent<Collider>().size.z = 1;
			var spawner = new GameObject(side > 0 ? "enemySpawner" : "southSpawner").AddComponent<EnemySpawner>();
			spawner.pointFishSwimsToo = colony;
			spawner.fishToSpawn = new[] { fish };
			for (int k = 0; k < spawner.spawnPoints.Length; k++)
			{
				// Point k lies at x 10k-40, so k=0 is at -40 and k=4 at 0, with z 80 north or -80
				// south.
				spawner.spawnPoints[k] = Make("spawnPoint", new Vector3(10 * k - 40, 0, 80 * side));
			}
		}
	}
}
