// The engine's part that is content: the scenes the scripts look up by name, built in code with
// their objects named as the scripts find them, field values set as a scene would, and no art.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	// Layers, kept apart as the game's physics settings do.
	const int PlayerShots = 8, EnemyShots = 9, Enemies = 10;

	/// <summary>
	/// Prefab originals, built once in Start and read by every scene builder, so Start has to
	/// finish building them before the first Load.
	/// </summary>
	static GameObject straightShot, homingShot, enemyShot, aimedShot, explosion1, explosion2, hit;

	/// <summary>Resets the engine, registers the scenes and loads the first one, as the engine does when the game starts.</summary>
	public static void Start(string first) {
		// Reset does not touch the static GameManager.instance, so the next line clears it by
		// hand.
		Engine.Reset();
		GameManager.instance = null;
		Engine.AddScene("Menu", Menu);
		// name is declared inside the loop, so each lambda captures its own string, from Stage01
		// to Stage08, rather than the loop counter's last value.
		for (int i = 1; i <= 8; i++) {
			string name = "Stage0" + i;
			Engine.AddScene(name, () => Stage(name));
		}
		// Stage09 gets only the camera, the sounds and a manager: no HUD, no player and no
		// enemies.
		Engine.AddScene("Stage09", () => Manager("Stage09"));
		// Enemy bullets meet only the player; player shots meet only enemies, walls, bosses and eyes.
		Physics2D.IgnoreLayerCollision(EnemyShots, EnemyShots);
		Physics2D.IgnoreLayerCollision(EnemyShots, Enemies);
		Physics2D.IgnoreLayerCollision(EnemyShots, PlayerShots);
		Physics2D.IgnoreLayerCollision(PlayerShots, PlayerShots);
		// Layer 0 is the default layer that Make leaves, and the player ship stays on it, so enemy
		// shots can still reach the ship.
		Physics2D.IgnoreLayerCollision(PlayerShots, 0);

		// Shot takes the object out of the scene through Engine.Prefab, so it exists only as an
		// original. Fields set on it afterwards are carried by every copy that Instantiate makes.
		Shoot1 straight = Shot("Shoot1", PlayerShots).AddComponent<Shoot1>();
		straight.speed = 15;
		straight.damage = 2;
		straightShot = straight.gameObject;
		Shoot_2 homing = Shot("Shoot_2", PlayerShots).AddComponent<Shoot_2>();
		homing.speed = 12;
		homing.damage = 2;
		homingShot = homing.gameObject;
		enemyShot = Shot("Enemy_Shoot1", EnemyShots);
		// The enemy's straight shot reuses Shoot1 with a speed of -5, against the player's 15.
		enemyShot.AddComponent<Shoot1>().speed = -5;
		aimedShot = Shot("Enemy_Shoot2", EnemyShots);
		aimedShot.AddComponent<Shoot2>().speed = 4;
		// The two blasts differ only in the sign of their speed.
		explosion1 = Blast("Explosion_1", 0.5f);
		explosion2 = Blast("Explosion_2", -0.5f);
		// Prefab only takes the object out of the scene list, so components added to it afterwards
		// still belong to the original.
		HitDamage text = Engine.Prefab(new GameObject("HitDamage")).AddComponent<HitDamage>();
		text.life_time = 0.5f;
		text.speed = 2;
		hit = text.gameObject;
		// Loaded last, because the stage builders read the prefab fields set above.
		Engine.Load(first);
	}

	/// <summary>Plays one line typed by the player: a key pressed for one frame, "hold KEY [KEY ...] N" or "wait N"; false when it can't be read.</summary>
	public static bool Play(string line) {
		// Runs of spaces are dropped, so "hold  Z   8" reads like "hold Z 8". A blank line gives
		// no words and is rejected.
		string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		List<KeyCode> keys = new List<KeyCode>();
		// The key is added even when it is unknown, but the false result rejects the whole line
		// before any frame runs. IsDefined also rejects numeric words such as "42", which TryParse
		// alone would accept.
		bool Key(string word) {
			bool known = System.Enum.TryParse(word, out KeyCode key) && System.Enum.IsDefined(key);
			keys.Add(key);
			return known;
		}
		// A single key runs for one frame. For wait and hold, TryParse overwrites this value;
		// "wait 0" is accepted and runs no frame.
		int frames = 1;
		// For "hold Z X 8", words[^1] is "8" and words[1..^1] is the key list {Z, X}. "hold 8" has
		// only two words and is rejected.
		bool read = words.Length > 0 && (words[0] == "wait" ? words.Length == 2 && int.TryParse(words[1], out frames)
			: words[0] == "hold" ? words.Length > 2 && int.TryParse(words[^1], out frames) && System.Array.TrueForAll(words[1..^1], Key)
			: words.Length == 1 && Key(words[0]));
		if (!read) return false;
		// Clearing the previous frame's keys makes a key held at the end of the last line count as
		// pressed again, so "C" then "C" gives two presses. Within one hold, only the first frame
		// is a press.
		Engine.Release();
		// The loop stops early once Application.Quit has set Engine.quit.
		for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame(keys.ToArray());
		return true;
	}

	/// <summary>
	/// The parent is set first, so x and y end up relative to it. The parent setter keeps the world
	/// position, which localPosition then overwrites.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Adding the RectTransform replaces the object's default Transform, since AddComponent drops
	/// the old Transform when it adds a new one.
	/// </summary>
	static T Ui<T>(string name, Transform parent = null) where T : Component, new() {
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Every shot is a trigger of radius 0.15, so a touch sends OnTriggerEnter2D. Only enemy shots
	/// get the Enemy tag and a DamageDealler with damage 1.
	/// </summary>
	static GameObject Shot(string name, int layer) {
		GameObject shot = new GameObject(name);
		shot.layer = layer;
		CircleCollider2D collider = shot.AddComponent<CircleCollider2D>();
		collider.isTrigger = true;
		collider.radius = 0.15f;
		if (layer == EnemyShots) {
			shot.tag = "Enemy";
			shot.AddComponent<DamageDealler>().damage = 1;
		}
		return Engine.Prefab(shot);
	}

	static GameObject Blast(string name, float speed) {
		Explosion blast = Engine.Prefab(new GameObject(name)).AddComponent<Explosion>();
		blast.life_time = 0.5f;
		blast.speed = speed;
		return blast.gameObject;
	}

	/// <summary>The camera, the "Sounds" kept across loads, and a GameManager that removes itself when one is already kept.</summary>
	static GameManager Manager(string state) {
		// The camera sits at the origin, 10 units back. The viewport centre is therefore at world
		// 0,0, which the tests' WorldToViewportPoint checks rely on.
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		// The Sound objects are children of Sounds. A load removes only root objects that are not
		// kept, together with their children, so the sources live or die with this root.
		Transform sounds = Make("Sounds").transform;
		sounds.gameObject.AddComponent<DontDestroyOnLoad>();
		GameManager manager = Make("GameManager").AddComponent<GameManager>();
		manager.game_state = state;
		manager.menu_click = Sound("menu_click", sounds);
		manager.tiro_jogador = Sound("tiro_jogador", sounds);
		manager.levando_hit = Sound("levando_hit", sounds);
		manager.start = Sound("start", sounds);
		manager.exp01 = Sound("exp01", sounds);
		manager.exp02 = Sound("exp02", sounds);
		manager.exp03 = Sound("exp03", sounds);
		manager.boss_exp = Sound("boss_exp", sounds);
		return manager;
	}

	/// <summary>
	/// Each AudioSource sits on its own child, and the child's name is what Engine.sounds records
	/// when the source plays.
	/// </summary>
	static AudioSource Sound(string name, Transform sounds) { return Make(name, 0, 0, sounds).AddComponent<AudioSource>(); }

	static void Menu() {
		Manager("Menu").menu_option = 1;
		// An opaque black fader, with alpha 1.
		Ui<Image>("SceneFader").color = new Color(0, 0, 0, 1);
		Ui<RawImage>("PressStart").gameObject.AddComponent<PressStart>().speed = 1;
		Transform options = Make("Menu_Options").transform;
		// The four option objects are children of Menu_Options, so hiding that parent hides all of
		// them from GameObject.Find.
		foreach (string option in new[] { "Arcade", "Arcade_Selected", "Gallery", "Gallery_Selected" }) Make(option, 0, 0, options);
		Make("Tips");
	}

	/// <summary>The HUD and the player shared by every stage, then what scrolls in on this one.</summary>
	static void Stage(string name) {
		GameManager manager = Manager(name);
		manager.gun3_selected = Ui<Image>("Gun_3_Selected");
		manager.gun4_selected = Ui<Image>("Gun_4_Selected");
		manager.gun5_selected = Ui<Image>("Gun_5_Selected");
		Ui<Image>("SceneFader").color = new Color(0, 0, 0, 1);
		Ui<Text>("Score_Text");
		foreach (string hud in new[] { "Bomb_Star_1", "Bomb_Star_2", "Bomb_Star_3", "Gun_1", "Gun_1_Selected", "Gun_2", "Gun_Selector", "Inicio_1", "Fim_1" }) Ui<Image>(hud);
		Ui<Image>("Gun_2_Selected").transform.localPosition = new Vector3(60, 0, 0);
		foreach (string hud in new[] { "Pause", "Music_1", "Music_2" }) Make(hud);
		foreach (string screen in new[] { "Victory", "Defeated" }) {
			Transform canvas = Make(screen + "_Canvas").transform;
			Ui<Text>("Text", canvas);
			Make(screen + "_Continue_Selected", 0, 0, canvas);
			Make(screen + "_Quit_Selected", 0, 0, canvas);
		}

		// The ship starts at x -6; the pause test checks that it is still there.
		GameObject ship = Make("Player", -6, 0);
		ship.tag = "Player";
		ship.AddComponent<SpriteRenderer>();
		ship.AddComponent<CircleCollider2D>().radius = 0.4f;
		PlayerController player = ship.AddComponent<PlayerController>();
		player.player_speed = 6;
		player.can_shoot = true;
		player.shoot1 = straightShot.transform;
		player.shoot2 = homingShot.transform;
		// A child 0.6 units ahead of the ship.
		player.shoot_spawn = Make("Shoot_Spawn", 0.6f, 0, ship.transform).transform;
		player.anim = ship.AddComponent<Animator>();
		player.life_bar = Ui<Image>("Life_Bar");
		player.explosion_1 = explosion1;
		player.explosion_2 = explosion2;

		// Only Stage02, 03 and 04 get a boss. Every other name, Stage01 and Stage05 to Stage08,
		// gets the same wave of five enemies and an EndStage.
		if (name == "Stage02") {
			// The arguments are x 11, y 0, life 20, score 500 and radius 1, tagged Wall rather
			// than Enemy.
			GameObject wall = Enemy("Wall", 11, 0, 20, 500, 1, "Wall");
			MiniBoss1Controller boss = wall.AddComponent<MiniBoss1Controller>();
			boss.shoot_delay = 2;
			boss.shoot_wave = 1;
			boss.max_spawner_count = 10;
			boss.shoot = enemyShot.transform;
			boss.spawn_position = Make("Spawn", -1, 0, wall.transform).transform;
			Eye(wall, -1.2f);
		}
		else if (name == "Stage03") {
			GameObject gazer = Enemy("StarGazer", 12, 0, 70, 1000, 1.5f, "Boss");
			StarGazerController star = gazer.AddComponent<StarGazerController>();
			// All three patterns are set to the same delay of one second.
			star.shoot_delay_1 = star.shoot_delay_2 = star.shoot_delay_3 = 1;
			star.spawn_position_1 = Make("Spawn_1", -1, 1, gazer.transform).transform;
			star.spawn_position_2 = Make("Spawn_2", -1, -1, gazer.transform).transform;
			star.spawn_position_3 = Make("Spawn_3", -1.5f, 0, gazer.transform).transform;
			star.shoot = aimedShot.transform;
			star.shoot_eye = enemyShot.transform;
			Make("Spawn_4", 0, 0, gazer.transform);
			Eye(gazer, -1.6f);
		}
		else if (name == "Stage04") {
			GameObject balloon = Enemy("BalloonDude", 12, 0, 30, 800, 1.2f, "Boss");
			BalloonDude dude = balloon.AddComponent<BalloonDude>();
			dude.shoot_delay = 1;
			dude.vertical_speed = 1;
			dude.shoot = enemyShot.transform;
			dude.spawn_position = Make("Spawn", -1, 0, balloon.transform).transform;
			Make("Spawn_4", 0, 0, balloon.transform);
		}
		else {
			// AceGaze fires from its own centre, since spawn_shoot is its own transform.
			AceGazeController ace = Enemy("AceGaze", 10, 2, 3, 100).AddComponent<AceGazeController>();
			ace.max_speed = ace.speed = 2;
			ace.accel = 0.1f;
			ace.shoot_delay = 1;
			ace.shoot = enemyShot.transform;
			ace.spawn_shoot = ace.transform;
			Enemy("GreenGaze", 12, -2, 2, 100).AddComponent<GreenGazeController>().speed = 5;
			TripleShoot triple = Enemy("TripleGaze", 14, 0, 3, 150).AddComponent<TripleShoot>();
			triple.shoot_delay = 2;
			triple.spawn_position = triple.transform;
			triple.shoot = enemyShot.transform;
			// WipGaze carries both StopOnScene and WipShoot. The tests expect it to halt near the
			// viewport's x of 0.7, the timeout_pos set below.
			GameObject stopper = Enemy("WipGaze", 16, 3, 5, 200);
			StopOnScene stop = stopper.AddComponent<StopOnScene>();
			stop.timeout_delay = 2;
			stop.timeout_pos = 0.7f;
			WipShoot wip = stopper.AddComponent<WipShoot>();
			wip.shoot_delay = 1;
			wip.shoot = aimedShot;
			wip.spawn_position = stopper.transform;
			Enemy("LeaveGaze", 18, -3, 1, 50).AddComponent<DestroyOnLeave>();
			// EndStage is not built through Enemy. It has no collider, tag or layer, and scrolls
			// at the same -5 as the enemies.
			Make("EndStage", 20, 0).AddComponent<EndStage>().gameObject.AddComponent<BulletHellParallax>().parallax_speed = -5;
		}
	}

	/// <summary>Tagged Enemy unless said otherwise, scrolling left, hurt by player shots and hurting by contact.</summary>
	static GameObject Enemy(string name, float x, float y, int life, int score, float radius = 0.5f, string tag = "Enemy") {
		// Unlike Shot, Enemy leaves the object in the scene, so each one is live from the moment
		// the stage is built.
		GameObject enemy = Make(name, x, y);
		enemy.tag = tag;
		enemy.layer = Enemies;
		enemy.AddComponent<SpriteRenderer>();
		enemy.AddComponent<CircleCollider2D>().radius = radius;
		GazeController gaze = enemy.AddComponent<GazeController>();
		gaze.life = life;
		gaze.score = score;
		// Each enemy gets its own two materials, so a change to one enemy's material touches no
		// other.
		gaze.flash_material = new Material();
		gaze.main_material = new Material();
		gaze.explosion_1 = explosion1;
		gaze.explosion_2 = explosion2;
		gaze.hit_damage = hit;
		// Contact with an enemy body deals 2, twice the damage of an enemy shot.
		enemy.AddComponent<DamageDealler>().damage = 2;
		enemy.AddComponent<BulletHellParallax>().parallax_speed = -5;
		return enemy;
	}

	/// <summary>The child through which player shots hurt a wall or a boss.</summary>
	static void Eye(GameObject owner, float x) {
		// The Eye has no script: it is a collider on the Enemies layer, tagged Eye, placed
		// relative to its owner.
		GameObject eye = Make("Eye", x, 0, owner.transform);
		eye.tag = "Eye";
		eye.layer = Enemies;
		eye.AddComponent<CircleCollider2D>().radius = 0.4f;
	}
}
