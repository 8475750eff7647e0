/*
 * When the player enters this trigger, it shows a Here you go! dialog that hides after 3 seconds,
 * stops the player's motion animation and marks the player busy. It then completes the quest task
 * 3 seconds later.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour {

    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            SingletonForScripts<TutorialManager>.Instance.DialogBox(true, "Here you go!");
            StartCoroutine(SingletonForScripts<TutorialManager>.Instance.HideDialogueBox(3f));
            Invoke("EndTask", 3);
            collider.gameObject.GetComponent<Animator>().SetFloat("motion", 0f);
            collider.gameObject.GetComponent<PlayerController>().isBusy = true;
        }
    }
    void EndTask()
    {
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
}
