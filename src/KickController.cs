/*
 * Runs a five-shot penalty round where the player kicks and a goal keeper guesses a side. Start
 * hides the free player, switches the button panel to the shoot button, aims the camera at
 * camTarget and caches the score texts. Each up, right-up or left-up swipe calls KickBall, which
 * launches the ball, picks a keeper side and schedules ReShoot in 4 seconds. ReShoot updates the
 * score and resets ball and keeper. After five kicks it stores goalCount in References.playerGoals
 * for the defend round and completes the task.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class KickController : MonoBehaviour {
    public Transform camTarget;
    public GameObject footBall;
    public Transform resetFootBallPos;
    public float footBallForceUp = 1, footBallForceForward = 1;
    public int goalCount = 0,sameDirChance=25;
    public Transform goalKeeper;
    public Transform[] movePoints;
    public float keeperMoveSmoothing = 1;
    bool shootw8 = false;
    GameObject Player;
    SmoothFollow smoothFollow;
    Rigidbody footBallRb;
    Animator anime;
    GoalHitCount gh;
    Text goalPlayerText, goalEnemyText;
    int turns = 0;
    bool moveGoalKeeper=false;
    int moveKeeperIndex = 0;
    Vector3 originalKeeperPos;
    Transform goalTextObj;
    Animator goalHitText, goalMissText;
    // Use this for initialization
    void Start()
    {
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.ct2, false);
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.ct1, false);
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.run, false);
        SingletonForScripts<References>.Instance.ShowHideButton(ButtonType.shootButton, true);
        // A PlayerChar preference of 1 turns on one extra child of the shoot panel.
        if (PlayerPrefs.GetInt("PlayerChar") == 1)
        {
            SingletonForScripts<References>.Instance.shootPannel.transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
        }
        Player = GameObject.FindGameObjectWithTag("Player");
        // The walking player is hidden; this object's own Animator plays the kick.
        Player.SetActive(false);
        smoothFollow = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow>();
        smoothFollow.gameObject.GetComponent<ProtectFromWall>().enabled = false;
        smoothFollow.GetComponent<Camera>().fieldOfView = 60f;
        smoothFollow.target = camTarget;
        smoothFollow.LerpDistance = 2f;
        smoothFollow.TargetDistance = 2f;
        smoothFollow.height = 1f;
        GameObject.Find("Objective").SetActive(false);
        footBallRb = footBall.GetComponent<Rigidbody>();
        gh = footBall.GetComponent<GoalHitCount>();
        anime = GetComponent<Animator>();
        goalTextObj = GameObject.Find("GoalText").transform;
        goalPlayerText = goalTextObj.GetChild(0).GetComponent<Text>();
        goalEnemyText = goalTextObj.GetChild(1).GetComponent<Text>();
        goalHitText = goalTextObj.GetChild(2).GetComponent<Animator>();
        goalMissText = goalTextObj.GetChild(3).GetComponent<Animator>();
        // Only the keeper's position is saved; ReShoot puts it back there each turn.
        originalKeeperPos = goalKeeper.position;
        SingletonForScripts<TutorialManager>.Instance.ShowOrHide(_tutorial.kickTutorial, true);
    }

    // Update is called once per frame
    void Update()
    {
        // Swipes are read every frame, but KickBall ignores them until ReShoot clears shootw8.
        if (SwipeManager.Instance.IsSwiping(SwipeDirection.RightUp))
        {
            KickBall("right");
        }
        else if (SwipeManager.Instance.IsSwiping(SwipeDirection.LeftUp))
        {
            KickBall("left");
        }
        else if (SwipeManager.Instance.IsSwiping(SwipeDirection.Up))
        {
            KickBall("mid");
        }
        if (moveGoalKeeper)
        {
            // Reaching the point only clears the animator flags here; moveGoalKeeper stays true
            // until ReShoot.
            goalKeeper.position = Vector3.MoveTowards(goalKeeper.position, movePoints[moveKeeperIndex].position, Time.deltaTime*keeperMoveSmoothing);
            if (goalKeeper.position == movePoints[moveKeeperIndex].position)
            {
                goalKeeper.GetComponent<Animator>().SetBool("MoveR", false);
                goalKeeper.GetComponent<Animator>().SetBool("MoveL", false);
            }
        }
    }
    void KickBall(string dir)
    {
        if (shootw8 == false)
        {
            shootw8 = true;
            SingletonForScripts<TutorialManager>.Instance.ShowOrHide(_tutorial.kickTutorial, false);
            SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.FOOTBALL);
            Invoke("ReShoot",4);
            // dirInt encodes the kick as 0 for right, 1 for left and 2 for mid; moveKeeperIndex
            // uses the same numbers, but 2 is never used to index movePoints.
            int dirInt=0;// mid-2, right-0,left-1
            if (dir == "mid")
            {
                footBall.transform.eulerAngles = new Vector3(0, 270, 0);
                footBallRb.velocity+= footBallForceForward * footBall.transform.forward;
                footBallRb.velocity += footBallForceUp * footBall.transform.up;
                dirInt = 2;
            }
            else if (dir == "right")
            {
                footBall.transform.eulerAngles = new Vector3(0, 290, 0);
                footBallRb.velocity += footBallForceForward * footBall.transform.forward;
                footBallRb.velocity += footBallForceUp * footBall.transform.up;
                dirInt = 0;
            }
            else if (dir == "left")
            {
                footBall.transform.eulerAngles = new Vector3(0, 250, 0);
                footBallRb.velocity += footBallForceForward * footBall.transform.forward;
                footBallRb.velocity += footBallForceUp * footBall.transform.up;
                dirInt = 1;
            }
            anime.SetTrigger("Kick");
            turns += 1;
            // Random.Range with int bounds returns 1 to 100, so with sameDirChance 25 the keeper
            // follows the kick direction on 25 of 100 rolls.
            int chance = Random.Range(1, 101);
            if (chance <= sameDirChance)
            {
                // Following the kick, a right or left shot sends the keeper to the move point of
                // the same number, while a mid shot leaves the keeper where it stands.
                moveKeeperIndex = dirInt;
                if (moveKeeperIndex == 0 || moveKeeperIndex == 1)
                {
                    moveGoalKeeper = true;
                }
                else
                {
                    moveGoalKeeper = false;
                }

            }
            else
            {
                // Otherwise the keeper goes to the opposite index, and for a mid kick to a random
                // side, 0 or 1 with even odds; for example, a right kick (0) sends it to
                // movePoints[1].
                if (dirInt == 0)
                {
                    moveKeeperIndex = 1;

                }
                else if (dirInt == 1)
                {
                    moveKeeperIndex = 0;
                }
                else
                {
                    int sideChoice = Random.Range(0, 2);
                    if (sideChoice == 0)
                    {
                        moveKeeperIndex = 0;
                    }
                    else {
                        moveKeeperIndex = 1;
                    }
                }

                moveGoalKeeper = true;
            }
            // Index 0 sets MoveR and index 1 sets MoveL.
            if (moveGoalKeeper)
            {
                if (moveKeeperIndex == 0)
                {
                    goalKeeper.GetComponent<Animator>().SetBool("MoveR", true);
                }
                else
                {
                    goalKeeper.GetComponent<Animator>().SetBool("MoveL", true);
                }
            }
        }
    }
    void ReShoot()
    {
        // goalCount is not changed in this class; the text shows whatever value it holds.
        goalPlayerText.text = goalCount + "/5";
        if (turns >= 5)
        {
            // WinLose is always called with true here, so the task completes the same way whatever
            // the score.
            SingletonForScripts<References>.Instance.playerGoals = goalCount;
            StartCoroutine(WinLose(true));
        }
        else
        {
            // Clearing shootw8 lets the next swipe kick; unlike the defend round, no shot is
            // scheduled.
            shootw8 = false;
            // gh.doOnce false pops the hit text and true the miss text; it is reset to true before
            // the next kick.
            if (!gh.doOnce)
            {
                goalHitText.SetTrigger("pop");
            }
            else
            {
                goalMissText.SetTrigger("pop");
            }
            gh.doOnce = true;
            moveGoalKeeper = false;
            goalKeeper.GetComponent<Animator>().SetBool("MoveR", false);
            goalKeeper.GetComponent<Animator>().SetBool("MoveL", false);
            footBallRb.velocity = Vector3.zero;
            footBallRb.angularVelocity = Vector3.zero;
            footBall.transform.localPosition = resetFootBallPos.position;
            footBall.transform.localRotation = resetFootBallPos.localRotation;
            goalKeeper.position = originalKeeperPos;
        }
    }
    IEnumerator WinLose(bool win)
    {
        yield return new WaitForSeconds(2);
        if (win) { FindObjectOfType<QuestSystem>().TaskComplete(fake:true); }
        else { FindObjectOfType<QuestSystem>().TaskComplete(fake:false); }
    }
}
