/*
 * Exercises the achievement goals through whole runs. Each test seeds PlayerPrefs with the counts
 * of earlier runs and drives input with Run scripts of clicks, held keys and frame waits. It then
 * checks the current batch in achievmentChecking, the "[GUI]" lines written to output and the
 * prefs saved back.
 */
using UnityEngine;
using Xunit;

public class AchievementTests : Play
{
	[Fact]
	public void AOneRunGoalCompletesAtItsCountShowsItsMessageAndTheDeathScreenSavesIt()
	{
		// Holding right keeps the runner going while two jumps land, so the three-jump goal still
		// has one to go until the third space press.
		Run("click play; hold right; wait 20; key space; wait 60; key space; wait 60");
		Assert.False(achievmentChecking.currentAchievments[0].done);
		Assert.Equal(1, achievmentChecking.currentAchievments[0].howmuchToGo);
		Run("key space; wait 5");
		Assert.True(achievmentChecking.currentAchievments[0].done);
		Assert.Equal(1, achievmentChecking.achievmentDoneCount);
		// A finished goal's message is printed once, after "[GUI] " and a tab.
		Assert.Contains("[GUI] \tJump 3 times in one run", output.ToString());
		Run("release right");
		// Releasing right lets Grim catch the runner, and the death screen's save happens only
		// after it is shown.
		WaitUntil(() => Shown("DeathScreen(Clone)"), 7200);
		Run("wait 2");
		// The done flags of the batch's three slots are joined with underscores in slot order.
		Assert.Equal("True_False_False", PlayerPrefs.GetString("achievmentDone"));
		Assert.Equal(1, PlayerPrefs.GetInt("achievmentDoneCount"));
		Assert.Equal(3, PlayerPrefs.GetInt("jumpCount"));
	}

	[Fact]
	public void ThreeGoalsMetMoveToTheNextBatchAndCreditTheReward()
	{
		// The jump goal is done, and the coins of earlier runs meet the total goal.
		PlayerPrefs.SetString("achievmentDone", "True_False_False");
		PlayerPrefs.SetInt("achievmentDoneCount", 1);
		// Twenty coins from earlier runs already meet the "Collect 20 coins in total" goal as soon
		// as the run loads its batch.
		PlayerPrefs.SetInt("scoreForAchievment", 20);
		// One stored head start lets the headStart button be pressed during the run.
		PlayerPrefs.SetInt("totalNumberOfheadStart", 1);
		Run("click play; wait 3");
		Assert.True(achievmentChecking.currentAchievments[1].done);
		Assert.Contains("[GUI] \tCollect 20 coins in total", output.ToString());
		// The head start carries the run past 100, which meets the last goal of the batch and pays
		// the batch reward.
		Run("click headStart; wait 900");
		Assert.Contains("[GUI] \tRun 100 in one run", output.ToString());
		Assert.Contains("[GUI] Reward: 100 coins", output.ToString());
		Assert.True(ScoringSYS.score >= 100);
		// The index moves on by three from 0, and the new batch's flags are saved in lower case.
		Assert.Equal(3, PlayerPrefs.GetInt("currentIndexOfAchievment"));
		Assert.Equal("false_false_false", PlayerPrefs.GetString("achievmentDone"));
		Assert.Equal(achievmentType.pickUp, achievmentChecking.currentAchievments[0].type);
	}

	[Theory]
	[InlineData(achievmentType.nearMiss)]
	[InlineData(achievmentType.nearMissHazzard)]
	public void ANearMissGoalCountsTheNearMissesOfEarlierRuns(achievmentType type)
	{
		// No shipped goal has these types, so the second slot gets one once the run has loaded its batch.
		PlayerPrefs.SetInt("nearMissGrimCount", 2);
		Run("click play; wait 2");
		achievment goal = ScriptableObject.CreateInstance<achievment>();
		goal.type = type;
		// Both counts are set, so the goal needs two whichever of the two types the theory passes.
		goal.nearMissCount = goal.nearMissHazzardCount = 2;
		goal.message = "Two near misses";
		achievmentChecking.currentAchievments[1] = goal;
		Run("wait 2");
		Assert.True(goal.done);
		Assert.Contains("[GUI] \tTwo near misses", output.ToString());
	}

	[Fact]
	public void AGoalMetByStoredTotalsEndsTheBatchAndASavedRewardGoesToThePrefs()
	{
		PlayerPrefs.SetInt("currentIndexOfAchievment", 3);
		PlayerPrefs.SetString("achievmentDone", "True_True_False");
		PlayerPrefs.SetInt("achievmentDoneCount", 2);
		// Three stored deaths meet "Die 3 times", the third goal of the batch that starts at index
		// 3, with the first two already done.
		PlayerPrefs.SetInt("deathCount", 3);
		PlayerPrefs.SetInt("usemagicCount", 5);
		Run("click play; wait 400");
		Assert.Contains("[GUI] \tDie 3 times", output.ToString());
		Assert.Contains("[GUI] Reward: ", output.ToString());
		Assert.Equal(6, PlayerPrefs.GetInt("currentIndexOfAchievment"));
		// The next batch's goals count from zero.
		Assert.Equal(0, PlayerPrefs.GetInt("usemagicCount"));
		// The test does not fix the reward's kind, so any one of five keys, two freezes or one
		// head start passes.
		Assert.True(PlayerPrefs.GetInt("totalNumberOfKook") == 5 || PlayerPrefs.GetInt("NumberOfFreeze") == 2
			|| PlayerPrefs.GetInt("totalNumberOfheadStart") == 1);
	}
}
