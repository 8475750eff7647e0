/*
 * Highlights toys one at a time: each NextToy call disables the previous toy's collider and glow
 * child and enables the next toy's. After the last toy, EndLevel runs one second later unless
 * taskEndCheck is set. EndLevel hides the VirtualKidsMom family objects, shows mom clapping, moves
 * the player to playerPosition, fades and completes the quest task.
 */
using UnityEngine;
public class CleanRoom : MonoBehaviour
{
    public GameObject[] toys;
    int i=0;
    public GameObject[] cakeCandles;
    public bool taskEndCheck;
    public GameObject mom;
    public Transform playerPosition;
    GameObject player;
    void Start()
    {
        NextToy();
    }
    void Update()
    {
    }
    void EndLevel()
    {
        foreach(GameObject family in GameObject.FindGameObjectsWithTag("Family"))
        {
            if (family.name.Contains("VirtualKidsMom"))
            {
                family.SetActive(false);
            }
        }
        mom.SetActive(true);
        mom.GetComponent<Animator>().SetBool("clapping",true);
        player = GameObject.FindWithTag("Player");
        player.transform.position = playerPosition.position;
        player.transform.eulerAngles = playerPosition.eulerAngles;
        StartCoroutine(SingletonForScripts<References>.Instance.Fade.GetComponent<StartFade>().StartFading(1));
        FindObjectOfType<QuestSystem>().TaskComplete();
    }
    public void NextToy()
    {
        // i counts the toys already enabled, so toys[i - 1] is the current one. With three toys,
        // the fourth call disables toys[2] and then ends the level, and with an empty array the
        // first call from Start goes straight to ending.
        if (i - 1 >= 0)
        {
            toys[i - 1].GetComponent<BoxCollider>().enabled = false;
            if (toys[i - 1].transform.FindChild("glow"))
            {
                toys[i - 1].transform.FindChild("glow").gameObject.SetActive(false);
            }
        }
        if (i >= toys.Length)
        {
            if (!taskEndCheck) Invoke("EndLevel", 1f); return;
        }
        toys[i].GetComponent<BoxCollider>().enabled = true;
        if (toys[i].transform.FindChild("glow"))
        {
            toys[i].transform.FindChild("glow").gameObject.SetActive(true);
        }
        i++;
    }
}
