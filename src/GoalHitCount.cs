/*
 * Counts one goal the first time this object collides with the object named GoalHit. It credits
 * the KickController or the DefendController on pc, depending on isKc.
 */
using UnityEngine;

public class GoalHitCount : MonoBehaviour {

	public Transform pc;
	public bool isKc = true;

	[HideInInspector]public bool doOnce = true;

	void Start () {
	
	}

	void OnCollisionEnter(Collision other){
		if(other.transform.name == "GoalHit" && doOnce){
			// doOnce is never set back to true, so later hits are never counted.
			doOnce = false;

			if (isKc) {
				pc.GetComponent<KickController> ().goalCount++;
			} else {
				pc.GetComponent<DefendController> ().goalCount++;
			}
		}
	}
}
