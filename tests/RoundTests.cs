/*
 * Drives whole rounds through Play's scripted commands and checks each of the three rounds and the
 * hand-offs between them: lane changes and the end of round one, the dropper of round two and its
 * rate, the lane tier drawn for a game time, and the speed steps. Each test builds its own Play in
 * a using block, so Dispose resets the engine and deletes the stored data before the next test. A
 * fixed Random seed makes the draws repeatable, and every timing starts after Pick has already
 * waited 3.7 seconds.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class RoundTests {

	[Fact]
	public void RoundOneChangesLanesHarvestsAndEndsOnAHazard () {
		using (var play = new Play()) {
			// One UpArrow takes the hero from the middle lane to y 3, and two downward swipes then
			// take it to y -3, so lanes lie three units apart and each -200 swipe moves one lane
			// down.
			play.Pick().Do("key UpArrow", "wait 0.4");
			Assert.Equal(3, Play.Hero.y);
			play.Do("swipe 0 -200", "wait 0.4", "swipe 0 -200", "wait 0.4");
			Assert.Equal(-3, Play.Hero.y);
			// After moving back to the middle, round one is still running 2.2 seconds later and
			// has ended 0.6 seconds after that, with two kangkungs harvested, a Rolling trigger
			// and a single smoke clone.
			play.Do("key DownArrow", "wait 2.2");
			Assert.Equal(GamePhase.one, GameManager.gamePhase);
			play.Do("wait 0.6");
			Assert.Equal(GamePhase.oneEnd, GameManager.gamePhase);
			Assert.Equal(2, KangkungCounter.kangkungHarvested);
			Assert.Equal("Rolling", Play.Find("Running").GetComponent<Animator>().lastTrigger);
			Assert.Equal(1, Play.Count("Smoke(Clone)"));
			// One more second ends the oneEnd pause, and round two replaces the running hero with
			// the wheelbarrow.
			play.Do("wait 1");
			Assert.Equal(GamePhase.two, GameManager.gamePhase);
			Assert.True(Play.Find("Wheelbarrow"));
			Assert.False(Play.Find("Running"));
		}
	}

	[Fact]
	public void RoundTwoCatchesAndLosesDropsThenLaunchesTheTrucks () {
		using (var play = new Play()) {
			// Seed 1 fixes the draws, so round one yields exactly 30 harvested kangkungs.
			UnityEngine.Random.seed = 1;
			play.Pick().Do("wait 14.5");
			Assert.Equal(30, KangkungCounter.kangkungHarvested);
			play.Do("wait 1");
			Assert.Equal(GamePhase.two, GameManager.gamePhase);
			Assert.Contains("Kangkungs to spawn per second: 2", play.Output);
			play.Do("wait 14.5");
			Assert.Equal(GamePhase.three, GameManager.gamePhase);
			// dropped is how much of the 30 left the harvest during round two, and lost is what
			// was neither counted in the total nor caught; caught and lost must both be positive
			// and together no more than dropped.
			int dropped = 30 - KangkungCounter.kangkungHarvested;
			int lost = 30 - KangkungCounter.kangkungHarvestedInTotal - KangkungCounter.kangkungWheelbarrowed;
			Assert.True(KangkungCounter.kangkungWheelbarrowed > 0);
			Assert.True(lost > 0);
			Assert.True(KangkungCounter.kangkungWheelbarrowed + lost <= dropped);
			Assert.Equal(1, GameObject.Find("Truck").GetComponent<Rigidbody2D>().gravityScale);
			Assert.Empty(Engine.exceptions);
		}
	}

	[Fact]
	public void LanePoolDrawsTheTierOfGameTime () {
		using (var play = new Play()) {
			play.Pick();
			var pool = Play.Find("LanePool").GetComponent<LanePool>();
			// GetRandomLand is private, so it is reached by reflection and called directly with
			// gameTime set by hand.
			MethodInfo draw = typeof(LanePool).GetMethod("GetRandomLand", BindingFlags.Instance | BindingFlags.NonPublic);
			// Each pair of seconds straddles one tier boundary: 3 still draws SuperEasySet and 4
			// draws EasySet, and the pairs 11/12, 21/22 and 39/40 mark the later steps.
			int[] times = { 3, 4, 11, 12, 21, 22, 39, 40 };
			string[] sets = { "SuperEasySet", "EasySet", "EasySet", "MediumSet", "MediumSet", "HardSet", "HardSet", "SuperHardSet" };
			for (int i = 0; i < times.Length; i++) {
				GameManager.gameTime = times[i];
				Assert.Equal(sets[i], ((Transform)draw.Invoke(pool, null)).name);
			}
		}
	}

	[Fact]
	public void TheDropperRateIsTheHarvestOverTwentyRoundedUpAndAtMostTwentyWithAHazardEverySecondTick () {
		// 41 harvested gives 41 / 20 = 2.05, rounded up to 3 a second, and 500 gives 25, capped at
		// 20.
		foreach (int harvested in new[] { 41, 500 }) {
			using (var play = new Play()) {
				play.Pick().Do("key DownArrow", "wait 4.6");
				Assert.Equal(GamePhase.oneEnd, GameManager.gamePhase);
				// The harvest is overwritten during oneEnd, before the dropper reads it 1.05
				// seconds later.
				KangkungCounter.kangkungHarvested = harvested;
				play.Do("wait 1.05");
				int rate = harvested == 41 ? 3 : 20;
				Assert.Contains("Kangkungs to spawn per second: " + rate, play.Output);
				// The first dropping tick yields rate kangkungs and no hazard, and the second tick
				// adds one hazard.
				play.Do("wait 1");
				Assert.Equal(rate, Play.Count("DroppingKangkung(Clone)"));
				Assert.Equal(0, Play.Count("DroppingHazard(Clone)"));
				play.Do("wait 1");
				Assert.Equal(1, Play.Count("DroppingHazard(Clone)"));
			}
		}
	}

	[Fact]
	public void TheDropEndsOnceThePoolIsSpentEvenAnEmptyOneAndNeverOverdrawsIt () {
		// Both an empty pool and a partial one must end the drop: the loop steps in tenths until
		// speed reaches 40 or round three begins, with 400 steps as a cap.
		foreach (int harvested in new[] { 0, 41 }) {
			using (var play = new Play()) {
				UnityEngine.Random.seed = 1;
				play.Pick().Do("key DownArrow", "wait 4.6");
				KangkungCounter.kangkungHarvested = harvested;
				for (int steps = 0; GameManager.gameSpeed != 40 && GameManager.gamePhase != GamePhase.three && steps < 400; steps++) play.Do("wait 0.1");
				play.Do("wait 0.1");
				Assert.Equal(40, GameManager.gameSpeed);
				// The harvest ends at exactly 0, never below it, whatever it started at.
				Assert.Equal(0, KangkungCounter.kangkungHarvested);
			}
		}
	}

	[Fact]
	public void TheSpeedStepsUpOnTheSecondsGameManagerNames () {
		using (var play = new Play()) {
			// 1.9 seconds into round one gameTime reads 2 and speed is -10; speed is -14 two
			// seconds on, still -14 five seconds after that, and -16 one second later.
			play.Pick().Do("wait 1.9");
			Assert.Equal(2, GameManager.gameTime);
			Assert.Equal(-10, GameManager.gameSpeed);
			play.Do("wait 2");
			Assert.Equal(-14, GameManager.gameSpeed);
			play.Do("wait 5");
			Assert.Equal(-14, GameManager.gameSpeed);
			play.Do("wait 1");
			Assert.Equal(-16, GameManager.gameSpeed);
		}
	}
}
