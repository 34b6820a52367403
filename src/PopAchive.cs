using UnityEngine;

/// <summary>
/// The pop-up menu's achievements button: slides its panel in and out as popTuturial does, with
/// AchivmentActive and PopOut2 (set by firstmenu).
/// </summary>
public class PopAchive : popTuturial {

	public static bool AchivmentActive;
	public static bool PopOut2;

	protected override bool active { get { return AchivmentActive; } set { AchivmentActive = value; } }
	protected override bool askedOut { get { return PopOut2; } set { PopOut2 = value; } }
}
