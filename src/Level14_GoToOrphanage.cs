/*
 * Points any DirectionalArrowController at this object and puts the gift in the player's right
 * hand after two seconds. The first time the player enters the trigger, the two characters clap
 * and the quest task completes.
 */
using UnityEngine;

public class Level14_GoToOrphanage : MonoBehaviour {

	public Animator male, girl;
	public GameObject gift;
	bool callOnce = true;
	Transform player;

	void Start(){

		if(FindObjectOfType<DirectionalArrowController>()){
			FindObjectOfType<DirectionalArrowController> ().target = transform;
		}

		// Delay looks up the Player-tagged object, so that object must exist two seconds after
		// Start.
		Invoke ("Delay", 2);
	}

	void Delay() {

		player = GameObject.FindGameObjectWithTag("Player").transform;
		player.GetComponent<Animator> ().SetBool ("holdBag", true);
		Transform hand = player.GetComponent<HandPosition>().RightHand;
		gift.transform.parent = hand;
		gift.transform.localPosition = new Vector3 (0, 0.192f,-0.011f);
		gift.transform.localEulerAngles = new Vector3 (30.5f,0,0);
	}

	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player") && callOnce){
			callOnce = false;
			male.SetTrigger("Clap");
			girl.SetTrigger("Clap");
			FindObjectOfType<QuestSystem>().TaskComplete(true);
			// callOnce is never reset, so the task completes only once.
			transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
