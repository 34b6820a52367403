using UnityEngine;
using Xunit;

public class PickupTests : Play
{
	/// <summary>
	/// Sets up collectible slot n of column d the way RandomizedLoadSector places a pickup. At the
	/// start the runner stands on platform 1 of column 8 and columns 9..12 hold nothing.
	/// </summary>
	static Transform Place(string tag, int d, int n)
	{
		Transform slot = GameObject.Find("World").transform.Find("allCollectibles/" + d + "C").GetChild(n - 1);
		slot.gameObject.SetActive(true);
		slot.collider.enabled = true;
		slot.tag = tag;
		slot.GetComponent<Collectible>().enabled = true;
		slot.collider.isTrigger = true;
		return slot;
	}

	[Fact]
	public void ACoinScoresPlaysAGearShowsItsEffectAndItsCopyFliesToTheBar()
	{
		Run("click play; wait 3; hold right");
		WaitUntil(() => ScoringSYS.score > 0, 120);
		GameObject copy = GameObject.FindGameObjectWithTag("normalFake");
		Run("release right");
		Assert.Equal(1, ScoringSYS.score);
		Assert.Contains("[Score] 1", output.ToString());
		ScoringSYS scoring = GameObject.Find("Score").GetComponent<ScoringSYS>();
		Assert.True(scoring.source.isPlaying);
		Assert.Same(scoring.GearsClips[0], scoring.source.clip);
		Renderer effect = GameObject.Find("CoinEffect").renderer;
		Assert.True(effect.enabled);
		Vector3 bar = GameObject.Find("Bar").transform.position, last = copy.transform.position;
		float alpha = 1;
		for (int i = 0; i < 60 && copy != null; i++)
		{
			last = copy.transform.position;
			alpha = copy.renderer.material.color.a;
			Run("wait 1");
		}
		Assert.True(copy == null);
		Assert.True(Vector3.Distance(last, bar) <= 2);
		Assert.True(alpha < 0.5f);
		Run("wait 120");
		Assert.False(effect.enabled);
	}

	[Fact]
	public void ThreeClocksSendGrimBackwardAndTheBarFillsThenDrains()
	{
		Run("click play; wait 3");
		for (int d = 9; d <= 11; d++)
			Place("Grimbackward", d, 1);
		Run("hold right");
		WaitUntil(() => Grim.backward, 60);
		Run("release right");
		Assert.True(Grim.backBar);
		float gap = RandomizedLoadSector.deadline, most = 0;
		Transform fill = GameObject.Find("barColor").transform;
		for (int i = 0; i < 60; i++)
		{
			Run("wait 1");
			most = Mathf.Max(most, fill.localScale.x);
		}
		Assert.True(most >= 1);
		Assert.True(fill.localScale.x < 0.1f);
		Assert.Equal(0, Bar.Collectiblecount);
		Assert.True(RandomizedLoadSector.deadline > gap + 2);
		Run("wait 150");
		Assert.False(Grim.backward);
	}

	[Fact]
	public void AMagnetPullsTheCoinsInRangeForItsTimeAndScoresThemOnArrival()
	{
		Run("click play; wait 3");
		Place("magnet", 9, 1);
		Transform near = Place("normal", 10, 4), far = Place("normal", 11, 10);
		int pulled = ScoringSYS.scoreMagnet;
		Run("hold right");
		WaitUntil(() => Raycast.magnet, 30);
		Run("wait 2");
		Assert.False(near.gameObject.activeSelf);
		Assert.NotNull(GameObject.FindGameObjectWithTag("normalMagnetFake"));
		Run("wait 30");
		Assert.True(ScoringSYS.scoreMagnet > pulled);
		Assert.True(far.gameObject.activeSelf);
		Assert.Equal("normal", far.tag);
		Run("wait " + (int)(Raycast.MagnetTime * 60));
		Assert.False(Raycast.magnet);
	}

	[Fact]
	public void ABoostLiftsTheRunnerHoldsGrimOffAndItsEndGivesBackTheWorldSpeed()
	{
		Run("click play; wait 3");
		Place("boost", 9, 1);
		float speed = rotateWorld.world_speed;
		Run("hold right");
		WaitUntil(() => Raycast.Boost, 30);
		Run("wait 120");
		Transform lady = GameObject.Find("Lady Runner").transform;
		Assert.True(RunnerY() > 6);
		Assert.True(Grim.holdOff);
		Assert.Equal(lady.GetComponent<Raycast>().worldBoostSpead, rotateWorld.world_speed);
		Assert.Contains(RandomizedLoadSector.platformsName, name => name.StartsWith("boost"));
		WaitUntil(() => !Raycast.Boost, 900);
		Assert.False(Raycast.Boost);
		Assert.Equal(speed, rotateWorld.world_speed);
		Assert.False(Grim.holdOff);
		Assert.Equal(Vector3.one, lady.localScale);
	}

	[Fact]
	public void AFirstBoostLevelBoughtJustBeforeTheRunFliesThatLevelsRows()
	{
		PlayerPrefs.SetInt("NumberOfNormals", 600);
		Run("click shop; wait 2; click buy; wait 1; click back; wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("BoostLevel"));
		Run("click play; wait 3");
		Place("boost", 9, 1);
		Run("hold right");
		WaitUntil(() => RandomizedLoadSector.MustBeBoost, 600);
		int from = TimeManager.myTime;
		WaitUntil(() => !Raycast.Boost, 1200);
		// Once its page is placed, level 1 flies 54 rows, level 0 only 18.
		Assert.InRange(TimeManager.myTime - from, 50, 58);
	}

	[Fact]
	public void AMegaLevelBoughtBeforeTheFirstRunIsThatRunsCoinWorth()
	{
		PlayerPrefs.SetInt("totalNumberOfKook", 100);
		Run("click shop; wait 2; click next; wait 20; click next; wait 20; click buy; wait 1; click back; wait 2");
		Assert.Equal(1, PlayerPrefs.GetInt("MegaLevel"));
		Run("click play; wait 3");
		Place("megaPoint", 9, 1);
		Run("hold right");
		WaitUntil(() => ScoringSYS.score > 0, 60);
		Assert.Equal(30, ScoringSYS.score);
	}

	/// <summary>
	/// Sets up a pickup two columns ahead of the runner, at the height it stands or flies.
	/// </summary>
	static Transform PlaceAhead(string tag)
	{
		return Place(tag, (8 + (int)System.Math.Round((270 - WorldZ()) / 10) + 38) % 36, (int)System.Math.Round((RunnerY() - 1.45f) / 0.5f) + 1);
	}

	/// <summary>
	/// Takes a boost, and once the runner is past row after + 8 on the boost page (rows 72..107; it
	/// starts on row 8), where wheelchairs are met, a wheelchair three columns ahead at the height it
	/// flies; then rides the wheelchair to its end.
	/// </summary>
	void RideAWheelchairTakenDuringABoost(int after)
	{
		Run("click play; wait 3");
		Place("boost", 9, 1);
		Run("hold right");
		WaitUntil(() => Raycast.Boost, 30);
		WaitUntil(() => TimeManager.myTime > after, 600);
		Place("wheelchair", (8 + (int)System.Math.Round((270 - WorldZ()) / 10) + 39) % 36, 11);
		WaitUntil(() => Raycast.wheelchair, 60);
		Assert.True(Raycast.wheelchair);
		WaitUntil(() => !Raycast.wheelchair, 1200);
	}

	[Fact]
	public void AWheelchairRidesUpAStepToItsEndStandsAtTheNormalSizeAndARunEndedInOneStartsTheNextAtIt()
	{
		// Level 1 of boost and wheelchair (54 and 44 rows), and a seed whose page after the boost
		// page starts a step higher: a wheelchair taken late on the boost page rides up it.
		PlayerPrefs.SetInt("BoostLevel", 1);
		PlayerPrefs.SetInt("wheelchairLevel", 1);
		Run("click shop; wait 2; click back; wait 2");
		UnityEngine.Random.seed = 9;
		RideAWheelchairTakenDuringABoost(73);
		Run("wait 60");
		Assert.False(Raycast.ladyDeath);
		Transform lady = GameObject.Find("Lady Runner").transform;
		Assert.Equal(Vector3.one, lady.localScale);
		Assert.InRange(RunnerY(), 1.9f, 2.1f);

		// A run that ends in a wheelchair: the next one starts at the normal size.
		PlaceAhead("wheelchair");
		WaitUntil(() => Raycast.wheelchair, 60);
		Run("wait 2");
		Assert.NotEqual(Vector3.one, lady.localScale);
		Raycast.ladyDeath = true;
		Run("release right; wait 320; key escape; wait 5");
		Assert.Equal(0, CameraState.appScene);
		Assert.Equal(Vector3.one, lady.localScale);
	}

	[Fact]
	public void ABoostAfterAWheelchairThatCutTheFirstShortStartsAsTheFirstDid()
	{
		RideAWheelchairTakenDuringABoost(66);
		Run("wait 30");
		PlaceAhead("boost");
		WaitUntil(() => Raycast.Boost, 60);
		Run("wait 120");
		Transform lady = GameObject.Find("Lady Runner").transform;
		Assert.True(RunnerY() > 6);
		Assert.NotEqual(Vector3.one, lady.localScale);
		Assert.Equal(lady.GetComponent<Raycast>().worldBoostSpead, rotateWorld.world_speed);
		Assert.Contains(RandomizedLoadSector.platformsName, name => name.StartsWith("boost"));
	}
}
