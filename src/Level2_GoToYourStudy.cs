using UnityEngine;

public class Level2_GoToYourStudy : MonoBehaviour {

    public Transform playerSitPos;
    Transform player;
    bool callOnce=true;
	// Use this for initialization
	void Start () {
	
	}


    void OnTriggerEnter(Collider other)
    {
        // callOnce limits the sit pose and TaskComplete to the player's first entry.
        if (other.CompareTag("Player") && callOnce) { 
        
            callOnce=false;
            player = other.transform;
            player.GetComponent<Animator>().SetTrigger("piano");
            player.position = playerSitPos.position;
            player.rotation = playerSitPos.rotation;
            // The controller is disabled after placing the player, so it no longer moves them off
            // the seat.
            player.GetComponent<CharacterController>().enabled = false;
            FindObjectOfType<QuestSystem>().TaskComplete(true);
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }

}
