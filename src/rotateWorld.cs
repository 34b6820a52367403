using UnityEngine;

/// <summary>
/// Turns the world about z at world_speed: right lowers z. While DiresctionUpdatePermision holds,
/// the arrow keys or the tilt choose the direction.
/// </summary>
public class rotateWorld : MonoBehaviour {

	public static bool isRight;
	public static bool isLeft;
	public static bool stop;
	public static bool pause_menu;
	public static bool DiresctionUpdatePermision;
	public static bool lastWasStop;
	public static float world_speed;
	public static int record;
	public static int recordForAchievment;
	public static int rightLeftCount;
	public static int rightLeftCountInFreeze;
	public static int rightLeftCountInMagic;
	private bool lastWasRight;

	public void Start () {
		transform.rotation = Quaternion.Euler(0, 0, 270);
		isRight = true;
		isLeft = false;
		stop = false;
		lastWasRight = true;
		DiresctionUpdatePermision = true;
		pause_menu = false;
	}

	void Update () {
		if (CameraState.appScene == 0 && Input.GetKeyDown(KeyCode.Escape)) {
			pause_menu = !pause_menu;
			// Game time stands while paused, so the runner's body and the run's timers hold.
			Time.timeScale = pause_menu ? 0 : 1;
		}
		record = TimeManager.myTime;
		if (pause_menu || AnimateTiledTexture.dead)
			return;

		if (DiresctionUpdatePermision) {
			if (Input.GetKey(KeyCode.RightArrow) || Input.acceleration.x > 0.1f) {
				if (!lastWasRight)
					countChange();
				isRight = true;
				isLeft = false;
				stop = false;
				lastWasStop = false;
				lastWasRight = true;
			}
			else if (Input.GetKey(KeyCode.LeftArrow) || Input.acceleration.x < -0.1f) {
				if (lastWasRight)
					countChange();
				isRight = false;
				isLeft = true;
				stop = false;
				lastWasStop = false;
				lastWasRight = false;
			}
			else {
				isRight = false;
				isLeft = false;
				stop = true;
				lastWasStop = true;
			}
		}

		// A wall beside the runner (Raycast's side probes) holds the world in that direction.
		if (isRight && !Raycast.SthOnRight)
			transform.Rotate(0, 0, -world_speed * Time.deltaTime);
		else if (isLeft && !Raycast.SthOnLeft)
			transform.Rotate(0, 0, world_speed * Time.deltaTime);
	}

	/// <summary>
	/// A change between left and right, stops between them not counting.
	/// </summary>
	void countChange () {
		rightLeftCount++;
		if (Grim.Freeze)
			rightLeftCountInFreeze++;
		if (Grim.magic)
			rightLeftCountInMagic++;
	}
}
