/*
 * Drives whole rounds of the game through the Play harness, using scripted commands such as waits,
 * key presses, swipes and clicks that name an object and a method. The tests then check the game
 * phase, counts of objects by name, the KangkungCounter statics, stored PlayerPrefs and the
 * printed output. Each test builds its own Play inside a using block, and several seed
 * UnityEngine.Random with 1 first so that the draws behind spawning repeat from run to run.
 */
using UnityEngine;
using Xunit;

public class EndTests {

	[Fact]
	public void RoundThreeSavesEveryKangkungInStockThenTheHeroFallsAndTheGameEnds () {
		using (var play = new Play()) {
			UnityEngine.Random.seed = 1;
			play.Pick().Do("wait 30");
			Assert.Equal(GamePhase.three, GameManager.gamePhase);
			Assert.True(Play.Find("Ninja"));
			Assert.Equal(100, Play.Hero.y);
			play.Do("wait 2.1");
			Assert.Equal(10, Play.Count("AirborneKangkung(Clone)"));
			Assert.True(Play.Find("JetPackInstructions(Clone)"));
			// The stock is read before the first tap; every save must come off it one for one,
			// while the number in the air stays at 10.
			int stock = KangkungCounter.kangkungWheelbarrowed;
			play.TapNearestKangkung().Do("wait 0.2");
			int saved = KangkungCounter.kangkungSaved;
			Assert.True(saved > 0);
			Assert.Equal(stock - saved, KangkungCounter.kangkungWheelbarrowed);
			Assert.Equal(10, Play.Count("AirborneKangkung(Clone)"));
			Assert.Equal(saved, Play.Count("Save(Clone)"));
			while (GameManager.gamePhase == GamePhase.three) play.TapNearestKangkung().Do("wait 0.2");
			Assert.Equal(GamePhase.threeEnd, GameManager.gamePhase);
			Assert.Equal(stock, KangkungCounter.kangkungSaved);
			Assert.Equal(0, Play.Count("AirborneKangkung(Clone)"));
			Assert.False(Play.Find("PauseButton"));
			Assert.False(Play.Find("Truck"));
			play.Do("wait 5");
			Assert.Equal(GamePhase.endGame, GameManager.gamePhase);
			Assert.True(Play.Find("EndGame"));
			Assert.Equal(1, Play.Count("Explosion(Clone)"));
			Assert.Empty(Engine.exceptions);
		}
	}

	[Fact]
	public void TheFirstMoveReleasesTheHingeAndHidesTheInstructionsAndAWallBounces () {
		using (var play = new Play()) {
			UnityEngine.Random.seed = 1;
			// 32.1 s lands after the 30 s plus 2.1 s that the first test needs to reach round
			// three with the instructions on screen, so the RightArrow press is the first move.
			play.Pick().Do("wait 32.1", "key RightArrow");
			var body = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
			Assert.Equal(1, body.gravityScale);
			Assert.Null(Play.Find("Hinge").transform.parent);
			Assert.False(Play.Find("JetPackInstructions(Clone)"));
			play.Do("wait 0.6");
			// After moving right, the hero is left of x = 12 and moving left within 0.6 s, which
			// the test name calls a wall bounce.
			Assert.True(Play.Hero.x < 12);
			Assert.True(body.velocity.x < 0);
			play.Do("wait 0.3", "swipe 0 200");
			Assert.True(body.velocity.y > 0);
			Assert.Empty(Engine.exceptions);
		}
	}

	[Fact]
	public void ASectionIsTheStockOverTenRoundedUpBetweenTenAndThirtyAndNoMoreThanTheStock () {
		// Worked through the rule in the test name: 5 gives ceil(0.5) = 1, raised to 10, then
		// capped at the stock, so 5; 50 gives 5, raised to 10; 150 gives 15; 400 gives 40, capped
		// at 30.
		int[] stocks = { 5, 50, 150, 400 };
		int[] sections = { 5, 10, 15, 30 };
		for (int i = 0; i < stocks.Length; i++) {
			using (var play = new Play()) {
				play.Pick().Do("key DownArrow");
				while (GameManager.gamePhase != GamePhase.twoEnd) play.Do("wait 0.1");
				// The stock is overwritten once round two has ended, and the 2.6 s wait then
				// covers the first section of round three.
				KangkungCounter.kangkungWheelbarrowed = stocks[i];
				play.Do("wait 2.6");
				Assert.Equal(sections[i], Play.Count("AirborneKangkung(Clone)"));
			}
		}
	}

	[Fact]
	public void TheEndScreenCountsUpStoresAndReportsTheHighScoreAndShowsTheButtons () {
		using (var play = new Play()) {
			play.PlayToTheEnd().Do("wait 1.1");
			Assert.False(Play.Find("CounterFrame"));
			int saved = KangkungCounter.kangkungSaved;
			play.Do("wait 3");
			Assert.Equal(saved.ToString(), Play.Find("NewHighscore").GetComponent<UILabel>().text);
			Assert.Equal(saved, PlayerPrefs.GetInt("Highscore"));
			Assert.Equal(saved, PlayerPrefs.GetInt("TotalKangkungs"));
			Assert.Equal(1, Play.Count("Victory(Clone)"));
			Assert.Contains("[game center] score " + saved + " reported", play.Output);
			play.Do("wait 2");
			Assert.True(Play.Find("RestartButton"));
			Assert.True(Play.Find("CharacterSelectionButton"));
			Assert.True(Play.Find("ShareButton"));
		}
	}

	[Fact]
	public void TheCountUpEndsAtTheSavedNumberAndTheTotalGrowsByExactlyThat () {
		using (var play = new Play()) {
			play.PlayToTheEnd();
			// Both values are overwritten after the round ends, before the count-up, so the total
			// must come to 7 + 50 = 57.
			KangkungCounter.kangkungSaved = 50;
			PlayerPrefs.SetInt("TotalKangkungs", 7);
			play.Do("wait 6");
			Assert.Equal("50", Play.Find("NewHighscore").GetComponent<UILabel>().text);
			Assert.Equal(57, PlayerPrefs.GetInt("TotalKangkungs"));
		}
	}

	[Fact]
	public void AScoreNotAboveTheStoredHighScoreIsNeitherStoredNorReported () {
		using (var play = new Play()) {
			// The high score is stored before the round starts, so the round's score must not
			// replace it or be reported.
			PlayerPrefs.SetInt("Highscore", 1000);
			play.PlayToTheEnd().Do("wait 6");
			Assert.Equal(1000, PlayerPrefs.GetInt("Highscore"));
			Assert.True(Play.Find("PlayerScoreThisRound"));
			Assert.False(Play.Find("NewHighscore"));
			Assert.DoesNotContain("[game center] score", play.Output);
		}
	}

	[Fact]
	public void RestartAndCharacterSelectionEachActOnceOnADoubleTap () {
		using (var play = new Play()) {
			play.PlayToTheEnd().Do("wait 6", "click RestartButton RestartGame", "click RestartButton RestartGame", "wait 1.6");
			// The split length minus one is how often the text appears in the output, so the
			// second click must not add another load.
			Assert.Equal(2, play.Output.Split("scene GameScene loaded").Length - 1);
			Assert.Equal(GamePhase.one, GameManager.gamePhase);
			// A restart must zero both counters.
			Assert.Equal(0, KangkungCounter.kangkungSaved + KangkungCounter.kangkungWheelbarrowedInTotal);
			// 40 s reaches round three, and the loop taps until it ends, so the second click pair
			// runs on the end screen.
			play.Do("wait 40");
			while (GameManager.gamePhase == GamePhase.three) play.TapNearestKangkung().Do("wait 0.2");
			play.Do("wait 11", "click CharacterSelectionButton LoadTitleScreen", "click CharacterSelectionButton LoadTitleScreen", "wait 1.6");
			Assert.Equal("TitleScene", Application.loadedLevelName);
			Assert.Equal(2, play.Output.Split("scene TitleScene loaded").Length - 1);
		}
	}

	[Fact]
	public void PauseStopsTimeAndTheSecondPressRestartsItWhenTheFadeEnds () {
		using (var play = new Play()) {
			play.Pick().Do("click PauseButton PauseOrResumeGame", "wait 1");
			Assert.Equal(0, Time.timeScale);
			Assert.True(Play.Find("PauseMenuButtons"));
			// The menu hides within 0.2 s, but time stays stopped until a further 0.15 s has
			// passed.
			play.Do("click PauseButton PauseOrResumeGame", "wait 0.2");
			Assert.False(Play.Find("PauseMenuButtons"));
			Assert.Equal(0, Time.timeScale);
			play.Do("wait 0.15");
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void APausePressAtAnotherTimeScaleDoesNothingButTheSound () {
		using (var play = new Play()) {
			play.Pick();
			// Set directly, a scale that is neither 0 nor 1 must survive the press unchanged and
			// leave the menu hidden.
			Time.timeScale = 0.5f;
			play.Do("click PauseButton PauseOrResumeGame", "wait 1");
			Assert.Equal(0.5f, Time.timeScale);
			Assert.False(Play.Find("PauseMenuButtons"));
		}
	}

	[Fact]
	public void DebugKeysEraseTheStoredDataAndSkipToRoundThree () {
		using (var play = new Play()) {
			play.Pick();
			PlayerPrefs.SetInt("Highscore", 5);
			// H erases the stored values, and J then jumps to round three with a stock of 1000.
			play.Do("key H");
			Assert.Equal(0, PlayerPrefs.GetInt("Highscore"));
			play.Do("key J");
			Assert.Equal(GamePhase.three, GameManager.gamePhase);
			Assert.Equal(1000, KangkungCounter.kangkungWheelbarrowed);
		}
	}
}
