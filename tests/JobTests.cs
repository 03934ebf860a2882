/*
 * Runs the built host end to end: Run starts it, pipes in a whole command script, closes its input
 * and returns the printed lines, and each Fact asserts on them. The "level N: ... | ..." lines
 * that Program.Print writes after the first frame and after each command serve as screens. Screen
 * 0 is the start and screen k follows the k-th command. Sound, ad and Play Games lines fall
 * between the screens in the order they were printed.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Each test plays one job of shared/jobs.md on a new host process, as a user does, and reads what
// it printed. Screen points: menu start 500 300; game left 100 450, right 900 450, Game A 890 130,
// Game B 890 200, Time 890 275. The game is at level 2 two seconds after the tap on the menu.
public class JobTests {

	/// <summary>
	/// Three commands, so a test's own commands produce screens from 4 on.
	/// </summary>
	const string ToGame = "wait 0.02\ntap 500 300\nwait 2\n";

	static string[] Run(string commands, string language = "en_US.UTF-8") {
		var start = new ProcessStartInfo("dotnet", "Host.dll") { RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = AppContext.BaseDirectory };
		// The host takes its menu language from the culture that LANG selects; the language test
		// passes ru_RU.UTF-8.
		start.Environment["LANG"] = language;
		using var host = Process.Start(start);
		host.StandardInput.Write(commands);
		// Closing stdin ends the host's ReadLine loop so it exits; otherwise ReadToEnd would wait
		// forever.
		host.StandardInput.Close();
		var output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		// RemoveEmptyEntries drops the empty piece after the final newline.
		return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void StartShowsTheSplashThenTheMenu() {
		var screens = Run("wait 0.02").Where(l => l.StartsWith("level")).ToArray();
		// The two spaces mean no Renderer is enabled yet; splash comes from GUI.
		Assert.Equal("level 0:  | splash", screens[0]);
		Assert.StartsWith("level 1:", screens[1]);
	}

	[Fact]
	public void MenuTitleFollowsTheSystemLanguage() {
		// The title is the GUI text drawn before achievements: Latin letters under English,
		// Cyrillic under Russian.
		Assert.Matches(@"^level 1:  \| [A-Za-z ]+, achievements", Run("wait 0.02").Last());
		Assert.Matches(@"^level 1:  \| [\p{IsCyrillic} ]+, achievements", Run("wait 0.02", "ru_RU.UTF-8").Last());
	}

	[Fact]
	public void SignInIsRefusedOnceForTwoVisits() {
		var lines = Run(ToGame + "tap 890 275\nwait 0.1");
		// The menu is shown at the start and again after Time, yet only one refusal is printed.
		Assert.Single(lines, "Play Games: sign-in refused");
		Assert.StartsWith("level 1:", lines.Last());
	}

	[Fact]
	public void TapOnTheMenuShowsAnAdThenTheGame() {
		var lines = Run("wait 0.02\ntap 500 300\ntap 500 300\nwait 1\nwait 1");
		Assert.Equal(new[] { "ad shown", "level 1:  | ", "level 1:  | ", "level 1:  | " }, lines[3..7]);
		Assert.StartsWith("level 2:", lines.Last());
		lines = Run("wait 0.02\ntap 100 700\nwait 2");
		// A tap at Y 700 misses the menu's Collider, which reaches only Y 576 from the top, so no
		// ad runs and the menu stays.
		Assert.DoesNotContain("ad shown", lines);
		Assert.StartsWith("level 1:", lines.Last());
	}

	[Fact]
	public void MenuButtonsShowAchievementsAndLeaderboards() {
		var lines = Run("wait 0.02\ntap 400 650\ntap 600 650");
		Assert.Contains("Play Games: achievements", lines);
		Assert.Contains("Play Games: leaderboards", lines);
	}

	[Fact]
	public void EscapeOnTheMenuQuits() {
		// Escape quits through Environment.Exit, so only the start line and the first command's
		// level line are printed.
		Assert.Equal(2, Run("wait 0.02\nescape\nwait 0.02").Count(l => l.StartsWith("level")));
	}

	[Fact]
	public void LeftAndRightMoveThePlayerAndStopAtTheEnds() {
		var lines = Run(ToGame + "tap 100 450\ntap 100 450\ntap 900 450\ntap 900 450\ntap 900 450");
		// Players(5) is the screen after the second left tap: position 1 goes to 0 and then stays
		// there; three right taps take it to 2.
		string Players(int screen) { return string.Join(" ", Regex.Matches(lines.Where(l => l.StartsWith("level")).ElementAt(screen), @"Player\d")); }
		Assert.Equal("Player0", Players(5));
		Assert.Equal("Player2", Players(8));
		// Each of the five taps clicks, including those at an end.
		Assert.Equal(5, lines.Count(l => l == "sound click1"));
	}

	[Fact]
	public void CatchesScoreAndTheNextAlienWalksFaster() {
		var lines = Run(ToGame + "tap 100 450\nwait 6\ntap 900 450\nwait 4\ntap 900 450\nwait 8.5\ntap 100 450\ntap 100 450\nwait 6");
		var screens = lines.Select((l, i) => (l, i)).Where(s => s.l.StartsWith("level")).ToArray();
		// Counts the tick sounds printed while the screen's command ran; screens 5 and 12 both
		// follow a wait 6, so the later alien ticks more in the same time.
		int Ticks(int screen) { return lines[screens[screen - 1].i..screens[screen].i].Count(l => l == "sound tick"); }
		Assert.Contains("Digit0:1", screens[5].l);
		// Counts the achievement increments printed before screen 5, the one after the first
		// catch.
		Assert.Equal(5, lines[..screens[5].i].Count(l => l.StartsWith("Play Games: achievement CgkIvYzp474EEAI")));
		Assert.Contains("Digit0:3", screens[9].l);
		Assert.True(Ticks(12) > Ticks(5));
	}

	[Fact]
	public void AMissRestartsTheLevelWithTheScoreKept() {
		var lines = Run(ToGame + "tap 100 450\nwait 10\nwait 4");
		// The first screen that shows the dead sprite.
		Assert.Matches(@"^level 2: Player0 Dead1 Miss2 Volcano\d Digit0:1 ", lines.First(l => l.Contains("Dead")));
		Assert.Contains("sound lostLife", lines);
		Assert.Contains("Restarting", lines);
		Assert.Matches(@"^level 2: Player1 Alien\d+ Miss2 .*Digit0:1", lines.Last());
	}

	[Fact]
	public void GameOverSendsTheScoreAndANewGameStartsAfresh() {
		var lines = Run(ToGame + "wait 40\ntap 890 130\nwait 0.1");
		Assert.Contains("sound gameOver", lines);
		Assert.Contains("Play Games: score 0 to CgkIvYzp474EEAIQAQ", lines);
		Assert.Equal(3, lines.Count(l => l == "Restarting"));
		Assert.DoesNotContain("Miss", lines.Last());
		Assert.Contains("Digit0:0", lines.Last());
		// A separate Game B run must also report its score.
		Assert.Contains(Run(ToGame + "tap 890 200\nwait 40"), l => Regex.IsMatch(l, "^Play Games: score 0 to .*Ag$"));
	}

	[Fact]
	public void GameBStartsAfreshAndBringsASecondAlien() {
		var lines = Run(ToGame + "tap 100 450\nwait 10\nwait 4\ntap 890 200\nwait 0.1\ntap 100 450\nwait 9");
		Assert.Matches(@"^level 2: Player1 (Volcano\d )?Digit0:0 ", lines.Last(l => l.StartsWith("level 2: Player1")));
		Assert.Equal(2, Regex.Matches(lines.Last(), @"Alien\d+").Count);
	}

	[Fact]
	public void TimeAndEscapeInTheGameGoBackToTheMenu() {
		Assert.StartsWith("level 1:", Run(ToGame + "tap 890 275\nwait 0.1").Last());
		Assert.StartsWith("level 1:", Run(ToGame + "escape\nwait 0.1").Last());
	}

	[Fact]
	public void TheVolcanoCyclesOneFrameAStep() {
		var lines = Run(ToGame + "tap 100 450\n" + string.Concat(Enumerable.Repeat("wait 0.3\n", 20)));
		// Single fails unless each game screen shows exactly one volcano frame.
		var frames = lines.Where(l => l.StartsWith("level 2")).Select(l => Regex.Matches(l, @"Volcano(\d)").Single().Groups[1].Value[0] - '0').ToArray();
		var changes = frames.Zip(frames.Skip(1)).Where(f => f.First != f.Second).ToArray();
		Assert.True(changes.Length >= 8);
		// Each change steps one frame forward, wrapping from 3 to 0.
		Assert.All(changes, f => Assert.Equal((f.First + 1) % 4, f.Second));
	}
}
