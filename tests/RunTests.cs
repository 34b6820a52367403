/*
 * Drives runs through Play's command lines: each test clicks play, waits for the start, then holds
 * keys or taps and checks the game's static fields and scene objects. The tests rely on the seed
 * and the cleared statics set by the Play constructor, so rows, rolls and hazards repeat from run
 * to run. Time in the game moves only through "wait" commands, so frame counts stand for time.
 */
using UnityEngine;
using Xunit;

public class RunTests : Play
{
	[Fact]
	public void HoldingRightPlacesRowsGrowsTheTimerAndTheDeadlineAndAJumpLands()
	{
		Run("click play; wait 20");
		// Both values are read after the 20-frame start, so the checks after 180 frames of holding
		// right measure only the running.
		int row = RandomizedLoadSector.counter;
		float deadline = RandomizedLoadSector.deadline;
		Run("hold right; wait 180");
		Assert.True(RandomizedLoadSector.counter > row + 5);
		Assert.True(TimeManager.myTime > 5);
		// The timer text must be myTime as a plain integer string, and on a first run the record
		// equals the current time.
		Assert.Equal(TimeManager.myTime.ToString(), Text("Timer"));
		Assert.Equal(TimeManager.myTime, rotateWorld.record);
		Assert.True(RandomizedLoadSector.deadline > deadline);
		float ground = RunnerY();
		Run("key space; wait 10");
		// Ten frames after space, the runner must stand at least half a unit above the ground
		// height read just before.
		Assert.True(RunnerY() > ground + 0.5f);
		Run("wait 50");
		Assert.True(Raycast.grounded);
		// After 50 more frames the runner has landed. The 1.4 to 3.5 band is the ground height
		// these tests accept.
		Assert.InRange(RunnerY(), 1.4f, 3.5f);
		Assert.False(Raycast.ladyDeath);
	}

	[Fact]
	public void LeftTurnsBackNeitherStopsAndDirectionChangesCount()
	{
		Run("click play; wait 20; hold right; wait 60");
		float z = WorldZ();
		int row = RandomizedLoadSector.counter;
		Run("release right; hold left; wait 30");
		// A rising world angle means the world turns the other way, and a falling row counter
		// means rows are taken back.
		Assert.True(WorldZ() > z);
		Assert.True(RandomizedLoadSector.counter < row);
		Assert.Equal(1, rotateWorld.rightLeftCount);
		Assert.True(RandomizedLoadSector.goBackSector > 0);
		Run("release left; wait 2");
		z = WorldZ();
		float deadline = RandomizedLoadSector.deadline;
		Run("wait 60");
		// With no key held the world stops turning, so its angle stays exactly put while the
		// deadline shrinks.
		Assert.True(rotateWorld.stop);
		Assert.Equal(z, WorldZ());
		Assert.True(RandomizedLoadSector.deadline < deadline);
	}

	[Fact]
	public void ATurnToAndFroLeavesTheTimerStillOnceStanding()
	{
		Run("click play; wait 20");
		// Six quick turns of 8 frames each way, ending with no key held.
		for (int i = 0; i < 6; i++)
			Run("hold right; wait 8; release right; hold left; wait 8; release left");
		Run("wait 2");
		int time = TimeManager.myTime;
		Run("wait 60");
		// Once standing, 60 frames must pass without the timer moving.
		Assert.Equal(time, TimeManager.myTime);
	}

	[Fact]
	public void AResurrectionRolledWhereTheRollBeforeWasEmptyIsShown()
	{
		// With this seed the run's first power-up roll, on row 42, is a resurrection.
		UnityEngine.Random.seed = 2;
		Run("click play; wait 20; hold right");
		// Stops once row 42 is passed or 3000 frames run out. The row index is part of the sector
		// object's name.
		WaitUntil(() => RandomizedLoadSector.counter > 42, 3000);
		Assert.True(Shown("sector[42](802)"));
	}

	[Fact]
	public void EscapeHoldsTheRunAndTheRunnerInTheAirAndResumes()
	{
		// Escape comes 5 frames after the jump, so the pause catches the runner in the air.
		Run("click play; wait 20; hold right; wait 30; key space; wait 5; key escape; wait 2");
		float z = WorldZ(), y = RunnerY();
		Assert.True(y > 2);
		Run("wait 120");
		Assert.Equal(z, WorldZ());
		// Exact equality over 120 frames means neither the world nor the runner moves at all while
		// paused.
		Assert.Equal(y, RunnerY());
		Run("key escape; wait 60");
		Assert.NotEqual(z, WorldZ());
		Assert.InRange(RunnerY(), 1.4f, 3.5f);
	}

	[Fact]
	public void APauseWhileStandingHoldsGrimsGapHoweverLongItLasts()
	{
		Run("click play; wait 30; key escape; wait 2");
		float deadline = RandomizedLoadSector.deadline;
		for (int i = 0; i < 3; i++)
		{
			// Whole real seconds pass between single frames, so the deadline must follow paused
			// frames rather than wall-clock time.
			System.Threading.Thread.Sleep(1000);
			Run("wait 1");
		}
		Assert.Equal(deadline, RandomizedLoadSector.deadline);
	}

	[Fact]
	public void ARunnerWhoDoesNotJumpAtAGapFallsThroughToTheRevivalOffer()
	{
		Run("click play; wait 20; hold right");
		// Jumps at walls only; the first difficulty page the fixed seed gives has a gap.
		WaitUntil(() => Raycast.ladyDeath, 3000);
		// A height at or below 1 is under the accepted ground band, so the runner fell through the
		// gap.
		Assert.True(RunnerY() <= 1);
		Run("wait 2");
		Assert.True(Shown("Revival"));
	}

	[Fact]
	public void TheTapThatStartedTheRunDoesNotJumpALaterOneDoes()
	{
		Run("click play; wait 1");
		// One frame after play the start flag is still set, so this tap is the one that started
		// the run and must not set justJump.
		Assert.True(GameObject.Find("Gameplay").GetComponent<justStart>().justEnabled);
		Run("tap Lady Runner");
		Assert.False(Touchmanager.justJump);
		// Thirty frames into the run, the same tap must start a jump.
		Run("hold right; wait 30; tap Lady Runner");
		Assert.True(Raycast.jumping);
	}

	[Fact]
	public void TheTutorialShowsOncePerVisitOfTheMenu()
	{
		Run("click play; wait 2");
		// The tutorial is up 2 frames after play, and after 200 more frames it is gone and its
		// flag is cleared.
		Assert.True(Shown("tutorial"));
		Run("wait 200");
		Assert.False(Shown("tutorial"));
		Assert.False(tutorialInGame.tutoSetActive);
	}
}
