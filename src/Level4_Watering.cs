/*
 * Runs a scripted watering scene in which the dad walks to each entry of points, waters there,
 * then moves on. Awake sets up per level and tags the area as a drop place after five seconds.
 * Start adjusts the on-screen buttons and the camera target. WateringCan locks the player and
 * starts the walk. DadReached, on arrival, turns on IK, stops the agent, plays the water animation
 * and sound. WateringDone turns IK off, stops the looped sound and either heads to the next point
 * or schedules EndTask. EndTask restores play, completes the quest task and updates saved
 * progress.
 */
using UnityEngine;

public class Level4_Watering : MonoBehaviour
{
    public Transform init;
    public GameObject area;
    public GameObject arrow;
    public GameObject waterCam;
    public GameObject dad;

    private int currentPoint = 0;
    public Transform[] points;

    public Material joggingTexure;

    private bool won;

    private void Awake()
    {
        // Only level 10 repositions the player here. Level 6 instead swaps the dad's material on
        // the child named "man", and any other level does neither.
        if (Constants.selectedLevel == 10)
        {
            GameObject.FindGameObjectWithTag("Player").transform.CopyTransform(init);
        }
        else if (Constants.selectedLevel == 6)
        {
            dad.transform.FindChild("man").GetComponent<Renderer>().material = joggingTexure;
        }
        Invoke("SetTag", 5f);
    }

    private void Start()
    {
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.PickupButton, false);
        FindObjectOfType<SmoothFollow>().target = GameObject.Find("CameraFollow").transform;
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.walk, true);
        // Sets the dad's IK component to level number 3, whatever level is selected.
        dad.GetComponent<CharacterIK>().LevelNo = 3;
    }

    void SetTag()

    {
        area.tag = "dropPlace";
    }

    public void WateringCan()
    {
        SingletonForScripts<References>.Instance.GamePlayUI.SetActive(false);
        GetComponent<LevelTargets>().DisableTarget();
        waterCam.SetActive(true);
        arrow.SetActive(false);
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
        // Zeroing "motion" stops the player's locomotion animation before the player is moved to
        // the origin.
        GameObject.FindWithTag("Player").GetComponent<Animator>().SetFloat("motion", 0f);
        GameObject.FindWithTag("Player").transform.position = Vector3.zero;
        GameObject.FindWithTag("Player").transform.localEulerAngles = Vector3.zero;
        dad.SetActive(true);
        dad.GetComponent<Animator>().SetBool("Walk", true);
        dad.GetComponent<NavMeshAgent>().SetDestination(points[currentPoint].position);
    }

    public void WateringDone()
    {
        dad.GetComponent<CharacterIK>().isActiveIK = false;
        SingeltonBase<SoundManager>.Instance.StopLoopedSound();
        currentPoint++;
        // An unassigned slot counts as the end of the route, so the sequence finishes early at the
        // first null point.
        if (currentPoint < points.Length && points[currentPoint])
        {
            dad.GetComponent<NavMeshAgent>().Resume();
            dad.GetComponent<Animator>().SetBool("Walk", true);
            dad.GetComponent<NavMeshAgent>().SetDestination(points[currentPoint].position);
        }
        else
            Invoke("EndTask", 2f);
    }

    public void DadReached()
    {
        dad.GetComponent<CharacterIK>().isActiveIK = true;
        dad.GetComponent<NavMeshAgent>().Stop();
        dad.GetComponent<Animator>().SetBool("Walk", false);
        dad.GetComponent<Animator>().SetTrigger("Water");
        SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.WATERLEAK);
    }

    void EndTask()
    {
        // The won flag lets the body run once, so a repeated EndTask call cannot complete the task
        // again or bump watered twice.
        if (!won)
        {
            GetComponent<LevelTargets>().EnableTarget();
            SingletonForScripts<References>.Instance.GamePlayUI.SetActive(true);
            won = true;
            waterCam.SetActive(false);
            dad.SetActive(false);
            GameObject.FindWithTag("Player").transform.CopyTransform(init);
            FindObjectOfType<QuestSystem>().TaskComplete(true);
            GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
            // Marks progress in UserPrefs: isDug is set, and watered counts each completed
            // watering.
            UserPrefs.isDug = true;
            UserPrefs.watered++;
        }
    }
}
