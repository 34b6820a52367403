/*
 * Checks the state the Play constructor leaves: start menu shown, gameplay hidden, appScene −1.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
	[Fact]
	public void StartingShowsTheStartMenuAndHidesTheGameplay()
	{
		Assert.True(Shown("StartMenu(Clone)"));
		Assert.True(Shown("play"));
		Assert.False(Shown("Gameplay"));
		Assert.Equal(-1, CameraState.appScene);
	}
}
