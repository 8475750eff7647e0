/*
 * Runs a five-shot penalty round where the player swipes to move this goal keeper. Each kick
 * launches the ball in a random direction and schedules ReShoot 4 seconds later. During that time
 * one left or right swipe sends the keeper toward a move point. ReShoot then shows hit or
 * Defended, resets ball and keeper, and kicks again 2 seconds later. After five kicks the player's
 * goals stored in References are compared with goalCount to decide win or loss.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DefendController : MonoBehaviour {
    public Transform camTarget;
    public GameObject footBall;
    public Transform resetFootBallPos;
    public float footBallForceUp=1, footBallForceForward=1;
    public int goalCount=0;
    public Transform goalKicker;
    public Transform[] movePoints;
    public float keeperMoveSmoothing=1;
    /// <summary>
    /// shootw8 is true from a kick until ReShoot and gates both swipe input and new kicks; defendw8
    /// allows one keeper dive per shot.
    /// </summary>
    bool shootw8 = false, defendw8 = false;
    GameObject Player;
    SmoothFollow smoothFollow;
    Rigidbody footBallRb;
    Animator anime;
    GoalHitCount gh;
    Text goalPlayerText, goalEnemyText;
    /// <summary>
    /// turns counts kicks taken; ReShoot ends the round once it reaches 5.
    /// </summary>
    int turns = 0;
    bool moveGoalKeeper=false;
    int moveKeeperIndex = 0;
    Vector3 originalKeeperPos;
    Transform goalTextObj;
    Animator goalHitText,goalMissText;
    public float invokeTime=1;
    // Use this for initialization
    void Start()
    {
        smoothFollow = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<SmoothFollow>();
        smoothFollow.gameObject.GetComponent<ProtectFromWall>().enabled = false;
        smoothFollow.GetComponent<Camera>().fieldOfView = 60f;
        smoothFollow.target = camTarget;
        smoothFollow.LerpDistance = 2f;
        smoothFollow.TargetDistance = 2f;
        smoothFollow.height = 1.7f;
        footBallRb = footBall.GetComponent<Rigidbody>();
        gh = footBall.GetComponent<GoalHitCount>();
        anime = GetComponent<Animator>();
        goalTextObj = GameObject.Find("GoalText").transform;
        goalPlayerText = goalTextObj.GetChild(0).GetComponent<Text>();
        goalEnemyText = goalTextObj.GetChild(1).GetComponent<Text>();
        goalHitText = goalTextObj.GetChild(2).GetComponent<Animator>();
        goalMissText=goalTextObj.GetChild(3).GetComponent<Animator>();
        goalMissText.GetComponent<Text>().text = "Defended";
        originalKeeperPos = transform.position;
        goalPlayerText.text = SingletonForScripts<References>.Instance.playerGoals + "/5";
        // The first shot comes 8 seconds after start; later ones are scheduled by ReShoot 2
        // seconds after each reset.
        Invoke("KickBall", 8);
        SingletonForScripts<TutorialManager>.Instance.ShowOrHide(_tutorial.defendTutorial, true);
    }

    // Update is called once per frame
    void Update()
    {
        // Swipes only count while a shot is in flight, between KickBall and ReShoot.
        if (shootw8 != false)
        {
            if (SwipeManager.Instance.IsSwiping(SwipeDirection.Right))
            {
                DefendBall(0);//right(0)
            }
            else if (SwipeManager.Instance.IsSwiping(SwipeDirection.Left))
            {
                DefendBall(1);//left(1)
            }
        }
        if (moveGoalKeeper)
        {
            // MoveTowards steps at most keeperMoveSmoothing units per second and lands exactly on
            // the point, so the equality check below can end the move and clear both animator
            // flags.
            transform.position = Vector3.MoveTowards(transform.position, movePoints[moveKeeperIndex].position, Time.deltaTime*keeperMoveSmoothing);
            if (transform.position == movePoints[moveKeeperIndex].position)
            {
                moveGoalKeeper = false;
                GetComponent<Animator>().SetBool("MoveR", false);
                GetComponent<Animator>().SetBool("MoveL", false);
            }
        }
    }
    void KickBall()
    {
        if (shootw8 == false)
        {
            // Random.Range with int bounds excludes 3, so direction is 0, 1 or 2, giving a ball
            // yaw of 290, 250 or the straight 270.
            int direction = Random.Range(0, 3);// 0-right, 1-left
            shootw8 = true;
            SingeltonBase<SoundManager>.Instance.PlaySound(GameManager.SoundState.FOOTBALL);
            // ReShoot runs 4 seconds after every kick, so each turn lasts that long whatever the
            // swipe.
            Invoke("ReShoot", 4);
            if (direction == 2)
            {
                footBall.transform.eulerAngles = new Vector3(0, 270, 0);
                // Velocity is added to what the rigidbody already has; ReShoot zeroes it before
                // the next kick.
                footBallRb.velocity += footBallForceForward * footBall.transform.forward;
                footBallRb.velocity += footBallForceUp * footBall.transform.up;
            }
            else if (direction == 0)
            {
                footBall.transform.eulerAngles = new Vector3(0, 290, 0);
                footBallRb.velocity += footBallForceForward * footBall.transform.forward;
                footBallRb.velocity += footBallForceUp * footBall.transform.up;
            }
            else if (direction == 1)
            {
                footBall.transform.eulerAngles = new Vector3(0, 250, 0);
                footBallRb.velocity += footBallForceForward * footBall.transform.forward;
                footBallRb.velocity += footBallForceUp * footBall.transform.up;
            }
            goalKicker.GetComponent<Animator>().SetTrigger("Kick");
            turns += 1;
        }
    }
    void DefendBall(int dir)
    {
        if (defendw8 == false)
        {
            defendw8 = true;
            SingletonForScripts<TutorialManager>.Instance.ShowOrHide(_tutorial.defendTutorial, false);
            // Only 0 and 1 arrive from Update: a right swipe moves the keeper to movePoints[1] and
            // a left swipe to movePoints[0].
            if (dir == 2)
            {
                moveGoalKeeper = false;
            }
            else if (dir == 0)
            {
                moveKeeperIndex = 1;
                moveGoalKeeper = true;
                anime.SetBool("MoveR",true);
            }
            else if (dir == 1)
            {
                moveKeeperIndex = 0;
                moveGoalKeeper = true;
                anime.SetBool("MoveL", true);
            }
        }
    }
    void ResetTime()
    {
        Time.timeScale = 1;
    }
    void ReShoot()
    {
        // goalCount is read here but not changed in this class.
        goalEnemyText.text = goalCount + "/5";
        if (turns >= 5)
        {
            // A tie goes to the player: with 3 player goals and 3 conceded the comparison holds
            // and the round is won.
            if (SingletonForScripts<References>.Instance.playerGoals >= goalCount)
            {
                StartCoroutine(WinLose(true));
                anime.SetTrigger("Victory");
            }
            else
            {
                StartCoroutine(WinLose(false));
            }
        }
        else
        {
            shootw8 = false;
            defendw8 = false;
            // gh.doOnce false pops the hit text, and true pops the miss text that Start set to
            // read Defended; the flag is set back to true for the next shot.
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
            anime.SetBool("MoveR", false);
            anime.SetBool("MoveL", false);
            footBallRb.velocity = Vector3.zero;
            footBallRb.angularVelocity = Vector3.zero;
            footBall.transform.localPosition = resetFootBallPos.position;
            footBall.transform.localRotation = resetFootBallPos.localRotation;
            // The keeper snaps back to its start so every dive begins from the same place.
            transform.position = originalKeeperPos;
            Invoke("KickBall", 2);
        }
    }
    IEnumerator WinLose(bool win)
    {
        yield return new WaitForSeconds(2);
        // After a 2 second wait the win flag is passed as TaskComplete's fake argument.
        if (win) { FindObjectOfType<QuestSystem>().TaskComplete(fake:true); }
        else { FindObjectOfType<QuestSystem>().TaskComplete(fake:false); }
    }
}
