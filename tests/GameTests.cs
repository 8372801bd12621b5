/*
 * Each test calls Scenes.Start, which resets the shared engine state and loads a scene, then feeds
 * typed lines through Scenes.Play and reads the outcome back through GameManager.instance,
 * GameObject.Find, Engine.objects and Engine.sounds. Engine, Input, Time and Physics2D hold their
 * state in static fields, so the tests run one at a time, as the assembly attribute below
 * requires. GameObject.Find only sees active objects, so a hidden HUD element counts as not shown.
 * Engine.objects, by contrast, lists every object in the scene, whatever its state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as example/ does and plays it on typed lines.</summary>
public class GameTests {
	static GameManager Manager { get { return GameManager.instance; } }

	static void Play(params string[] lines) {
		// The line itself is the failure message, so a line Scenes.Play cannot read is named in
		// the report.
		foreach (string line in lines) Assert.True(Scenes.Play(line), line);
	}

	/// <summary>
	/// Relies on Object's implicit bool: Find gives null when no active object has that name.
	/// </summary>
	static bool Shows(string name) { return GameObject.Find(name); }

	[Fact]
	public void TitleMenuBlinksAndMovesBetweenItsOptions() {
		Scenes.Start("Menu");
		// At a fixed 1/60 s per frame, 60 frames are one second of scaled time.
		Play("wait 60");
		Assert.True(GameObject.Find("PressStart").GetComponent<RawImage>().color.a < 0.1f);
		Play("wait 30");
		Assert.True(GameObject.Find("PressStart").GetComponent<RawImage>().color.a > 0.4f);
		Play("Return");
		Assert.Equal("Menu_Options", Manager.game_state);
		Assert.True(Shows("Arcade_Selected") && !Shows("Gallery_Selected") && !Shows("PressStart"));
		Play("DownArrow", "DownArrow");
		Assert.Equal(2, Manager.menu_option);
		Assert.True(Shows("Gallery_Selected") && !Shows("Arcade_Selected"));
		Play("UpArrow", "UpArrow");
		Assert.Equal(1, Manager.menu_option);
		Play("Escape");
		Assert.Equal("Menu", Manager.game_state);
		Assert.True(Shows("PressStart") && !Shows("Menu_Options"));
		// Return opens the options, DownArrow moves to option 2, and Return on it sets
		// Engine.quit.
		Play("Return", "DownArrow", "Return");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TipsFadeIntoStage01KeepingTheFirstManagerAndSounds() {
		Scenes.Start("Menu");
		GameManager first = Manager;
		AudioSource sound = first.start;
		Play("Return", "Return", "wait 1");
		Assert.True(Shows("Tips"));
		Play("Return", "Return");
		while (Manager.game_state != "Stage01" && Engine.frame < 100) Play("wait 1");
		GameObject ship = GameObject.Find("Player");
		Play("wait 80");
		Assert.Equal("Stage01", Manager.game_state);
		Assert.True(ship);
		Assert.Same(first, Manager);
		Assert.True(sound);
		// Exactly one GameManager survives the load, the first one, which the check above confirms
		// by reference.
		Assert.Equal(1, Engine.objects.Count(go => go.GetComponent<GameManager>()));
		Assert.Equal(1, Manager.fase_atual);
		Assert.Equal("0", GameObject.Find("Score_Text").GetComponent<Text>().text);
		Assert.True(Shows("Bomb_Star_1") && Shows("Bomb_Star_2") && Shows("Bomb_Star_3"));
		Assert.True(Shows("Gun_1_Selected") && !Shows("Gun_2_Selected"));
		Assert.False(Shows("Arcade"));
	}

	/// <summary>
	/// Counts every object in the scene, including inactive ones, which Find would skip.
	/// </summary>
	static int Count(string name) { return Engine.objects.Count(go => go.name == name); }

	[Fact]
	public void ShipMovesWithinTheScreenAndFiresTheSelectedGun() {
		Scenes.Start("Stage01");
		Transform ship = GameObject.Find("Player").transform;
		Play("hold RightArrow UpArrow 20");
		Assert.True(ship.position.x > -5 && ship.position.y > 1);
		Play("hold LeftArrow DownArrow 200");
		// The view is 10 units high and 17.78 wide (10 × 1280 / 720), centred on 0,0. A viewport x
		// of 0.01 to 0.03 therefore means a world x between about -8.71 and -8.36, and y between
		// -4.9 and -4.7.
		Vector3 edge = Camera.main.WorldToViewportPoint(ship.position);
		Assert.InRange(edge.x, 0.01f, 0.03f);
		Assert.InRange(edge.y, 0.01f, 0.03f);
		Play("hold Z 8");
		Assert.Equal(2, Count("Shoot1"));
		// "C" and "C" are two lines, so Release makes the second one a fresh press.
		Play("C", "C", "wait 20", "hold Z 1");
		Assert.Equal(2, Manager.gun_selected);
		Assert.Equal(2, Count("Shoot_2"));
		Play("X", "X");
		Assert.Equal(1, Manager.gun_selected);
		Assert.True(Shows("Gun_1_Selected") && !Shows("Gun_2_Selected"));
	}

	[Fact]
	public void EachBombHidesOneStar() {
		Scenes.Start("Stage01");
		Play("Space");
		Assert.True(!Shows("Bomb_Star_3") && Shows("Bomb_Star_2"));
		Play("Space");
		Assert.True(!Shows("Bomb_Star_2") && Shows("Bomb_Star_1"));
		Play("Space");
		Assert.False(Shows("Bomb_Star_1"));
	}

	[Fact]
	public void PauseStopsTimeAndMovementUntilReturnAgain() {
		Scenes.Start("Stage01");
		Transform enemy = GameObject.Find("AceGaze").transform;
		Play("Return");
		Vector3 paused = enemy.position;
		Play("hold RightArrow 30");
		Assert.True(Shows("Pause"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(paused, enemy.position);
		// Holding RightArrow for 30 frames leaves the ship at its starting x of -6 while paused.
		Assert.Equal(-6, GameObject.Find("Player").transform.position.x);
		Play("Return", "wait 5");
		Assert.False(Shows("Pause"));
		Assert.True(enemy.position.x < paused.x);
	}

	[Fact]
	public void EnemiesScrollInFireAndLeave() {
		Scenes.Start("Stage01");
		GameObject stopper = GameObject.Find("WipGaze"), leaver = GameObject.Find("LeaveGaze");
		Play("wait 200");
		Assert.Equal(0, stopper.GetComponent<BulletHellParallax>().parallax_speed);
		// Halted between 0.69 and 0.7 of the view, next to the timeout_pos of 0.7 that Scenes
		// sets.
		Assert.InRange(Camera.main.WorldToViewportPoint(stopper.transform.position).x, 0.69f, 0.7f);
		Assert.True(Count("Enemy_Shoot2") > 0);
		Assert.True(Count("Enemy_Shoot1") > 0);
		Play("wait 100");
		Assert.Equal(-3, stopper.GetComponent<BulletHellParallax>().parallax_speed);
		Play("wait 300");
		// A destroyed object converts to false, so these checks pass once Destroy has taken
		// effect.
		Assert.False(stopper);
		Assert.False(leaver);
	}

	[Fact]
	public void ShotsKillAnEnemyWithExplosionsHitTextAndScore() {
		Scenes.Start("Stage01");
		GameObject target = GameObject.Find("TripleGaze");
		while (target && Engine.frame < 400) Play("hold Z 1");
		Assert.False(target);
		// 150 is the score Scenes gives TripleGaze.
		Assert.True(Manager.score_number >= 150);
		Assert.Contains(Engine.sounds, name => name.StartsWith("exp0"));
		Transform blast = Engine.objects.First(go => go.GetComponent<Explosion>()).transform;
		Transform hit = Engine.objects.First(go => go.GetComponent<HitDamage>()).transform;
		Vector3 blastAt = blast.position, hitAt = hit.position;
		Play("wait 10");
		Assert.NotEqual(blastAt, blast.position);
		Assert.True(hit.position.y > hitAt.y);
		Play("wait 30");
		Assert.False(blast.gameObject);
		Assert.False(hit.gameObject);
		Assert.Equal(Manager.score_number.ToString(), GameObject.Find("Score_Text").GetComponent<Text>().text);
	}

	[Fact]
	public void HitsDrainLifeUntilDefeatThenContinueReloadsTheStage() {
		Scenes.Start("Stage01");
		Play("wait 1");
		Manager.fase_atual = 1;
		PlayerController ship = GameObject.Find("Player").GetComponent<PlayerController>();
		Transform bullet = GameObject.Find("TripleGaze").GetComponent<TripleShoot>().shoot;
		// Instantiating the bullet's Transform copies its whole object onto the ship, so the pair
		// overlaps at the next physics step.
		Object.Instantiate(bullet, ship.transform.position, Quaternion.identity);
		Play("wait 1");
		Assert.Equal(0.9f, ship.life, 4);
		// A second bullet landing right after the first leaves life at 0.9.
		Object.Instantiate(bullet, ship.transform.position, Quaternion.identity);
		Play("wait 1");
		Assert.Equal(0.9f, ship.life, 4);
		Play("wait 120");
		ship.life = 0.2f;
		ship.transform.position = GameObject.Find("AceGaze").transform.position;
		Play("wait 1");
		Assert.Equal(0f, ship.life);
		Play("wait 60");
		Assert.Equal("Defeated", Manager.game_state);
		Assert.False(ship);
		Assert.True(Shows("Defeated_Continue_Selected") && !Shows("Defeated_Quit_Selected"));
		Play("Return", "wait 60");
		Assert.Equal("Stage01", Manager.game_state);
		Assert.Equal(1f, GameObject.Find("Player").GetComponent<PlayerController>().life);
	}

	[Fact]
	public void DefeatedHighlightMovesOnlyWhenItChangesAndQuitGoesToMenu() {
		Scenes.Start("Stage01");
		Play("wait 1");
		GameObject.Find("Player").GetComponent<PlayerController>().life = -0.1f;
		Play("wait 120", "DownArrow", "DownArrow");
		Assert.True(Shows("Defeated_Quit_Selected") && !Shows("Defeated_Continue_Selected"));
		// Two DownArrow presses but a single click: the second press finds the highlight already
		// on Quit.
		Assert.Single(Engine.sounds, "menu_click");
		Play("UpArrow");
		Assert.True(Shows("Defeated_Continue_Selected") && !Shows("Defeated_Quit_Selected"));
		Play("DownArrow", "Return", "wait 90");
		Assert.Equal("Menu", Manager.game_state);
		Assert.True(Shows("PressStart"));
	}

	[Theory]
	[InlineData("Stage02", "Wall", 500)]
	[InlineData("Stage03", "StarGazer", 1000)]
	[InlineData("Stage04", "BalloonDude", 800)]
	public void BossesStopFireAndDieOnceIntoVictory(string stage, string name, int score) {
		Scenes.Start(stage);
		GameObject boss = GameObject.Find(name);
		// After 150 frames the boss has stopped, so ten more frames leave its x unchanged.
		Play("hold Z 150");
		Vector3 stopped = boss.transform.position;
		Play("hold Z 10");
		Assert.Equal(stopped.x, boss.transform.position.x);
		Assert.True(Shows("Music_2") && !Shows("Music_1"));
		Assert.True(Count("Enemy_Shoot1") + Count("Enemy_Shoot2") > 0);
		while (boss) Play("hold Z 1");
		Assert.Equal(score, Manager.score_number);
		Play("wait 400");
		Assert.Equal("Victory", Manager.game_state);
		// The Victory canvas's Text shows the final score.
		Assert.Equal(score.ToString(), GameObject.Find("Victory_Canvas").GetComponentInChildren<Text>().text);
	}

	[Fact]
	public void StarGazerUsesAllPatternsAtLifeSixty() {
		Scenes.Start("Stage03");
		// A life of 60 is the threshold at which the test expects boss_state 2 on the next frame.
		GameObject.Find("StarGazer").GetComponent<GazeController>().life = 60;
		Play("wait 1");
		Assert.Equal(2, GameObject.Find("StarGazer").GetComponent<StarGazerController>().boss_state);
	}

	[Fact]
	public void VictoryContinuesToTheNextStageAndStage09ReturnsToMenu() {
		Scenes.Start("Stage08");
		Play("wait 1");
		Manager.fase_atual = 8;
		while (Manager.game_state != "Victory" && Engine.frame < 1200) Play("wait 1");
		Play("wait 1");
		Assert.True(Shows("Victory_Canvas"));
		Play("Return", "wait 60");
		Assert.Equal("Stage09", Manager.game_state);
		Play("Return", "wait 1");
		Assert.Equal("Menu", Manager.game_state);
		Assert.True(Shows("PressStart"));
	}

	[Fact]
	public void EndStageWaitsForPlaneDudeAndIsNotRemovedPastTheEdge() {
		Scenes.Start("Stage01");
		// Created straight into the scene. EndStage must not end the stage while an active
		// PlaneDude exists.
		GameObject plane = new GameObject("PlaneDude");
		Play("wait 900");
		Assert.True(Shows("EndStage"));
		// EndStage has scrolled past the left edge of the view, yet it is still in the scene.
		Assert.True(Camera.main.WorldToViewportPoint(GameObject.Find("EndStage").transform.position).x < -0.1f);
		Assert.Equal("Stage01", Manager.game_state);
		Play("C", "wait 30", "hold Z 1", "wait 5");
		Transform homing = GameObject.Find("Shoot_2").transform;
		Vector3 start = homing.position;
		Play("wait 5");
		// With no eye to chase, the homing shot keeps its height and only moves right.
		Assert.Equal(start.y, homing.position.y);
		Assert.True(homing.position.x > start.x);
		Object.Destroy(plane);
		while (Manager.game_state != "Victory" && Engine.frame < 1500) Play("wait 1");
		Play("wait 1", "DownArrow", "Return", "wait 60");
		Assert.Equal("Menu", Manager.game_state);
	}

	[Fact]
	public void ShownScoreCountsByTensThenSnapsToTheTotal() {
		Scenes.Start("Stage01");
		Play("wait 1");
		Manager.addScore(25);
		Text shown = GameObject.Find("Score_Text").GetComponent<Text>();
		// After addScore(25), the shown text reads 10, 20 and 30 over three frames, then snaps to
		// 25.
		string[] counted = Enumerable.Range(0, 4).Select(i => { Play("wait 1"); return shown.text; }).ToArray();
		Assert.Equal(new[] { "10", "20", "30", "25" }, counted);
	}

	[Fact]
	public void HomingShotsAimAtTheNearestEyeNotAtEnemyBullets() {
		Scenes.Start("Stage03");
		Play("C", "wait 200", "hold Z 1", "wait 3");
		Assert.True(Count("Enemy_Shoot2") + Count("Enemy_Shoot1") > 0);
		Shoot_2 homing = GameObject.Find("Shoot_2").GetComponent<Shoot_2>();
		// Among enemy bullets and the eye, the nearest target found is the Eye object.
		Assert.Same(GameObject.Find("Eye"), homing.FindClosestEnemy());
	}
}
