using UnityEngine;

/// <summary>
/// Scene 1: the level editor's page of blocks and the worlds built from layout files.
/// </summary>
public static partial class Scenes
{
	static void BuildEditor()
	{
		MainCamera(0, 12);
		rotateWorld.world_speed = 60;

		// One page of the editor, under the worlds: blocks 0D..35D with cells 1..12. Cell 1 is shown
		// plain in every block; cell 2 + j % 4 is shown as a hazard, a collectible or an Item.
		string[] tags = { "Untagged", "hazard", "collectible", "Item" };
		for (int j = 0; j < 36; j++)
		{
			GameObject block = Obj(j + "D", null, -17.5f + j, -22, 0);
			for (int i = 1; i <= 12; i++)
			{
				GameObject cell = Obj("" + i, block.transform, 0, i, 0);
				cell.AddComponent<Renderer>().sharedMaterial = Mat("cell");
				cell.GetComponent<Renderer>().enabled = i == 1 || (j % 4 != 0 && i == 2 + j % 4);
				cell.tag = i == 1 ? tags[0] : tags[j % 4];
			}
		}
		SaveInLevelGenerate save = Box("save", null, 10, 10, 0, 2, 1).AddComponent<SaveInLevelGenerate>();
		save.pageNumber = 1;
		save.fileName = "page.txt";

		Transform[] sectors = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// Euler(angle, 90, 90) turns local z onto the ring, so the piece sits at its radius.
			GameObject piece = Prefab(Box("sector" + (i + 1), null, 0, 0, 0, 1, 1));
			piece.GetComponent<BoxCollider>().center = new Vector3(0, 0, 5 + i * 0.5f);
			sectors[i] = piece.transform;
		}
		GameObject grimModel = Prefab(Obj("GrimModel", null));
		grimModel.AddComponent<Renderer>().sharedMaterial = Mat("grim");

		// Both worlds turn about the origin, where the loaders place their rows.
		GameObject byDegree = Obj("ByDegree", null);
		byDegree.AddComponent<rotateWorld>();
		loadSectorByDegree fromFile = byDegree.AddComponent<loadSectorByDegree>();
		fromFile.sectors = sectors;
		fromFile.lines = 72;
		fromFile.GrimModel = grimModel;

		GameObject tortazo = Obj("Tortazo", null);
		tortazo.AddComponent<rotateWorld>();
		loadSectorTortazo hazards = tortazo.AddComponent<loadSectorTortazo>();
		hazards.sectors = sectors;
		// Collectible n (fileHazard's cube id) stands above the ring's top, at the height of sector n.
		hazards.collectibleCube = new Transform[3];
		for (int i = 0; i < 3; i++)
			hazards.collectibleCube[i] = Prefab(Box("cube" + (i + 1), null, 0, 5.75f + i * 0.5f, 0, 0.5f, 0.5f)).transform;
		hazards.GrimModel = grimModel;
		hazards.lines = 36;
		hazards.freezeCollectibleTexture = Mat("freeze");
		hazards.boostCollectibleTexture = Mat("boost");
		hazards.GrimeBackwardCollectibleTexture = Mat("clock");
	}
}
