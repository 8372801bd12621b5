using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as example/ does and plays it on typed lines.</summary>
public class GameTests {
	static GameManager Manager { get { return GameManager.instance; } }

	static void Play(params string[] lines) {
		foreach (string line in lines) Assert.True(Scenes.Play(line), line);
	}

	static bool Shows(string name) { return GameObject.Find(name); }

	[Fact]
	public void TitleMenuBlinksAndMovesBetweenItsOptions() {
		Scenes.Start("Menu");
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
		Play("Return", "DownArrow", "Return");
		Assert.True(Engine.quit);
	}
}
