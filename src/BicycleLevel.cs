/*
 * Puts the player under this object as a hidden child and hides the first child of the MenuBar
 * object when one exists. It also points the main camera's SmoothFollow at camFollow with wall
 * protection off. When this trigger meets an object named GameStartPos, the quest task is
 * completed once and two marker children are hidden.
 */
using UnityEngine;
public class BicycleLevel : MonoBehaviour
{
    public Transform camFollow;
    [HideInInspector]
    public GameObject player,hud;
    SmoothFollow smoothFollow;
    bool callOnce=true;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        player.SetActive(false);
        // Parenting at zero local offset and identity rotation makes the hidden player travel with
        // this object.
        player.transform.parent = this.transform;
        player.transform.localPosition = Vector3.zero;
        player.transform.localRotation = Quaternion.identity;
        if (GameObject.FindGameObjectWithTag("MenuBar")) 
        { 
            hud=GameObject.FindGameObjectWithTag("MenuBar").transform.GetChild(0).gameObject;
            hud.SetActive(false);
        }
        smoothFollow = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow>();
        smoothFollow.gameObject.GetComponent<ProtectFromWall>().enabled = false;
        smoothFollow.GetComponent<Camera>().fieldOfView = 60f;
        smoothFollow.target = camFollow;
        smoothFollow.LerpDistance = 2.5f;
        smoothFollow.TargetDistance = 2.5f;
        smoothFollow.height = 1f;
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.transform.name=="GameStartPos" && callOnce)
        {
            // Clearing the flag first keeps repeated trigger contacts from completing the task
            // again.
            callOnce=false;
            FindObjectOfType<QuestSystem>().TaskComplete(true);
            transform.parent.GetChild(0).gameObject.SetActive(false);
            other.transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
