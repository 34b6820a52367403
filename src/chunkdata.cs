/*
 * Holds one track chunk as data only. The 36 degree rows and 36 arrow rows are plain string arrays
 * with no methods, so any parsing or bounds checking is left to the code that reads the asset.
 */
using UnityEngine;

/// <summary>
/// One chunk of track: 36 degree rows, each
/// [platform count, platform slots..., hazard ids..., backward pickup slot, power-up slot, coin slots..., coin count],
/// and optional arrow rows [right arrow count, right arrow slots..., left arrow slots...].
/// </summary>
public class chunkdata : ScriptableObject {

	/// <summary>
	/// Hazard ids have no count of their own, so they are whatever remains once both ends of the
	/// row are taken off. For example, take nine entries counted from 0, with a platform count of 2
	/// and a coin count of 2 as the last entry: entries 1–2 are platform slots, 6–7 coin slots, 5
	/// the power-up slot and 4 the backward pickup slot, which leaves entry 3 as the only hazard
	/// id.
	/// </summary>
	public string[] degree0;
	public string[] degree1;
	public string[] degree2;
	public string[] degree3;
	public string[] degree4;
	public string[] degree5;
	public string[] degree6;
	public string[] degree7;
	public string[] degree8;
	public string[] degree9;
	public string[] degree10;
	public string[] degree11;
	public string[] degree12;
	public string[] degree13;
	public string[] degree14;
	public string[] degree15;
	public string[] degree16;
	public string[] degree17;
	public string[] degree18;
	public string[] degree19;
	public string[] degree20;
	public string[] degree21;
	public string[] degree22;
	public string[] degree23;
	public string[] degree24;
	public string[] degree25;
	public string[] degree26;
	public string[] degree27;
	public string[] degree28;
	public string[] degree29;
	public string[] degree30;
	public string[] degree31;
	public string[] degree32;
	public string[] degree33;
	public string[] degree34;
	public string[] degree35;

	/// <summary>
	/// Arrow row example: a right arrow count of 1 in a four-entry row makes entry 1 the right slot
	/// and entries 2–3 left slots.
	/// </summary>
	public string[] arrow0;
	public string[] arrow1;
	public string[] arrow2;
	public string[] arrow3;
	public string[] arrow4;
	public string[] arrow5;
	public string[] arrow6;
	public string[] arrow7;
	public string[] arrow8;
	public string[] arrow9;
	public string[] arrow10;
	public string[] arrow11;
	public string[] arrow12;
	public string[] arrow13;
	public string[] arrow14;
	public string[] arrow15;
	public string[] arrow16;
	public string[] arrow17;
	public string[] arrow18;
	public string[] arrow19;
	public string[] arrow20;
	public string[] arrow21;
	public string[] arrow22;
	public string[] arrow23;
	public string[] arrow24;
	public string[] arrow25;
	public string[] arrow26;
	public string[] arrow27;
	public string[] arrow28;
	public string[] arrow29;
	public string[] arrow30;
	public string[] arrow31;
	public string[] arrow32;
	public string[] arrow33;
	public string[] arrow34;
	public string[] arrow35;
}
