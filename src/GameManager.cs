/*
 * Keeps one persistent manager that runs the game's flow as a string state machine in Update,
 * covering the title screen, menu, tips, stages, victory and defeat. It finds each scene's UI
 * objects by name. Every scene change goes through fadeOut, which uses fase_atual as an index into
 * fases, sets game_state to that scene name and loads the scene. On the new scene's frames, the
 * matching Update case rebuilds references through InitScene or initMenu. Other scripts report
 * gameplay back through addScore, fim and the sound wrappers. Score, power, gun choice and
 * fase_atual all live here and carry across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour 
{
	public string game_state;
	public GameObject press_start, menu_options;
	public int menu_option;
	public GameObject arcade, arcade_selected;
	public GameObject gallery, gallery_selected;
	public GameObject credits, credits_selected;
	public GameObject tips;
	public GameObject inicio_1, fim_1;
	public GameObject music_1, music_2;
	public GameObject victory_canvas, defeated_canvas;

	public Text score;
	public int current_score, score_number;
	public Image power1, power2, power3;
	private int power;

	public Image gun1, gun1_selected;
	public Image gun2, gun2_selected;
	public Image gun3, gun3_selected;
	public Image gun4, gun4_selected;
	public Image gun5, gun5_selected;
	public Image selector;

	public int fase_atual;
	/// <summary>
	/// Scene names by index: 0 is "Menu" and 1 to 10 are "Stage01" to "Stage10". fase_atual picks
	/// one of them when fadeOut runs.
	/// </summary>
	public ArrayList fases;

	public int gun_selected;
	public GameObject scene_fader;

	public int continue_option;
	public GameObject defeated_continue, defeated_quit;
	public GameObject victory_continue, victory_quit;
	public GameObject pause_game;
	public bool is_paused;

	public AudioSource menu_click, tiro_jogador, levando_hit, start;
	public AudioSource exp01, exp02, exp03, boss_exp;

	public GameObject cut_01, cut_02, cut_03;



	/// <summary>
	/// Shared handle that other scripts use to reach the single manager.
	/// </summary>
	public static GameManager instance = null;

	/// <summary>
	/// The first instance becomes the singleton and any later copy destroys its own GameObject.
	/// This keeps one manager alive across scene loads so its state survives.
	/// </summary>
	private void Awake() {
		if (instance == null){
			instance = this;
		}
		else if(instance != this){
			Destroy(gameObject);
		}

		DontDestroyOnLoad(gameObject);
	}

	void Start () 
	{
		fase_atual = 0;
		fases = new ArrayList ();
		fases.Add ("Menu");
		fases.Add ("Stage01");
		fases.Add ("Stage02");
		fases.Add ("Stage03");
		fases.Add ("Stage04");
		fases.Add ("Stage05");
		fases.Add ("Stage06");
		fases.Add ("Stage07");
		fases.Add ("Stage08");
		fases.Add ("Stage09");
		fases.Add ("Stage10");

		is_paused = false;

		// A Score_Text object means the game started directly inside a stage scene, so the stage
		// HUD is set up at once. An Arcade object means the menu scene.
		if (GameObject.Find ("Score_Text")) {
			InitScene ();
			gun2_selected.gameObject.SetActive(false);
			gun3_selected.gameObject.SetActive(false);
			gun4_selected.gameObject.SetActive(false);
			gun5_selected.gameObject.SetActive(false);
			gun_selected = 1;
			power = 3;
			score_number = 0;
			current_score = 0;
		}

		if (GameObject.Find ("Arcade")) {
			initMenu ();
		}
	}

	void Update () 
	{
		// Each case name is also a scene name or a UI phase. Setting game_state to "" idles the
		// machine while a fade coroutine is running.
		switch (game_state) {
		case "Menu":
			// This re-acquires the menu references whenever an Arcade object can be found, for
			// example after a return from a stage.
			if (GameObject.Find ("Arcade")) {
				initMenu ();
			}

			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) || Input.GetKeyDown (KeyCode.Z)) {
				press_start.SetActive (false);
				menu_options.SetActive (true);
				game_state = "Menu_Options";
				start.Play ();
			}
			break;

		case "Menu_Options":
			if (Input.GetKeyDown (KeyCode.Escape)) {
				press_start.SetActive (true);
				menu_options.SetActive (false);
				game_state = "Menu";
			}
			// These bounds keep menu_option within 1..2, matching the two cases in
			// switchMenuOption.
			if (Input.GetKeyDown (KeyCode.UpArrow) && menu_option > 1) {
				menu_option--;
				switchMenuOption ();
				menu_click.Play ();
			}
			else if (Input.GetKeyDown (KeyCode.DownArrow) && menu_option < 2) {
				menu_option++;
				switchMenuOption ();
				menu_click.Play ();
			}
			else if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) || Input.GetKeyDown (KeyCode.Z)) {
				if (menu_option == 1) {
					game_state = "Tips";
					menu_options.SetActive (false);
					start.Play ();
				}
				else if (menu_option == 2) {
					Application.Quit ();
				}
			}
			break;

		case "Tips":
			tips.SetActive (true);
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) || Input.GetKeyDown (KeyCode.Z)) {
				// The stage index is set before the fade starts, because fadeOut reads it only
				// after the fade completes; clearing the state keeps a second press from starting
				// another fade.
				fase_atual = 1;
				StartCoroutine (fadeOut ());
				game_state = "";
				start.Play ();
			}
			break;

		case "Cutscene":
			// This only caches the three cutscene objects once they exist in the loaded scene.
			if (GameObject.Find ("01")) {
				cut_01 = GameObject.Find ("01");
				cut_02 = GameObject.Find ("02");
				cut_03 = GameObject.Find ("03");
			}
			break;

		// Stages 01 to 08 share this identical per-frame handling. Return toggles pause, C and X
		// move the gun selector, Space spends a power, and the displayed score ticks toward the
		// real one.
		case "Stage01":
			// After a scene load, the Text from the previous scene has been destroyed, so Unity's
			// object bool check makes !score true. This rebuilds references exactly once per new
			// stage scene.
			if (GameObject.Find ("Score_Text") && !score) {
				InitScene ();
			}
			if (Input.GetKeyDown (KeyCode.Return)) {
				if (!is_paused) {
					is_paused = true;
					pauseGame ();
				} else if (is_paused) { 
					is_paused = false;
					unpauseGame ();
				}
			}
			if (Input.GetKeyDown (KeyCode.C)) {
				selectorRight ();
			}
			if (Input.GetKeyDown (KeyCode.X)) {
				selectorLeft ();
			}
			if (Input.GetKeyDown (KeyCode.Space)) {
				usePower ();
			}
			updateScore();
			break;

		case "Stage02":
			if (GameObject.Find ("Score_Text") && !score) {
				InitScene ();
			}
			if (Input.GetKeyDown (KeyCode.Return)) {
				if (!is_paused) {
					is_paused = true;
					pauseGame ();
				} else if (is_paused) { 
					is_paused = false;
					unpauseGame ();
				}
			}
			if (Input.GetKeyDown (KeyCode.C)) {
				selectorRight ();
			}
			if (Input.GetKeyDown (KeyCode.X)) {
				selectorLeft ();
			}
			if (Input.GetKeyDown (KeyCode.Space)) {
				usePower ();
			}
			updateScore();
			break;

		case "Stage03":
			if (GameObject.Find ("Score_Text") && !score) {
				InitScene ();
			}
			if (Input.GetKeyDown (KeyCode.Return)) {
				if (!is_paused) {
					is_paused = true;
					pauseGame ();
				} else if (is_paused) { 
					is_paused = false;
					unpauseGame ();
				}
			}
			if (Input.GetKeyDown (KeyCode.C)) {
				selectorRight ();
			}
			if (Input.GetKeyDown (KeyCode.X)) {
				selectorLeft ();
			}
			if (Input.GetKeyDown (KeyCode.Space)) {
				usePower ();
			}
			updateScore();
			break;

		case "Stage04":
			if (GameObject.Find ("Score_Text") && !score) {
				InitScene ();
			}
			if (Input.GetKeyDown (KeyCode.Return)) {
				if (!is_paused) {
					is_paused = true;
					pauseGame ();
				} else if (is_paused) { 
					is_paused = false;
					unpauseGame ();
				}
			}
			if (Input.GetKeyDown (KeyCode.C)) {
				selectorRight ();
			}
			if (Input.GetKeyDown (KeyCode.X)) {
				selectorLeft ();
			}
			if (Input.GetKeyDown (KeyCode.Space)) {
				usePower ();
			}
			updateScore();
			break;

		case "Stage05":
			if (GameObject.Find ("Score_Text") && !score) {
				InitScene ();
			}
			if (Input.GetKeyDown (KeyCode.Return)) {
				if (!is_paused) {
					is_paused = true;
					pauseGame ();
				} else if (is_paused) { 
					is_paused = false;
					unpauseGame ();
				}
			}
			if (Input.GetKeyDown (KeyCode.C)) {
				selectorRight ();
			}
			if (Input.GetKeyDown (KeyCode.X)) {
				selectorLeft ();
			}
			if (Input.GetKeyDown (KeyCode.Space)) {
				usePower ();
			}
			updateScore();
			break;

		case "Stage06":
			if (GameObject.Find ("Score_Text") && !score) {
				InitScene ();
			}
			if (Input.GetKeyDown (KeyCode.Return)) {
				if (!is_paused) {
					is_paused = true;
					pauseGame ();
				} else if (is_paused) { 
					is_paused = false;
					unpauseGame ();
				}
			}
			if (Input.GetKeyDown (KeyCode.C)) {
				selectorRight ();
			}
			if (Input.GetKeyDown (KeyCode.X)) {
				selectorLeft ();
			}
			if (Input.GetKeyDown (KeyCode.Space)) {
				usePower ();
			}
			updateScore();
			break;

		case "Stage07":
			if (GameObject.Find ("Score_Text") && !score) {
				InitScene ();
			}
			if (Input.GetKeyDown (KeyCode.Return)) {
				if (!is_paused) {
					is_paused = true;
					pauseGame ();
				} else if (is_paused) { 
					is_paused = false;
					unpauseGame ();
				}
			}
			if (Input.GetKeyDown (KeyCode.C)) {
				selectorRight ();
			}
			if (Input.GetKeyDown (KeyCode.X)) {
				selectorLeft ();
			}
			if (Input.GetKeyDown (KeyCode.Space)) {
				usePower ();
			}
			updateScore();
			break;

		case "Stage08":
			if (GameObject.Find ("Score_Text") && !score) {
				InitScene ();
			}
			if (Input.GetKeyDown (KeyCode.Return)) {
				if (!is_paused) {
					is_paused = true;
					pauseGame ();
				} else if (is_paused) { 
					is_paused = false;
					unpauseGame ();
				}
			}
			if (Input.GetKeyDown (KeyCode.C)) {
				selectorRight ();
			}
			if (Input.GetKeyDown (KeyCode.X)) {
				selectorLeft ();
			}
			if (Input.GetKeyDown (KeyCode.Space)) {
				usePower ();
			}
			updateScore();
			break;

		case "Stage09":
			// Confirming in this state returns to the Menu scene directly, without a fade.
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter) || Input.GetKeyDown (KeyCode.Z)) {
				game_state = "Menu";
				start.Play ();
				Application.LoadLevel(game_state);
			}
			break;

		case "Defeated":
			// The canvas starts inactive (InitScene hides it), so this block runs only on the
			// first frame of the state. GameObject.Find only locates active objects, so the quit
			// highlight can be found and hidden only after the canvas is shown.
			if (!defeated_canvas.active) {
				scene_fader.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
				defeated_canvas.SetActive (true);
				GameObject.Find ("Defeated_Quit_Selected").SetActive (false);
			}
			defeated_canvas.GetComponentInChildren<Text>().text = score_number.ToString();
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.Z)) {
				// continue_option 0 keeps fase_atual, so fadeOut reloads the same stage. Option 1
				// sets it to 0, which loads "Menu".
				if (continue_option == 1) {
					fase_atual = 0;
				}
				defeated_canvas.SetActive (false);
				StartCoroutine (fadeOut ());
				game_state = "";
				start.Play ();
			}

			// Find returning null for inactive objects serves as the "is this highlight hidden"
			// test. Down acts only while the quit highlight is off, and up acts only while the
			// continue highlight is off.
			if (Input.GetKeyDown (KeyCode.DownArrow) && !GameObject.Find ("Defeated_Quit_Selected")) {
				defeated_continue.SetActive (false);
				defeated_quit.SetActive (true);
				continue_option = 1;
				menu_click.Play ();
			}
			if (Input.GetKeyDown (KeyCode.UpArrow) && !GameObject.Find ("Defeated_Continue_Selected")) {
				defeated_continue.SetActive (true);
				defeated_quit.SetActive (false);
				continue_option = 0;
				menu_click.Play ();
			}
			break;

		case "Victory":
			// fase_atual is advanced once, on the first Victory frame. A win on Stage01 moves it
			// from 1 to 2, so Continue loads "Stage02" and Quit resets it to 0 for "Menu".
			if (!victory_canvas.active) {
				fase_atual++;
				scene_fader.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
				victory_canvas.SetActive (true);
				GameObject.Find ("Victory_Quit_Selected").SetActive (false);
			}
			victory_canvas.GetComponentInChildren<Text>().text = score_number.ToString();
			if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.Z)) {
				if (continue_option == 1) {
					fase_atual = 0;
				}
				victory_canvas.SetActive (false);
				StartCoroutine (fadeOut ());
				game_state = "";
				start.Play ();
			}

			if (Input.GetKeyDown (KeyCode.DownArrow) && !GameObject.Find ("Victory_Quit_Selected")) {
				victory_continue.SetActive (false);
				victory_quit.SetActive (true);
				continue_option = 1;
				menu_click.Play ();
			}
			if (Input.GetKeyDown (KeyCode.UpArrow) && !GameObject.Find ("Victory_Continue_Selected")) {
				victory_continue.SetActive (true);
				victory_quit.SetActive (false);
				continue_option = 0;
				menu_click.Play ();
			}
			break;

		default:
			break;
		}
	}
	/// <summary>
	/// Only 1 and 2 are handled; any other number leaves both music objects as they are.
	/// </summary>
	public void switchMusic(int num)
	{
		switch (num) {
		case 1:
			music_1.SetActive (true);
			music_2.SetActive (false);
			break;
		case 2:
			music_1.SetActive (false);
			music_2.SetActive (true);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// This swaps which of the two highlight objects is active, and only while the options menu is
	/// open.
	/// </summary>
	public void switchMenuOption()
	{
		if (game_state == "Menu_Options") {
			switch (menu_option) {
			case 1:
				arcade_selected.SetActive (true);
				gallery_selected.SetActive (false);
				break;
			case 2:
				arcade_selected.SetActive (false);
				gallery_selected.SetActive (true);
				break;
			default:
				break;
			}
		}
	}
	/// <summary>
	/// The lookups run before the SetActive(false) calls because Find cannot locate inactive
	/// objects. The kept references are what later re-enable tips and menu_options.
	/// </summary>
	public void initMenu()
	{
		scene_fader = GameObject.Find ("SceneFader");
		StartCoroutine (fadeIn ());
		press_start = GameObject.Find ("PressStart");
		menu_options = GameObject.Find ("Menu_Options");
		arcade = GameObject.Find ("Arcade");
		arcade_selected = GameObject.Find ("Arcade_Selected");
		gallery = GameObject.Find ("Gallery");
		gallery_selected = GameObject.Find ("Gallery_Selected");

		tips = GameObject.Find ("Tips");

		tips.SetActive (false);
		menu_options.SetActive (false);
		gallery_selected.SetActive (false);
	}

	/// <summary>
	/// This resets score, power, gun choice and continue_option for a fresh stage. It then looks up
	/// every HUD and overlay object of the current scene. Objects are found first and deactivated
	/// after, because Find skips inactive objects, and the stored references are needed to show the
	/// pause, victory and defeat canvases later.
	/// </summary>
	public void InitScene()
	{
		current_score = 0;
		score_number = 0;
		power = 3;
		gun_selected = 1;
		continue_option = 0;

		pause_game = GameObject.Find ("Pause");
		pause_game.SetActive (false);
		defeated_continue = GameObject.Find ("Defeated_Continue_Selected");
		defeated_quit = GameObject.Find ("Defeated_Quit_Selected");
		victory_continue = GameObject.Find ("Victory_Continue_Selected");
		victory_quit = GameObject.Find ("Victory_Quit_Selected");


		music_1 = GameObject.Find ("Music_1");
		music_2 = GameObject.Find ("Music_2");
		switchMusic (1);

		scene_fader = GameObject.Find ("SceneFader");
		victory_canvas = GameObject.Find ("Victory_Canvas");
		defeated_canvas = GameObject.Find ("Defeated_Canvas");
		victory_canvas.SetActive (false);
		defeated_canvas.SetActive (false);
		score = GameObject.Find ("Score_Text").GetComponent<Text>();
		score.text = "0";
		power1 = GameObject.Find ("Bomb_Star_1").GetComponent<Image>();
		power2 = GameObject.Find ("Bomb_Star_2").GetComponent<Image>();
		power3 = GameObject.Find ("Bomb_Star_3").GetComponent<Image>();

		gun1 = GameObject.Find ("Gun_1").GetComponent<Image>();
		gun1_selected = GameObject.Find("Gun_1_Selected").GetComponent<Image>();

		gun2 = GameObject.Find ("Gun_2").GetComponent<Image>();
		gun2_selected = GameObject.Find("Gun_2_Selected").GetComponent<Image>();
		gun2_selected.gameObject.SetActive(false);

		selector = GameObject.Find ("Gun_Selector").GetComponent<Image>();

		inicio_1 = GameObject.Find ("Inicio_1");
		fim_1 = GameObject.Find ("Fim_1");
		// The stage title and ending images start fully transparent, keeping their color, so
		// inicioFase and fimFase can fade them in from zero.
		inicio_1.GetComponent<Image> ().color = new Color (inicio_1.GetComponent<Image> ().color.r, 
		                                                   inicio_1.GetComponent<Image> ().color.g, 
		                                                   inicio_1.GetComponent<Image> ().color.b, 0f);
		fim_1.GetComponent<Image> ().color = new Color (fim_1.GetComponent<Image> ().color.r, 
		                                                fim_1.GetComponent<Image> ().color.g, 
		                                                fim_1.GetComponent<Image> ().color.b, 0f);

		// Both coroutines run in parallel. The scene fader clears while the stage title waits one
		// second before fading in.
		StartCoroutine (inicioFase ());
		StartCoroutine (fadeIn ());
	}

	public void selectorRight()
	{
		// selectorRight and selectorLeft keep gun_selected within 1..2, the only values update_gun
		// handles.
		if (gun_selected != 2) {
			gun_selected++;
			update_gun ();
		}
	}

	public void selectorLeft()
	{
		if (gun_selected != 1) {
			gun_selected--;
			update_gun ();
		}
	}

	public void usePower()
	{
		// Each use hides one icon, counting down from the third. Power 3 goes to 2 and hides
		// power3, then 2 to 1 hides power2, then 1 to 0 hides power1. At 0 nothing happens.
		if (power != 0) {
			power--;
			switch (power) {
			case 0:
				power1.gameObject.SetActive (false);
				break;
			case 1:
				power2.gameObject.SetActive (false);
				break;
			case 2:
				power3.gameObject.SetActive (false);
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// This highlights the chosen gun and moves the selector image onto that gun's highlight
	/// position.
	/// </summary>
	private void update_gun()
	{
		switch (gun_selected) {
		case 1:
			gun1_selected.gameObject.SetActive (true);
			gun2_selected.gameObject.SetActive (false);
			selector.gameObject.GetComponent<RectTransform>().localPosition = gun1_selected.gameObject.GetComponent<RectTransform>().localPosition;
			break;
		case 2:
			gun1_selected.gameObject.SetActive (false);
			gun2_selected.gameObject.SetActive (true);
			selector.gameObject.GetComponent<RectTransform>().localPosition = gun2_selected.gameObject.GetComponent<RectTransform>().localPosition;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// score_number is the real score. updateScore animates current_score, the displayed value,
	/// toward it.
	/// </summary>
	public void addScore(int num)
	{
		score_number += num;
	}
	public void updateScore()
	{
		// This adds 10 per frame until the target is reached. For example, with score_number at 25
		// the display reads 10, 20 and 30 on successive frames, then snaps to 25.
		if (current_score < score_number) {
			current_score+=10;
		} else {
			current_score = score_number;
		}
		score.text = current_score.ToString();
	}

	/// <summary>
	/// This is the entry point for other objects to end a stage. The ending coroutine ends by
	/// switching the state to "Victory".
	/// </summary>
	public void fim()
	{
		StartCoroutine (fimFase ());
	}

	/// <summary>
	/// After a one-second wait, alpha rises by frame time until it passes 1, so each fade takes
	/// about a second. It holds for one second, then falls back to zero. All of this is driven by
	/// scaled time, so it stalls while the game is paused.
	/// </summary>
	public IEnumerator inicioFase()
	{
		float alpha = 0f;
		Color color = inicio_1.GetComponent<Image> ().color;

		yield return new WaitForSeconds (1);
		while (alpha <= 1f) {
			alpha += Time.deltaTime;
			inicio_1.GetComponent<Image> ().color = new Color (color.r, color.g, color.b, alpha);

			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForSeconds (1);
		while (alpha > 0f) {
			alpha -= Time.deltaTime;
			inicio_1.GetComponent<Image> ().color = new Color (color.r, color.g, color.b, alpha);
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// This has the same fade shape as inicioFase but waits two seconds first. One second after the
	/// fade out, it sets game_state to "Victory", which Update then turns into the victory overlay.
	/// </summary>
	public IEnumerator fimFase()
	{
		float alpha = 0f;
		Color color = fim_1.GetComponent<Image> ().color;
		
		yield return new WaitForSeconds (2);
		while (alpha <= 1f) {
			alpha += Time.deltaTime;
			fim_1.GetComponent<Image> ().color = new Color (color.r, color.g, color.b, alpha);
			
			yield return new WaitForEndOfFrame();
		}
		
		yield return new WaitForSeconds (1);
		while (alpha > 0f) {
			alpha -= Time.deltaTime;
			fim_1.GetComponent<Image> ().color = new Color (color.r, color.g, color.b, alpha);
			yield return new WaitForEndOfFrame();
		}
		
		yield return new WaitForSeconds (1);
		game_state = "Victory";
	}

	/// <summary>
	/// This fades the fader from its current alpha down to zero at one unit per second. From fully
	/// opaque, the fade takes about one second.
	/// </summary>
	public IEnumerator fadeIn()
	{
		Color color = scene_fader.GetComponent<Image>().color;
		float alpha = color.a;
		while (alpha > 0f) {
			alpha -= Time.deltaTime;
			scene_fader.GetComponent<Image> ().color = new Color (color.r, color.g, color.b, alpha);
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// This starts from the current alpha, so it is shorter from the half-dark pause, victory or
	/// defeat overlay (0.5) than from clear. Once the fader is opaque, game_state becomes the
	/// target scene name before loading, so the next scene's frames enter the matching Update case.
	/// </summary>
	public IEnumerator fadeOut()
	{
		Color color = scene_fader.GetComponent<Image>().color;
		float alpha = color.a;
		while (alpha <= 1f) {
			alpha += Time.deltaTime;
			scene_fader.GetComponent<Image> ().color = new Color (color.r, color.g, color.b, alpha);
			yield return new WaitForEndOfFrame();
		}
		game_state = fases[fase_atual].ToString();
		Application.LoadLevel (game_state);
	}

	public void pauseGame()
	{
		pause_game.SetActive (true);
		// This darkens the screen to half alpha behind the pause panel. A timeScale of 0 freezes
		// anything driven by scaled time, including the fade coroutines.
		scene_fader.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
		Time.timeScale = 0;
		start.Play ();
	}

	public void unpauseGame()
	{
		pause_game.SetActive (false);
		// This clears the fader completely and restores normal time.
		scene_fader.GetComponent<Image>().color = new Color (0, 0, 0, 0);
		Time.timeScale = 1;
		start.Play ();
	}

	/// <summary>
	/// These are one-line sound hooks that other scripts call through the singleton.
	/// </summary>
	public void tiroJogador()
	{
		tiro_jogador.Play ();
	}
	public void pause()
	{
		start.Play ();
	}
	public void levandoHit()
	{
		levando_hit.Play ();
	}
	public void explosion01()
	{
		exp01.Play ();
	}
	public void explosion02()
	{
		exp02.Play ();
	}
	public void explosion03()
	{
		exp03.Play ();
	}
	public void bossExplosion()
	{
		boss_exp.Play ();
	}
}
