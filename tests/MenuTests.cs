/*
 * Covers the start menu and its panels, the sound buttons, the pop-up menu, the credits scene and
 * the score panel. Panels slide, so tests wait a number of frames before checking positions to one
 * decimal place. Tests that open the score panel rewrite save.txt, so they keep its text and put
 * it back in a finally block.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	[Fact]
	public void PlayStartsARun()
	{
		Run("click play; wait 2");
		Assert.Equal(0, CameraState.appScene);
		Assert.True(Shown("Gameplay"));
		Assert.False(Shown("StartMenu(Clone)"));
	}

	[Fact]
	public void OnlyOneMenuPanelIsOpenAndASecondTapSlidesItOut()
	{
		Run("click tuturial; wait 25");
		// The tutorial panel ends at y 1.4, compared to one decimal place.
		Assert.Equal(1.4f, At("HowToPlay(Clone)").y, 1);
		Run("click achivement; wait 40");
		Assert.False(Shown("HowToPlay(Clone)"));
		Assert.Equal(-0.2f, At("Trophies(Clone)").x, 1);
		// A second tap on the open panel's button slides it out.
		Run("click tuturial; wait 25; click tuturial; wait 25");
		Assert.False(Shown("Trophies(Clone)"));
		Assert.False(Shown("HowToPlay(Clone)"));
	}

	[Fact]
	public void APanelTappedMidSlideLeavesNoPanelBehindAndNoError()
	{
		// The achievements tapped while the tutorial slides in, the tutorial tapped again while
		// it slides out, the score opened over it.
		Run("click tuturial; wait 5; click achivement; wait 40");
		Run("click tuturial; wait 25; click tuturial; wait 5; click tuturial; wait 25");
		// Opening the score panel rewrites save.txt, so the file is restored even if the run
		// throws.
		string kept = File.ReadAllText("save.txt");
		try
		{
			Run("click score; wait 2; click tuturial; wait 60");
		}
		finally
		{
			File.WriteAllText("save.txt", kept);
		}
		Assert.False(Shown("HowToPlay(Clone)"));
		Assert.False(Shown("Trophies(Clone)"));
		Assert.True(Shown("Records(Clone)"));
		Assert.DoesNotContain("[Exception]", output.ToString());
	}

	[Fact]
	public void SoundButtonsMuteAndUnmute()
	{
		Run("click sound");
		// The button toggles the listener volume between 0 and 1 and shows the noSound icon while
		// muted.
		Assert.Equal(0, AudioListener.volume);
		Assert.True(GameObject.Find("noSound").renderer.enabled);
		Run("click sound");
		Assert.Equal(1, AudioListener.volume);
		// The pop-up's settings panel has its own Sound button with the same effect.
		Run("click popup; wait 40; click popSetting; wait 70; click Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(GameObject.Find("Sound").renderer.enabled);
		Run("click Sound");
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void PopUpSlidesOutClosingItsOpenPanels()
	{
		Run("click popup; wait 40; click popTuturial; wait 70; click popAchive; wait 70");
		// With both panels open, the pop-up sits at x of at most 0.2 and the panels at x 2; a
		// second tap slides it back to 3.6 and hides both.
		Assert.True(At("PopMenu").x <= 0.2f);
		Assert.Equal(2, At("HelpPanel").x, 0);
		Assert.Equal(2, At("AchievePanel").x, 0);
		Run("click popup; wait 70");
		Assert.Equal(3.6f, At("PopMenu").x, 1);
		Assert.False(Shown("HelpPanel"));
		Assert.False(Shown("AchievePanel"));
	}

	[Fact]
	public void CreditsScrollAndATapReturnsToTheStartMenuWithTheRunStateCleared()
	{
		Run("click popup; wait 40; click popSetting; wait 70; click credit; wait 2");
		Assert.Equal(3, CameraState.appScene);
		// Dragging back2 by 300 scrolls the credits text up to y 21.65.
		Run("drag back2 300; wait 10");
		Assert.Equal(21.65f, At("creditText").y, 1);
		// Leftover run state is set here so the check can show that the tap back to the start menu
		// clears it.
		Raycast.ladyDeath = true;
		RandomizedLoadSector.deadline = 3;
		Bar.Collectiblecount = 2;
		Run("click credits; wait 2");
		Assert.Equal(-1, CameraState.appScene);
		Assert.True(Shown("StartMenu(Clone)"));
		Assert.False(Shown("CreditScreen(Clone)"));
		Assert.False(Raycast.ladyDeath);
		Assert.Equal(0, RandomizedLoadSector.deadline);
		Assert.Equal(0, Bar.Collectiblecount);
	}

	/// <summary>
	/// Opens the score panel on the given records (none: no file) after a run of the given
	/// distance by "Zoe"; returns the records written back.
	/// </summary>
	string[] Score(int last, string saved = "Ada : 300\nBob : 120\nCleo : 450\nDominic : 80\n")
	{
		string kept = File.ReadAllText("save.txt");
		if (saved == null)
			File.Delete("save.txt");
		else
			File.WriteAllText("save.txt", saved);
		// The name is cleared so that "Zoe" typed before return is the one used; "Max" typed after
		// it does not change the shown name.
		getName.playerName = "";
		try
		{
			Run("type Zoe; key return; type Max");
			// The distance is set after the typing, right before the panel reads it.
			rotateWorld.record = last;
			Run("click score; wait 1");
			return File.ReadAllLines("save.txt");
		}
		finally
		{
			File.WriteAllText("save.txt", kept);
		}
	}

	[Fact]
	public void ScorePanelRanksTheRecordsAndInsertsARunThatBeatsOne()
	{
		string[] written = Score(200);
		// Records are shown highest first.
		Assert.Equal("Cleo : 450", GameObject.Find("record1").guiText.text);
		Assert.Equal("Dominic : 80", GameObject.Find("record4").guiText.text);
		Assert.Equal("Zoe  :  200", GameObject.Find("yourRecord").guiText.text);
		// 200 beats Bob's 120 and Dominic's 80, so it goes in above Bob, the lowest is dropped and
		// four stay. The file uses single spaces, while the panel line uses two.
		Assert.Equal(new[] { "Cleo : 450", "Ada : 300", "Zoe : 200", "Bob : 120" }, written);
		Run("key return; wait 2");
		Assert.True(Shown("StartMenu(Clone)"));
		Assert.False(Shown("Records(Clone)"));
	}

	[Fact]
	public void ARunThatBeatsNoneOrTiesLeavesTheRecords()
	{
		// 80 only ties Dominic, so the records are only reordered.
		Assert.Equal(new[] { "Cleo : 450", "Ada : 300", "Bob : 120", "Dominic : 80" }, Score(80));
	}

	[Fact]
	public void WithNoSaveFileTheRunIsTheFirstRecord()
	{
		// Without a file, the four records start as empty names with 0, and the run takes the
		// first place.
		Assert.Equal(new[] { "Zoe : 200", " : 0", " : 0", " : 0" }, Score(200, null));
		Assert.Equal(" : 0", GameObject.Find("record4").guiText.text);
	}
}
