/*
 * Drives the game through the stub engine with xUnit: each test loads a level, steps whole
 * 0.02-second frames and checks active components, positions, console output and the text the GUI
 * drew. The static constructor fills Application.levels once, before any test loads. Engine state
 * is static and shared, so each test begins with Load, which removes every object not kept by
 * DontDestroyOnLoad.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	static GameTests() => Levels.Register();

	/// <summary>
	/// Rounds to whole frames: 1.1 seconds gives 55, .04 gives 2.
	/// </summary>
	static void Run(float seconds)
	{
		for (int i = 0; i < MathF.Round(seconds / .02f); i++)
		{
			Application.RunFrame(.02f);
		}
	}

	/// <summary>
	/// The first frame builds the level after that frame's OnGUI; the second runs the new objects'
	/// Start, Update and OnGUI.
	/// </summary>
	static void Load(string level)
	{
		Application.LoadLevel(level);
		Run(.04f);
	}

	/// <summary>
	/// The key stays pressed for only this frame, as RunFrame clears Input.pressed at its end.
	/// </summary>
	static void Press(KeyCode key, float x = 0, float y = 0)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.pressed.Add(key);
		Run(.02f);
	}

	static T[] All<T>() => UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();

	static bool Drew(string text) => GUI.lines.Any(l => l.Contains(text));

	/// <summary>
	/// Indexes follow Levels: 0 and 1 are the north turrets, 2 and 3 the south.
	/// </summary>
	static TurretScript[] Turrets() => All<Player>()[0].Turrets.Select(t => t.GetComponent<TurretScript>()).ToArray();

	[Fact]
	public void SplashGoesOnToTheMainMenu()
	{
		Load("Splash");
		Assert.Empty(All<SplashHandler>());
		Assert.Single(All<MainMenuHandler>());
	}

	[Fact]
	public void ScoreSurvivesLoadsUntilTheMenuButtonStartsANewGame()
	{
		GameMaster.Instance.AddScore();
		var score = GameMaster.Instance.Score;
		Load("MainMenu");
		// A click at (10, 10) leaves the menu and score as they were; the one at (400, 300) starts
		// a game, and the extra frame lets it draw its health.
		Press(KeyCode.Mouse0, 10, 10);
		Assert.Single(All<MainMenuHandler>());
		Assert.Single(All<GameMaster>());
		Assert.Equal(score, GameMaster.Instance.Score);
		Press(KeyCode.Mouse0, 400, 300);
		Run(.02f);
		Assert.Equal(0, GameMaster.Instance.Score);
		Assert.True(Drew("Health: 100"));
	}

	[Fact]
	public void EachSpawnerMakesAFishASecondAtOneOfItsSpawnPoints()
	{
		Load("MainGame");
		Run(1.1f);
		var fish = All<EnemyFish>();
		foreach (var spawner in All<EnemySpawner>())
		{
			// Single fails unless exactly one fish lies within 2 units of this spawner's points
			// after 55 frames.
			var made = fish.Single(f => spawner.spawnPoints.Any(p => Vector3.Distance(p.transform.position, f.transform.position) < 2));
			Assert.Equal(spawner.gameObject.name == "enemySpawner" ? EnemyFish.side.forward : EnemyFish.side.behind, made.sideIAMOn);
		}
		Run(1);
		Assert.Equal(4, All<EnemyFish>().Length);
	}

	[Fact]
	public void FishSwimToTheColonyAndOneReachingTheBaseTakesTenHealth()
	{
		Load("MainGame");
		Run(1.1f);
		var fish = All<EnemyFish>()[0];
		// From z 20 a fish reaches about z 10 in a second; its 3-unit box then touches the
		// colony's, whose edge is at z 5, once it passes z 6.5, within the next half second.
		fish.transform.position = new Vector3(0, 0, 20);
		Run(1);
		Assert.Equal(10, fish.transform.position.z, 0.5);
		Assert.True(Drew("Health: 100"));
		Run(.5f);
		Assert.DoesNotContain(fish, All<EnemyFish>());
		Assert.True(Drew("Health: 90"));
	}

	[Fact]
	public void ClickFiresFromEachSwitchedOnTurretTowardTheMousePoint()
	{
		Load("MainGame");
		var turrets = Turrets();
		var sound = new StringWriter();
		Console.SetOut(sound);
		Press(KeyCode.Mouse0, 400, 300);
		Physics.Raycast(Camera.mainCamera.ScreenPointToRay(Input.mousePosition), out var hit);
		Assert.Equal("MouseHit", hit.collider.gameObject.tag);
		var bullets = All<Bullet>();
		Assert.Equal(new[] { turrets[0].pointToShootFrom.transform.position, turrets[1].pointToShootFrom.transform.position }, bullets.Select(b => b.transform.position));
		foreach (var bullet in bullets)
		{
			var toPoint = hit.point - bullet.transform.position;
			// The bullet's forward axis, stretched to the hit distance, must land within .01 of
			// the hit point.
			Assert.True(Vector3.Distance(bullet.transform.rotation * Vector3.forward * Vector3.Distance(toPoint, Vector3.zero), toPoint) < .01f);
		}
		Assert.Equal(new[] { true, true, false, false }, turrets.Select(t => t.barrel.GetComponent<Animation>().isPlaying));
		Assert.Equal(new[] { true, true, false, false }, turrets.Select(t => t.muzzle1.activeSelf));
		// Console output goes to sound, where the AudioSource stub logs which turrets fired.
		Assert.Equal("turret0 plays its sound\nturret1 plays its sound\n", sound.ToString());
		// Six frames outlast the .1-second Flash clip.
		Run(.12f);
		Assert.DoesNotContain(turrets, t => t.muzzle1.activeSelf);
		Assert.Equal(2, All<Bullet>().Length);
	}

	[Fact]
	public void BulletHittingAFishScoresTenAndAMissIsRemovedPastZ100()
	{
		Load("MainGame");
		Run(1.1f);
		var score = GameMaster.Instance.Score;
		Press(KeyCode.Mouse0, 320, 240);
		var fish = All<EnemyFish>().First(f => f.sideIAMOn == EnemyFish.side.forward);
		fish.transform.position = new Vector3(-6, 0, 16);
		Run(.5f);
		Assert.DoesNotContain(fish, All<EnemyFish>());
		Assert.Equal(score + 10, GameMaster.Instance.Score);
		var miss = All<Bullet>().Single();
		miss.transform.position = new Vector3(0, 0, 99.9f);
		Run(.04f);
		Assert.Empty(All<Bullet>());
	}

	[Fact]
	public void F2WatchesTheSouthAndF1TheNorth()
	{
		Load("MainGame");
		var turrets = Turrets();
		Press(KeyCode.F2);
		Assert.Equal(turrets[3].CameraSpot.transform.position, Camera.mainCamera.transform.position);
		Assert.Equal(turrets[3].CameraSpot.transform.rotation, Camera.mainCamera.transform.rotation);
		Assert.Equal(new[] { false, false, true, true }, turrets.Select(t => t.isOn));
		Assert.True(Drew("South"));
		Press(KeyCode.F1);
		Assert.Equal(turrets[0].CameraSpot.transform.position, Camera.mainCamera.transform.position);
		Assert.Equal(new[] { true, true, false, false }, turrets.Select(t => t.isOn));
		Assert.True(Drew("North"));
	}

	[Fact]
	public void WarningShowsForANearFishOnlyOnTheUnwatchedSide()
	{
		Load("MainGame");
		Run(1.1f);
		// A south fish at z -14 is near the colony while the view faces north.
		All<EnemyFish>().First(f => f.sideIAMOn == EnemyFish.side.behind).transform.position = new Vector3(0, 0, -14);
		Run(.04f);
		Assert.True(Drew("texture warning"));
		Press(KeyCode.F2);
		Assert.False(Drew("texture warning"));
	}

	[Fact]
	public void AtZeroHealthPlayFreezesUntilGameOverLeadsToANewGame()
	{
		Load("MainGame");
		Press(KeyCode.F2);
		Run(20);
		var fish = All<EnemyFish>().Length;
		Press(KeyCode.Mouse0, 10, 10);
		Press(KeyCode.F1);
		Run(2);
		Assert.Equal(fish, All<EnemyFish>().Length);
		Assert.Empty(All<Bullet>());
		Assert.True(Drew("South"));
		Press(KeyCode.Mouse0, 400, 300);
		Run(.02f);
		Press(KeyCode.Mouse0, 400, 300);
		Run(.02f);
		Assert.True(Drew("Score: 0"));
		Assert.True(Drew("Health: 100"));
		Assert.True(Drew("North"));
	}

}
