using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as a player would: the example's scene, its input commands, its frames. Each
/// test starts from empty PlayerPrefs.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		Host.Out = output;
		Scenes.Load(0);
		PlayerPrefs.DeleteAll();
		// The same chunks and rolls every time, and no clock, shop or revival flag left by an
		// earlier test.
		UnityEngine.Random.seed = 1;
		Bar.Collectiblecount = 0;
		PowerUps.boostActive = PowerUps.wheelchairActive = false;
		resurectionMenu.resurectionActive = false;
		Run("wait 2");
	}

	/// <summary>
	/// Runs input lines, separated by ';'.
	/// </summary>
	protected void Run(string lines)
	{
		foreach (string line in lines.Split(';'))
			Program.Run(line.Trim());
	}

	/// <summary>
	/// Runs frames until done() or the frames run out; while running right, jumps at each wall.
	/// </summary>
	protected void WaitUntil(System.Func<bool> done, int frames)
	{
		for (int i = 0; i < frames && !done(); i++)
			Run(rotateWorld.isRight && Raycast.SthOnRight ? "key space" : "wait 1");
	}

	protected static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<GUIText>().text;
	}

	protected static float RunnerY()
	{
		return GameObject.Find("Lady Runner").transform.position.y;
	}

	protected static float WorldZ()
	{
		return GameObject.Find("World").transform.eulerAngles.z;
	}

	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}
}
