// The start: does the engine's part for the scripts in src/. It loads the first scene (Menu, or the
// one named on the command line), runs frames on the lines typed on standard input and prints after
// each line what a player would see.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Loads the scene named on the command line, or Menu, runs one frame with no keys so new scripts
// wake and start, and prints the first status. Each later input line goes to Scenes.Play: when it
// returns false the line is echoed as unreadable, otherwise the status is printed. The loop ends
// when a script sets Engine.quit or input runs out. Status reads the scene only through object
// names and components.
Scenes.Start(args.Length > 0 ? args[0] : "Menu");
Engine.Frame();
System.Console.WriteLine(Status());
string line;
while (!Engine.quit && (line = System.Console.ReadLine()) != null)
	System.Console.WriteLine(Scenes.Play(line) ? Status() : "cannot read: " + line);
System.Console.WriteLine(Engine.quit ? "the game quit" : "end of input");

static string Status() {
	GameManager manager = GameManager.instance;
	List<string> shown = new List<string> { "frame " + Engine.frame, manager.game_state };
	bool Shows(string name) { return GameObject.Find(name); }
	string At(GameObject go) { return string.Format("({0:0.0}, {1:0.0})", go.transform.position.x, go.transform.position.y); }
	if (Shows("PressStart")) shown.Add("press start");
	if (Shows("Menu_Options")) shown.Add("options, " + (Shows("Arcade_Selected") ? "Arcade" : "Gallery") + " highlighted");
	if (Shows("Tips")) shown.Add("tips");
	if (Shows("Score_Text")) {
		shown.Add("score " + GameObject.Find("Score_Text").GetComponent<Text>().text);
		// Counts which of the three star objects exist, so the figure runs from 0 to 3.
		shown.Add("stars " + new[] { "Bomb_Star_1", "Bomb_Star_2", "Bomb_Star_3" }.Count(Shows));
		shown.Add("gun " + manager.gun_selected + (manager.is_paused ? ", paused" : "") + ", music " + (Shows("Music_2") ? 2 : 1));
	}
	foreach (string screen in new[] { "Victory", "Defeated" })
		if (Shows(screen + "_Canvas"))
			shown.Add(screen + " " + (Shows(screen + "_Quit_Selected") ? "Quit" : "Continue"));
	GameObject ship = GameObject.Find("Player");
	if (ship) shown.Add(string.Format("player {0} life {1:0.00}", At(ship), ship.GetComponent<PlayerController>().life));
	// Only enemies on active objects are listed, so hidden ones drop out.
	foreach (GazeController enemy in Engine.objects.Select(go => go.GetComponent<GazeController>()).Where(gaze => gaze && gaze.gameObject.active))
		shown.Add(enemy.name + " " + At(enemy.gameObject) + " life " + enemy.life);
	// Each object counts once, even when it carries more than one of the shot scripts.
	int shots = Engine.objects.Count(go => go.GetComponent<Shoot1>() || go.GetComponent<Shoot_2>() || go.GetComponent<Shoot2>());
	shown.Add(shots + " shots, " + Engine.objects.Count(go => go.GetComponent<Explosion>()) + " explosions");
	if (Engine.sounds.Count > 0) shown.Add("sounds " + string.Join(" ", Engine.sounds));
	// Clearing here makes each status list only the sounds played since the previous one.
	Engine.sounds.Clear();
	return string.Join(" | ", shown);
}
