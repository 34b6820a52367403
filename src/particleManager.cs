using UnityEngine;

/// <summary>
/// Shows a pickup's effect when Collectible sets its check. Each effect has a ParticleSystem and
/// BarParticle, which hides it again after 2 seconds.
/// </summary>
public class particleManager : MonoBehaviour {

	public Transform CoinEffect;
	public Transform ClockEffect;
	public Transform MagnetEffect;
	public Transform MegaEffect;
	public Transform WheelchairEffect;
	public Transform BroomstickEffect;
	public static bool CoinParticleCheck;
	public static bool ClockParticleCheck;
	public static bool MagnetParticleCheck;
	public static bool MegaParticleCheck;
	public static bool WheelchairParticleCheck;
	public static bool BroomStrickParticleCheck;

	public void Start () {
		CoinParticleCheck = false;
		ClockParticleCheck = false;
		MagnetParticleCheck = false;
		MegaParticleCheck = false;
		WheelchairParticleCheck = false;
		BroomStrickParticleCheck = false;
	}

	void Update () {
		CoinParticleCheck = show(CoinParticleCheck, CoinEffect);
		ClockParticleCheck = show(ClockParticleCheck, ClockEffect);
		MagnetParticleCheck = show(MagnetParticleCheck, MagnetEffect);
		MegaParticleCheck = show(MegaParticleCheck, MegaEffect);
		WheelchairParticleCheck = show(WheelchairParticleCheck, WheelchairEffect);
		BroomStrickParticleCheck = show(BroomStrickParticleCheck, BroomstickEffect);
	}

	/// <summary>
	/// A set check shows its effect and restarts BarParticle's 2 seconds; the check is then cleared.
	/// </summary>
	bool show (bool check, Transform effect) {
		if (check) {
			effect.particleSystem.renderer.enabled = true;
			effect.GetComponent<BarParticle>().Start();
		}
		return false;
	}
}
