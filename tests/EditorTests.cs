/*
 * Drives scene 1 directly, without the start menu. It edits cells and presses save to check the
 * written page, and checks how the ByDegree and Tortazo worlds are built from file.txt and
 * fileHazard. Piece names "sector[row](id)" link the scene back to the file rows, and Row and Slot
 * read the row and the angle off them.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Scene 1, the level editor: the saved page and the worlds built from the layout files.
/// </summary>
public class EditorTests : Play
{
	public EditorTests()
	{
		// The editor scene is loaded directly, and the runner flags and the deadline are set to a
		// known state before two frames run.
		Scenes.Load(1);
		CameraState.changState[0] = false;
		AnimateTiledTexture.dead = Raycast.SthOnRight = Raycast.SthOnLeft = false;
		loadSectorByDegree.deadline = 0;
		Run("wait 2");
	}

	[Theory]
	[InlineData(0, 0)]
	public void SavingWritesALineABlockWithItsShownCellsByTag(int page, int firstId)
	{
		SaveInLevelGenerate save = GameObject.Find("save").GetComponent<SaveInLevelGenerate>();
		save.pageNumber = page;
		// Block 0 gets cells 9 and 7 shown and 7 tagged hazard; block 4 gets its cell 1 hidden.
		Cell(0, 9).renderer.enabled = true;
		Cell(0, 7).renderer.enabled = true;
		Cell(0, 7).tag = "hazard";
		Cell(4, 1).renderer.enabled = false;
		Run("click save");
		string[] lines = File.ReadAllLines(save.fileName);
		File.Delete(save.fileName);
		// One line is written per block, 36 in all.
		Assert.Equal(36, lines.Length);
		Assert.Equal(new[] { "-1,9-7--", "-1-3--", "-1--4-", "-1---5", "----" },
			lines.Take(5).Select((line, j) => line.Substring(("" + (firstId + j)).Length)));
	}

	[Fact]
	public void TheWorldFromFileTxtHoldsTheFirst25RowsItNames()
	{
		Transform world = GameObject.Find("ByDegree").transform;
		string[] rows = File.ReadAllLines("file.txt");
		// Only rows 0 to 24 of the 72 are built into the world.
		Assert.Equal(72, rows.Length);
		for (int r = 0; r < rows.Length; r++)
			foreach (string id in rows[r].Split('-')[1].Split(','))
				Assert.Equal(r < 25, world.Find("sector[" + r + "](" + id + ")") != null);
	}

	[Fact]
	public void TheWorldFromFileHazardHoldsPlatformsRedHazardsAndACollectibleARow()
	{
		Transform world = GameObject.Find("Tortazo").transform;
		// Trim drops a trailing carriage return before the fields are split on dashes.
		string[] rows = Resources.Load<TextAsset>("fileHazard").text.Split('\n');
		Assert.Equal(36, rows.Length);
		foreach (string[] row in rows.Select(r => r.Trim().Split('-')))
		{
			string name = "sector[" + row[0] + "](";
			foreach (string id in row[1].Split(','))
				Assert.Null(world.Find(name + id + ")").GetComponent<Hazard>());
			// An empty third field means the row has no hazard.
			Transform hazard = row[2] == "" ? null : world.Find(name + row[2] + ")");
			Assert.True(hazard == null || hazard.GetComponent<Hazard>() != null && hazard.renderer.material.color == Color.red && hazard.collider.isTrigger);
			Transform collectible = world.Find(name + row[3] + ")");
			Assert.NotNull(collectible.GetComponent<Collectible>());
			Assert.Contains(collectible.tag, new[] { "freeze", "boost", "Grimbackward" });
		}
	}

	[Theory]
	[InlineData("right", 800)]
	[InlineData("left", 800)]
	public void TurningKeepsEachWorldsRowsOnTheirPlacesRoundItsFile(string key, int frames)
	{
		Transform tortazo = GameObject.Find("Tortazo").transform, byDegree = GameObject.Find("ByDegree").transform;
		int pieces = tortazo.childCount;
		Run("hold " + key + "; wait " + frames);
		Assert.DoesNotContain("[Exception]", output.ToString());
		Assert.Equal(pieces, tortazo.childCount);
		// Turning must not move a piece on its world, so every platform gives the same Slot.
		Assert.Single(tortazo.Cast<Transform>().Where(t => t.GetComponent<Collectible>() == null).Select(Slot).Distinct());
		Assert.Single(byDegree.Cast<Transform>().Select(Slot).Distinct());
		int[] rows = byDegree.Cast<Transform>().Select(Row).Distinct().ToArray();
		Assert.Equal(25, rows.Length);
		// The 25 rows must be one unbroken run round the 72, so exactly one row lacks its
		// successor. For example, with rows 70, 71 and 0..22, only 22 does.
		Assert.Single(rows, r => !rows.Contains((r + 1) % 72));
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(20, false)]
	public void GrimIsBroughtBackOnlyWhileTheDeadlineIsBelowTen(float deadline, bool back)
	{
		// A deadline of 0 should bring a destroyed Grim back within a frame; a deadline of 20
		// should not.
		loadSectorByDegree.deadline = deadline;
		Object.DestroyImmediate(GameObject.Find("Grim"));
		Run("wait 1");
		Assert.Equal(back, Shown("Grim"));
	}

	static GameObject Cell(int block, int cell)
	{
		// Cells are found by absolute path under a root object named "<block>D".
		return GameObject.Find("/" + block + "D/" + cell);
	}

	static int Row(Transform piece)
	{
		// "sector[12](5)" splits on the brackets into "sector", "12" and "(5)", giving 12.
		return int.Parse(piece.name.Split('[', ']')[1]);
	}

	/// <summary>
	/// The piece's angle on its world less 10 degrees a row: the same for every piece of a world.
	/// </summary>
	static int Slot(Transform piece)
	{
		Vector3 d = piece.localRotation * Vector3.forward;
		// The 3600 keeps the value positive before %, since C# % keeps the sign. For example, an
		// angle of 130 on row 12 gives 130 - 120 + 3600 = 3610, and 3610 % 360 = 10.
		return (int)Mathf.Round(Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg - 10 * Row(piece) + 3600) % 360;
	}
}
