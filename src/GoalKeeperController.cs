/*
 * Moves the keeper back and forth through movePoints by setting the MoveR and MoveL animator
 * flags. Entering a trigger whose name contains Point clears both flags and starts the next move.
 * A three-second lockout stops repeated triggers from skipping points.
 */
using UnityEngine;

public class GoalKeeperController : MonoBehaviour {

	public Transform[] movePoints;
	private int currentPoint;

	private bool callOnce = true;

	private Animator anime;


	void Start () {

		anime = GetComponent<Animator>();
		MoveKeeper ();
	}

	void MoveKeeper(){
		currentPoint++;

		if (currentPoint >= movePoints.Length) {
			currentPoint = 0;	
		}

		// currentPoint starts at 0, so the first call from Start sets it to 1 and plays MoveR.
		// With two points, the next call wraps 2 to 0 and plays MoveL.
		if (currentPoint == 1) {
			anime.SetBool ("MoveR", true);
		} else {
			anime.SetBool ("MoveL", true);
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.name.Contains ("Point") && callOnce) {
			callOnce = false;
			Invoke ("ResetCall", 3);
			anime.SetBool ("MoveR", false);
			anime.SetBool ("MoveL", false);
			MoveKeeper ();
		}
	}

	void ResetCall(){
		callOnce = true;
	}
}
