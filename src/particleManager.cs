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
		if (CoinParticleCheck) {
			show(CoinEffect);
			CoinParticleCheck = false;
		}
		if (ClockParticleCheck) {
			show(ClockEffect);
			ClockParticleCheck = false;
		}
		if (MagnetParticleCheck) {
			show(MagnetEffect);
			MagnetParticleCheck = false;
		}
		if (MegaParticleCheck) {
			show(MegaEffect);
			MegaParticleCheck = false;
		}
		if (WheelchairParticleCheck) {
			show(WheelchairEffect);
			WheelchairParticleCheck = false;
		}
		if (BroomStrickParticleCheck) {
			show(BroomstickEffect);
			BroomStrickParticleCheck = false;
		}
	}

	void show (Transform effect) {
		effect.particleSystem.renderer.enabled = true;
		// Restarts its 2 seconds.
		effect.GetComponent<BarParticle>().Start();
	}
}
