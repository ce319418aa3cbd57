/*
 * Checks the game's links to outside services through Play's fake leaderboard, dialog, sharing and
 * ad hooks: the leaderboard button when signed in or out, whether a final high score is reported,
 * sharing the saved count with or without a login, when the banner shows, and that the ad listener
 * survives scene loads. In Play, the signedOut flag also makes the fake login refuse, so one flag
 * covers both the leaderboard and the share cases.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ServiceTests {

	/// <summary>
	/// The leaderboard id the game reports to; the tests seed and read the fake board under it.
	/// </summary>
	const string board = "com.teratoinc.kangkung.101";

	[Fact]
	public void TheLeaderboardsButtonShowsTheBoardWhenSignedIn () {
		using (var play = new Play()) {
			play.Do("wait 2.1", "click LeaderboardsButton ShowLeaderboards");
			Assert.Contains("Game Center Authorized : True", play.Output);
			Assert.Contains("[game center] board " + board, play.Output);
			Assert.Null(IOSDialog.open);
		}
	}

	[Fact]
	public void SignedOutTheLeaderboardsButtonOpensTheSignInDialogWhoseAnswerIsLoggedOnce () {
		using (var play = new Play(signedOut: true)) {
			play.Do("wait 2.1", "click LeaderboardsButton ShowLeaderboards");
			Assert.DoesNotContain("[game center] board", play.Output);
			IOSDialog dialog = IOSDialog.open;
			Assert.NotNull(dialog);
			// Answering the open dialog logs the choice once, and a later answer through the same
			// dialog logs nothing more.
			play.Do("answer yes");
			Assert.Contains("Yes button pressed", play.Output);
			dialog.Answer(false);
			Assert.DoesNotContain("No button pressed", play.Output);
		}
	}

	[Fact]
	public void AHighScoreNotAboveTheBoardsScoreIsNotReported () {
		using (var play = new Play()) {
			// The seeded 500 lies above the saved count of this fixed game, so the high score is
			// stored locally but not sent, and the board keeps 500.
			GameCenterManager.boards[board] = 500;
			play.PlayToTheEnd().Do("wait 6");
			Assert.Equal(KangkungCounter.kangkungSaved, PlayerPrefs.GetInt("Highscore"));
			Assert.DoesNotContain("[game center] score", play.Output);
			Assert.Equal(500, GameCenterManager.boards[board]);
		}
	}

	[Fact]
	public void ShareLoggedInPostsTheSavedCount () {
		using (var play = new Play()) {
			FB.IsLoggedIn = true;
			// Six seconds after the game ends, the share button is clicked; since the player is
			// already logged in, no login is attempted.
			play.PlayToTheEnd().Do("wait 6", "click ShareButton ShareToFacebook");
			Assert.StartsWith("I just KRUSHED " + KangkungCounter.kangkungSaved + " Kangkungs!", FB.lastPost);
			Assert.DoesNotContain("[facebook] login", play.Output);
		}
	}

	[Fact]
	public void ShareLoggedOutLogsInFirstAndARefusedLoginPostsNothing () {
		// When the login goes through, the share logs in and then posts; when it is refused,
		// lastPost stays null.
		foreach (bool refused in new[] { false, true }) {
			using (var play = new Play(signedOut: refused)) {
				play.PlayToTheEnd().Do("wait 6", "click ShareButton ShareToFacebook");
				Assert.Contains("[facebook] login", play.Output);
				Assert.Equal(refused, FB.lastPost == null);
			}
		}
	}

	[Fact]
	public void TheBannerShowsOnTheTitleAndAtGameEndAndHidesOnRestartAndCharacterSelection () {
		// The built example runs over stdin, so the ad and scene lines come out in their real
		// order: the title and each game end show the banner, and restart and character selection
		// hide it before the next scene loads.
		string output = StartTests.Example(
			"wait 2.1\nclick Jib\nwait 1.6\nkey DownArrow\nwait 14\nswipe 0 200\nwait 16\nclick RestartButton RestartGame\nwait 1.6\n" +
			"key DownArrow\nwait 14\nswipe 0 200\nwait 16\nclick CharacterSelectionButton LoadTitleScreen\nwait 1.6\n");
		IEnumerable<string> steps = output.Split('\n').Where(line => line.StartsWith("[ad]") || line.StartsWith("[engine]"));
		Assert.Equal(new[] {
			"[engine] scene Loader loaded", "[engine] scene TitleScene loaded", "[ad] banner 0 shown",
			"[engine] scene GameScene loaded", "[ad] banner 0 shown", "[ad] banner 0 hidden",
			"[engine] scene GameScene loaded", "[ad] banner 0 shown", "[ad] banner 0 hidden",
			"[engine] scene TitleScene loaded", "[ad] banner 0 shown" }, steps);
	}

	[Fact]
	public void TheAdListenerStaysSingleThroughSceneLoads () {
		using (var play = new Play()) {
			play.Do("wait 2.1");
			// Single throws unless exactly one listener exists, so a copy made by any later scene
			// load would fail the test.
			FlurryAdListener first = Object.FindObjectsOfType<FlurryAdListener>().Single();
			play.PlayToTheEnd().Do("wait 6", "click CharacterSelectionButton LoadTitleScreen", "wait 1.6");
			Assert.Equal("TitleScene", Application.loadedLevelName);
			// Same requires the very object found on the title screen, carried through the scene
			// loads rather than made again.
			Assert.Same(first, Object.FindObjectsOfType<FlurryAdListener>().Single());
		}
	}
}
