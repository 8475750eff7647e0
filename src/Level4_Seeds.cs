/*
 * Runs a scripted seed-planting scene in which the dad walks through a list of points while the
 * player is locked in place. Awake moves the player to the init spot and, five seconds later, tags
 * the area as a drop place. PlantSeeds hides the gameplay UI, points the follow camera at
 * plantingCam and sends the dad to the first point. DadReached and Seedingdone are public and
 * meant to alternate, one per point, until the last point schedules EndTask, which restores UI,
 * targets and player control and completes the quest task.
 */
using UnityEngine;

public class Level4_Seeds : MonoBehaviour
{
    public GameObject area;
    public GameObject init;
    public GameObject arrow;
    public GameObject dad;
    public Transform[] points;
    public Transform plantingCam;

    /// <summary>
    /// Index into points, shared by PlantSeeds and Seedingdone; it starts at 0, so points must hold
    /// at least one entry.
    /// </summary>
    private int currentPoint = 0;

    private void Awake()
    {
        GameObject.FindGameObjectWithTag("Player").transform.CopyTransform(init.transform);
        // The tag is applied by name through Invoke five seconds after Awake.
        Invoke("reset", 5f);
    }

    void reset()
    {
        area.tag = "dropPlace";
    }

    public void PlantSeeds()
    {
        GetComponent<LevelTargets>().DisableTarget();
        FindObjectOfType<SmoothFollow>().target = plantingCam;
        arrow.SetActive(false);
        SingletonForScripts<References>.Instance.GamePlayUI.SetActive(false);
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = true;
        GameObject.FindWithTag("Player").transform.position = Vector3.zero;
        GameObject.FindWithTag("Player").transform.localEulerAngles = Vector3.zero;
        dad.SetActive(true);
        dad.GetComponent<Animator>().SetBool("Walk", true);
        dad.GetComponent<NavMeshAgent>().SetDestination(points[currentPoint].position);
    }

    public void Seedingdone()
    {
        // With three points, the third call makes this 3, which is not less than points.Length, so
        // EndTask runs two seconds later.
        currentPoint++;
        if (currentPoint < points.Length)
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
        dad.GetComponent<NavMeshAgent>().Stop();
        dad.GetComponent<Animator>().SetBool("Walk", false);
        dad.GetComponent<Animator>().SetTrigger("Plant");
    }

    void EndTask()
    {
        GetComponent<LevelTargets>().EnableTarget();
        SingletonForScripts<References>.Instance.GamePlayUI.SetActive(true);
        FindObjectOfType<InteractionManager>().isBussyinPicking = false;
        GameObject.FindWithTag("Player").GetComponent<PlayerController>().isBusy = false;
        FindObjectOfType<QuestSystem>().TaskComplete(true);
    }
}
