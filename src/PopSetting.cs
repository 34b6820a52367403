using UnityEngine;

/// <summary>
/// The pop-up menu's settings button: slides its panel in and out as popTuturial does, with
/// settingActive and PopOut3 (set by firstmenu).
/// </summary>
public class PopSetting : popTuturial {

	public static bool settingActive;
	public static bool PopOut3;

	protected override bool active { get { return settingActive; } set { settingActive = value; } }
	protected override bool askedOut { get { return PopOut3; } set { PopOut3 = value; } }
}
