/*
 * Checks the head start and Grim freeze single uses during a run, with their stock set in
 * PlayerPrefs before play. The head-start tests follow a charge from the stock count through
 * singleUses.headStart to the run going on and the use count saved at death. The Grim tests follow
 * a freeze from the stock through Grim's static fields.
 */
using UnityEngine;
using Xunit;

public class SingleUseTests : Play
{
	[Fact]
	public void AHeadStartFliesToItsEndThenTheRunGoesOnAndCountsAtDeath()
	{
		// Two are held so that one must remain after the use.
		PlayerPrefs.SetInt("totalNumberOfheadStart", 2);
		Run("click play; wait 3; click headStart; wait 60");
		Assert.Equal(1, PlayerPrefs.GetInt("totalNumberOfheadStart"));
		Assert.True(singleUses.headStart);
		Assert.True(RunnerY() > 6);
		WaitUntil(() => !singleUses.headStart, 1200);
		Assert.False(singleUses.headStart);
		int ended = TimeManager.myTime;
		// The head start must last until the timer reaches at least 570.
		Assert.True(ended >= 570);
		Run("wait 30");
		// Thirty frames after the flight ends, the loaded platforms must include a startChunk for
		// the run to go on from.
		Assert.Contains("startChunk", RandomizedLoadSector.platformsName);
		Run("wait 150");
		Assert.True(Raycast.grounded);
		Assert.False(Raycast.ladyDeath);
		Assert.InRange(RunnerY(), 1.4f, 3f);
		Assert.True(TimeManager.myTime > ended);
		// Runs on, jumping at walls, until a hazard ends the run.
		Run("hold right");
		// appScene leaves 0 when the run ends. Two more frames let the death screen appear.
		WaitUntil(() => CameraState.appScene != 0, 3000);
		Run("wait 2");
		Assert.True(Shown("DeathScreen(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("useHeadStartCount"));
		Assert.DoesNotContain("Exception", output.ToString());
	}

	[Fact]
	public void AHeadStartIsTakenOnlyWhileOneIsHeldAndTheRunHasJustBegun()
	{
		// With none held the click does nothing and the count stays at 0.
		Run("click play; wait 3; click headStart; wait 2");
		Assert.False(singleUses.headStart);
		Assert.Equal(0, PlayerPrefs.GetInt("totalNumberOfheadStart"));
		PlayerPrefs.SetInt("totalNumberOfheadStart", 1);
		Run("hold right");
		// Once the timer reaches 36 the run has no longer just begun, so a click with one held
		// takes nothing.
		WaitUntil(() => TimeManager.myTime >= 36, 1000);
		Run("click headStart; wait 2");
		Assert.False(Raycast.ladyDeath);
		Assert.False(singleUses.headStart);
		Assert.Equal(1, PlayerPrefs.GetInt("totalNumberOfheadStart"));
	}

	[Fact]
	public void TappingGrimSpendsAFreezeAndHoldsGrimAndWithNoneLeftChangesNothing()
	{
		PlayerPrefs.SetInt("NumberOfFreeze", 1);
		// Held right, the runner never stands still, so only Grim could close the gap.
		Run("click play; wait 30; hold right; click Grim; wait 2");
		Assert.Equal(0, PlayerPrefs.GetInt("NumberOfFreeze"));
		Assert.True(Grim.Freeze);
		Assert.Equal(1, Grim.magicUse);
		Assert.Equal(1, Grim.sendGrimBackCount);
		float gap = RandomizedLoadSector.deadline;
		Run("wait 200");
		Assert.True(Grim.Freeze);
		// During 200 frames of freeze the deadline must not drop below its value at the click. The
		// freeze has ended 400 frames in.
		Assert.True(RandomizedLoadSector.deadline >= gap);
		Run("wait 200");
		Assert.False(Grim.Freeze);
		Run("click Grim; wait 2");
		Assert.False(Grim.Freeze);
		Assert.Equal(1, Grim.magicUse);
		Assert.Equal(0, PlayerPrefs.GetInt("NumberOfFreeze"));
	}

	[Fact]
	public void TappingGrimWhileItIsFrozenSpendsNothing()
	{
		PlayerPrefs.SetInt("NumberOfFreeze", 2);
		// The second click comes 30 frames later, while Grim is still frozen, so only one of the 2
		// freezes is spent.
		Run("click play; wait 30; hold right; click Grim; wait 30; click Grim; wait 2");
		Assert.True(Grim.Freeze);
		Assert.Equal(1, PlayerPrefs.GetInt("NumberOfFreeze"));
		Assert.Equal(1, Grim.magicUse);
	}
}
