/*
 * Checks how the example starts: the loader's two-second hold and frame rate, picking a character
 * on the title screen, closing the promo, the URL button, and the built program driven over stdin.
 * Example runs the built program as a separate process with HOME and XDG_CONFIG_HOME pointed at a
 * fresh folder, so its stored data stays apart from the in-process Play runs.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests {

	[Fact]
	public void LoaderShowsTwoSecondsThenTheTitleScreenAtSixtyFrames () {
		using (var play = new Play()) {
			play.Do("wait 1.9");
			Assert.Equal("Loader", Application.loadedLevelName);
			Assert.Equal(60, Application.targetFrameRate);
			play.Do("wait 0.2");
			Assert.Equal("TitleScene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void APickStartsTheGameWithThatCharacterAndASecondPickIsIgnored () {
		using (var play = new Play()) {
			// A second click 0.5 seconds after the first is ignored; the scene changes between 1.4
			// and 1.6 seconds after the pick, and only the first character is spawned as the one
			// Player.
			play.Do("wait 2.1", "click Lim", "wait 0.5", "click Mat");
			Assert.Contains("Mat does not respond", play.Output);
			play.Do("wait 0.9");
			Assert.Equal("TitleScene", Application.loadedLevelName);
			play.Do("wait 0.2");
			Assert.Equal("GameScene", Application.loadedLevelName);
			Assert.Equal(PlayableCharacter.lim, CharacterSelector.selectedCharacter);
			Assert.Equal("Lim", GameObject.FindGameObjectWithTag("Player").name);
			Assert.Single(GameObject.FindGameObjectsWithTag("Player"));
		}
	}

	[Fact]
	public void NoPickWhileCharactersAreNotSelectable () {
		using (var play = new Play()) {
			play.Do("wait 2.1");
			// With selection turned off, a click starts no transition, and the title stays up for
			// two seconds.
			CharacterSelectorManager.characterSelectable = false;
			play.Do("click Anwar", "wait 2");
			Assert.Equal("TitleScene", Application.loadedLevelName);
			Assert.False(Play.Find("TransitionOut"));
		}
	}

	[Fact]
	public void ClosingThePromoLetsACharacterBePickedAgain () {
		using (var play = new Play()) {
			play.Do("wait 2.1");
			CharacterSelectorManager.characterSelectable = false;
			// Closing the promo brings back the exit button, removes the dims and rewinds both
			// news tweens to 0, after which a click picks a character again.
			play.Do("click PromoButton ClosePromo", "wait 1.1");
			Assert.True(Play.Find("ExitButton"));
			Assert.False(Play.Find("Dims"));
			var news = Play.Find("News");
			Assert.Equal(0, news.GetComponent<TweenPosition>().tweenFactor);
			Assert.Equal(0, news.GetComponent<TweenScale>().tweenFactor);
			play.Do("click Anwar", "wait 1.6");
			Assert.Equal("GameScene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void TheUrlButtonOpensItsAddress () {
		using (var play = new Play()) {
			play.Do("wait 2.1", "click OpenUrlButton OpenUrl");
			Assert.Contains("[application] open https://example.com/news", play.Output);
		}
	}

	[Fact]
	public void TheBuiltExampleReachesRoundOneFromStdin () {
		string output = Example("wait 2.1\nshow\nclick Jib\nwait 1.6\nshow\n");
		Assert.Contains("scene TitleScene", output);
		Assert.Contains("label CounterLabel: 0 Kangkungs Slashed!", output);
	}

	/// <summary>
	/// Runs the built example as a user would, with its stored data in a folder of its own.
	/// </summary>
	public static string Example (string input, string options = "") {
		// Each run gets a fresh temporary folder, which is removed before the exit code is
		// checked, so a failing run still cleans it up.
		string home = Directory.CreateTempSubdirectory().FullName;
		var start = new ProcessStartInfo("dotnet", "Example.dll " + options) {
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			WorkingDirectory = Path.GetDirectoryName(typeof(Commands).Assembly.Location),
		};
		start.Environment["HOME"] = home;
		start.Environment["XDG_CONFIG_HOME"] = home;
		using (Process example = Process.Start(start)) {
			// All input is written and stdin is closed before reading, so the program sees end of
			// input after the last command; reading stdout to the end before WaitForExit keeps a
			// full pipe from stalling it.
			example.StandardInput.Write(input);
			example.StandardInput.Close();
			string output = example.StandardOutput.ReadToEnd();
			example.WaitForExit();
			Directory.Delete(home, true);
			Assert.Equal(0, example.ExitCode);
			return output;
		}
	}
}
