/*
 * Plays camera Animator triggers for game start and slow-motion zoom, and halts the Animator
 * whenever game time is paused; the last instance to wake is reachable through a static accessor.
 */
using UnityEngine;

public class CameraAnimation : MonoBehaviour {

	private static CameraAnimation Instance;
	private Animator animator;

	void Awake () {
		Instance = this;
		animator = GetComponent<Animator> ();
	}

	void Update() {
		if (Time.timeScale == 0) {
			animator.speed = 0;
		}
		else {
			animator.speed = 1;
		}
	}

	public void AnimateStartGame() {
		animator.SetTrigger ("StartGame");
	}

	public void SlowMoZoomOut () {

		// Clearing the opposite trigger keeps an earlier request still pending from firing right
		// after this one.
		animator.ResetTrigger ("EndSlowMo");
		animator.SetTrigger ("SlowMo");
	}

	public void SlowMoEnd () {
		animator.ResetTrigger ("SlowMo");
		animator.SetTrigger ("EndSlowMo");
	}

	public static CameraAnimation GetInstance () {
		return Instance;
	}
}
