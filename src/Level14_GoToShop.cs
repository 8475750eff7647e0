/*
 * The first time the player enters the trigger, the quest task completes. The player then moves
 * from the bike back onto foot: the bike HUD is shown, and the player is detached, placed at
 * playerRespawnPos and activated. The main camera's follow target and distances are then switched
 * to the player.
 */
using UnityEngine;

public class Level14_GoToShop : MonoBehaviour {

	public Transform playerRespawnPos;
	bool callOnce = true;
	public Transform playerBike;
	public GameObject dumyBike;
	Transform player;
	SmoothFollow smoothFollow;

	void Start(){

	}

	void OnTriggerEnter(Collider other){
		if(other.CompareTag("Player") && callOnce){
			callOnce = false;
			FindObjectOfType<QuestSystem>().TaskComplete(true);
			transform.GetChild(0).gameObject.SetActive(false);
			playerBike.GetComponent<BicycleLevel> ().hud.SetActive (true);
			player = playerBike.GetComponent<BicycleLevel> ().player.transform;
			// Detaching the player from the bike keeps them from moving with it afterwards.
			player.parent = null;
			player.position = playerRespawnPos.position;
			player.rotation = playerRespawnPos.rotation;
			player.gameObject.SetActive (true);
			// The MainCamera-tagged object must carry both SmoothFollow and Camera, or the next
			// lines fail.
			smoothFollow = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow> ();
			smoothFollow.GetComponent<Camera> ().fieldOfView = 40;
			smoothFollow.target = player.GetComponent<PlayerController> ().CamFollow;
			smoothFollow.LerpDistance = 3.5f;
			smoothFollow.TargetDistance = 3.5f;
			smoothFollow.height = 0.6f;
		}
	}
}
