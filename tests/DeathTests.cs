/*
 * Covers what happens once Grim catches the runner: the revival offer paid in keys, the death
 * screen and its saved best, and the screen's exits. Tests mostly make Grim close the gap by
 * setting RandomizedLoadSector.deadline low, then read static flags, shown objects and prefs.
 */
using UnityEngine;
using Xunit;

public class DeathTests : Play
{
	/// <summary>
	/// Stands still until Grim catches the runner (the offer shows).
	/// </summary>
	void Caught()
	{
		WaitUntil(() => AnimateTiledTexture.dead, 2000);
		Assert.True(AnimateTiledTexture.dead);
	}

	[Fact]
	public void ARevivalWithKeysSpendsThemAndDoublesTheCostWithoutKeysTheDeathScreenFollows()
	{
		PlayerPrefs.SetInt("totalNumberOfKook", 1);
		Run("click play; wait 2");
		Caught();
		Run("wait 70");
		// After 70 frames of the offer the dots line shows four dots, and the cost shown is the
		// one key needed.
		Assert.Equal(". . . . ", Text("Dots"));
		Assert.Equal("1", Text("KeysNeeded"));
		Run("click resurrection; wait 2");
		Assert.False(AnimateTiledTexture.dead);
		Assert.False(Shown("Revival"));
		Assert.Equal(0, PlayerPrefs.GetInt("totalNumberOfKook"));
		// The revival cost doubles from 1 to 2 after it is paid.
		Assert.Equal(2, resurectionMenu.resurectionNeed);
		// The revived runner starts high with hazards off and the timer at zero, then lands within
		// 60 frames without being caught.
		Assert.True(RunnerY() > 8);
		Assert.False(Hazard.hazardEnable);
		Assert.Equal("0", Text("Timer"));
		Run("wait 60");
		Assert.True(Raycast.grounded);
		Assert.False(Raycast.ladyDeath);

		// With no keys left, the second offer refuses the revival, and the death screen follows
		// after the offer runs out.
		RandomizedLoadSector.deadline = 1;
		Caught();
		Run("click resurrection; wait 2");
		Assert.Contains("[GUI] You don't have enough Keys.", output.ToString());
		Assert.True(AnimateTiledTexture.dead);
		Run("wait 240");
		Assert.Equal(0, CameraState.appScene);
		Run("wait 60");
		Assert.Equal(1, CameraState.appScene);
		Assert.True(Shown("DeathScreen(Clone)"));
		Assert.False(Shown("Gameplay"));
	}

	[Fact]
	public void ARunThatBeatsTheBestSavesItAndAddsItsCoinsOneThatDoesNotLeavesTheBest()
	{
		// Clearing the recorded events first makes the "lifeTime" check see only this run.
		GA.API.Design.Events.Clear();
		Run("click play; hold right; wait 300; release right");
		int distance = rotateWorld.record, coins = ScoringSYS.score;
		Assert.True(distance > 10 && coins > 0);
		DeathScreen();
		Assert.Equal("Score :  " + distance, Text("Distance"));
		Assert.Equal("Best  :   " + distance, Text("Best"));
		Assert.Equal(coins.ToString(), Text("Coins"));
		Assert.Equal(distance, PlayerPrefs.GetInt("HighScore"));
		Assert.True(Shown("NewBest"));
		Assert.Empty(SwarmLeaderboard.Submitted);
		Assert.Equal(coins, PlayerPrefs.GetInt("NumberOfNormals"));
		Assert.Equal(1, PlayerPrefs.GetInt("deathCount"));
		// The run's distance is sent as a "lifeTime" event.
		Assert.Contains("lifeTime " + distance, GA.API.Design.Events);

		Run("tap exit; wait 2");
		Assert.True(Shown("Gameplay"));
		Assert.Equal(0, ScoringSYS.score);
		Assert.Equal("0", Text("Timer"));
		// A new run resets the deadline to between 9 and 10.
		Assert.InRange(RandomizedLoadSector.deadline, 9, 10);
		Caught();
		// Standing still gives a distance of 0, so the best, the coin total and the "NewBest" mark
		// stay as they were, while deathCount still goes up.
		Run("wait 310");
		Assert.Equal("Score :  0", Text("Distance"));
		Assert.Equal("Best  :   " + distance, Text("Best"));
		Assert.Equal(distance, PlayerPrefs.GetInt("HighScore"));
		Assert.False(Shown("NewBest"));
		Assert.Equal(coins, PlayerPrefs.GetInt("NumberOfNormals"));
		Assert.Equal(2, PlayerPrefs.GetInt("deathCount"));
	}

	[Fact]
	public void TheDeathScreenLeadsToTheStartMenuTheShopOrANewRun()
	{
		Run("click play");
		DeathScreen();
		Run("tap restart; wait 2");
		Assert.True(Shown("StartMenu(Clone)"));
		Run("click play");
		DeathScreen();
		// From the death screen, o opens the shop and escape starts a new, unpaused run.
		Run("key o; wait 2");
		Assert.True(Shown("ShopScreen(Clone)"));
		Assert.Contains("shopFromDeath", GA.API.Design.Events);
		Run("click back; wait 2; click play");
		DeathScreen();
		Run("key escape; wait 2");
		Assert.True(Shown("Gameplay"));
		Assert.False(rotateWorld.pause_menu);
		Assert.False(AnimateTiledTexture.dead);
	}

	[Fact]
	public void GrimComesNearBehindHoldsOffDuringAPowerUpAndANearMissShowsForASecond()
	{
		Run("click play; wait 2");
		// Grim starts about 10 units behind the runner, and a deadline of 1 brings him to about
		// one unit behind.
		Assert.InRange(GameObject.Find("GrimSprite").transform.position.x, -11, -9);
		RandomizedLoadSector.deadline = 1;
		Run("wait 1");
		Assert.InRange(GameObject.Find("GrimSprite").transform.position.x, -1.5f, -0.5f);
		Assert.True(Grim.grimIsNear);
		// While holdOff is set, even a deadline of 0 does not end the run; the near-miss message
		// shows and its flag clears on its own.
		Grim.holdOff = true;
		Grim.showNearMissOnGui = true;
		RandomizedLoadSector.deadline = 0;
		Run("wait 80");
		Assert.False(Raycast.ladyDeath);
		Assert.Contains("[GUI] Near miss!", output.ToString());
		Assert.False(Grim.showNearMissOnGui);
		Grim.holdOff = false;
		Run("wait 2");
		Assert.True(Raycast.ladyDeath);
	}

	/// <summary>
	/// Grim closes the last of the gap; the offer runs out and the death screen opens.
	/// </summary>
	void DeathScreen()
	{
		// A gap of half a unit gets the runner caught quickly, and 310 frames let the offer run
		// out.
		RandomizedLoadSector.deadline = 0.5f;
		Caught();
		Run("wait 310");
		Assert.True(Shown("DeathScreen(Clone)"));
	}
}
