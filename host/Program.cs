// The start: builds the game's three levels from src/'s classes, with blank art, as the engine's
// scenes would, then plays the commands typed on standard input: tap X Y, escape, wait S.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program {

	/// <summary>
	/// Constructing the GameObject registers it in Engine.objects, so anything added here belongs
	/// to whatever level is being built and is cleared with it on the next load.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Makes count objects named by index, each with a Renderer so Print can list it while it is
	/// enabled; Sprites&lt;tk2dSprite&gt;("Player", 3) gives Player0, Player1 and Player2.
	/// </summary>
	static T[] Sprites<T>(string name, int count) where T : Component, new() {
		return Enumerable.Range(0, count).Select(i => {
			var sprite = Add<T>(name + i);
			sprite.gameObject.AddComponent<Renderer>();
			return sprite;
		}).ToArray();
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	static void Main() {
		// Made before any level exists: the first load clears Engine.objects, so this object gets
		// no Awake or updates and stays reachable only through game.AlienT.
		var alien = Add<Alien>("Alien");
		// Index i is the level that Application.LoadLevel(i) builds; each action runs on the next
		// Frame after the old objects are cleared, and Awake follows it.
		Engine.levels = new Action[] {
			() => Add<PreLoad>("PreLoad").pic = new Texture2D { name = "splash" },
			() => {
				Add<Camera>("Camera");
				// In the stub's bottom-left coordinates this spans y 192 to 768, so a tap's Y from
				// the top must be under 576 to hit: tap 500 300 lands at y 468 and hits, while tap
				// 100 700 lands at y 68 and misses.
				Add<Collider>("Collider").area = new Rect(0, Screen.height / 4, Screen.width, Screen.height * 3 / 4);
				var menu = Add<MainMenu>("MainMenu");
				menu.anim = menu.gameObject.AddComponent<Animation>();
				menu.skin = new GUISkin();
				menu.Achivement = new Texture2D { name = "achievements" };
				menu.LeaderBoard = new Texture2D { name = "leaderboard" };
			},
			() => {
				var stage = Add<DrawBackStage>("DrawBackStage");
				stage.Click1 = Clip("click1");
				stage.Click2 = Clip("click2");
				var player = Add<PlayerMain>("PlayerMain");
				player.pic = Sprites<tk2dSprite>("Player", 3);
				player.position = 1;
				var aliens = Add<AlienArray>("AlienArray");
				aliens.AlienSprites = Sprites<tk2dSprite>("Alien", 27);
				aliens.AlienDeadSprites = Sprites<tk2dSprite>("Dead", 3);
				aliens.LivesSprites = Sprites<tk2dSprite>("Miss", 3);
				aliens.VolcanoSprites = Sprites<tk2dSprite>("Volcano", 4);
				Add<PlayManager>("PlayManager");
				var game = Add<GamePlay>("GamePlay");
				game.digits = Sprites<tk2dSpriteAnimator>("Digit", 3);
				game.tickSound = Clip("tick");
				game.lostLifeSound = Clip("lostLife");
				game.gameOverSound = Clip("gameOver");
				game.AlienT = alien.transform;
			},
		};
		// LoadLevel only records the index; this first frame builds level 0 and runs it once
		// before the first print.
		Application.LoadLevel(0);
		Engine.Frame(0.02f);
		Print();
		for (string line; (line = Console.ReadLine()) != null; ) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Invariant culture keeps "0.02" parsing when LANG selects a locale that uses a
			// decimal comma.
			float Number(int i) { return float.Parse(words[i], CultureInfo.InvariantCulture); }
			if (words.Length == 0)
				continue;
			if (words[0] == "tap") {
				// The button is held for exactly one frame, so a tap is one press, seen by one
				// round of Update and OnGUI.
				Input.mouseDown = true;
				// Tap takes Y from the top of the screen and flips it: tap 500 300 becomes (500,
				// 468).
				Input.mousePosition = new Vector3(Number(1), Screen.height - Number(2));
				Engine.Frame(0.02f);
				Input.mouseDown = false;
			}
			else if (words[0] == "escape") {
				Input.key = KeyCode.Escape;
				Engine.Frame(0.02f);
				Input.key = KeyCode.None;
			}
			else if (words[0] == "wait") {
				// Rounds to whole 0.02 s frames: wait 2 runs 100 frames and wait 0.1 runs 5.
				for (int i = (int)Math.Round(Number(1) / 0.02f); i > 0; i--)
					Engine.Frame(0.02f);
			}
			// Every command, unknown ones too, prints exactly one level line, which the tests
			// count and index.
			Print();
		}
	}

	/// <summary>The level, the objects whose Renderer is enabled (a digit with its frame) and what GUI drew.</summary>
	static void Print() {
		// Only objects still in the level count, in creation order; a digit shows as Digit0:1 when
		// its animator frame is 1.
		var shown = Engine.objects.Where(o => o.GetComponent<Renderer>()?.enabled == true)
			.Select(o => o.name + (o.GetComponent<tk2dSpriteAnimator>() is tk2dSpriteAnimator digit ? ":" + digit.frame : ""));
		Console.WriteLine("level " + Application.loadedLevel + ": " + string.Join(" ", shown) + " | " + string.Join(", ", GUI.drawn));
	}
}
