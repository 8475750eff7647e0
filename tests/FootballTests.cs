/*
 * Drives the football mini-game through a test scene. A shared pitch helper builds the ball with
 * its goal counter, a goal-hit object and two move points. Each test wires a kicker or keeper
 * controller to these, feeds swipes and simulated goal collisions, and advances the host clock. It
 * then checks ball angles, animator flags, scores and quest tasks. The save test expects the
 * keeper's round to be won only when fewer goals are conceded than the three the kick round
 * scored.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FootballTests : SceneTest
{
    GameObject ball, goalHit;
    Transform[] movePoints;

    /// <summary>
    /// Shared by both round types: kickRound goes into the counter's isKc flag and the controller's
    /// transform into pc. The two move points sit one unit left and right of the origin, and the
    /// keeper test expects a right dive to end exactly on the right one.
    /// </summary>
    GameObject Pitch(GameObject controller, bool kickRound)
    {
        ball = Make("FootBall");
        ball.AddComponent<Rigidbody>();
        GoalHitCount count = ball.AddComponent<GoalHitCount>();
        count.pc = controller.transform;
        count.isKc = kickRound;
        goalHit = Make("GoalHit");
        movePoints = new[] { Make("Left").transform, Make("Right").transform };
        movePoints[0].position = At(-1, 0, 0);
        movePoints[1].position = At(1, 0, 0);
        GoalText();
        return ball;
    }

    /// <summary>
    /// Scores without physics by sending the collision message straight to the ball, with the
    /// goal-hit object as the thing struck.
    /// </summary>
    void Goal() => ball.SendMessage("OnCollisionEnter", new Collision(goalHit.transform));

    [Fact]
    public void KicksFollowTheSwipeAndTheScoreGoesToTheDefendRound()
    {
        GameObject kicker = Make("Kicker", null, false);
        kicker.AddComponent<Animator>();
        KickController kick = kicker.AddComponent<KickController>();
        Pitch(kicker, true);
        Animator keeper = Make("Keeper").AddComponent<Animator>();
        kick.footBall = ball;
        kick.resetFootBallPos = Make("Spot").transform;
        kick.goalKeeper = keeper.transform;
        kick.movePoints = movePoints;
        kick.camTarget = Make("CamTarget").transform;
        // At 100 the assertions below expect the keeper to dive the same way as every swipe: MoveR
        // after a right swipe, MoveL after a left one, and neither after a straight one.
        kick.sameDirChance = 100;
        Level(3, kicker, Make("Defend", null, false));
        Begin();
        Assert.Same(kick.camTarget, follow.target);
        Assert.False(player.activeSelf);
        Assert.True(tutorial.KickTutorial.activeSelf);

        Swipe(100, 100);
        Assert.False(tutorial.KickTutorial.activeSelf);
        // A swipe of (100, 100) turns the ball to 290 degrees, (-100, 100) to 250 and (0, 100) to
        // 270, so each sideways swipe here shifts the heading 20 degrees from 270.
        Assert.Equal(290, ball.transform.eulerAngles.y, 2);
        Assert.True(keeper.GetBool("MoveR"));
        Assert.Single(sound.Source.played);
        Goal();
        UnityHost.Run(4);

        Swipe(-100, 100);
        Assert.Equal(250, ball.transform.eulerAngles.y, 2);
        Assert.True(keeper.GetBool("MoveL"));
        Assert.False(keeper.GetBool("MoveR"));
        Goal();
        UnityHost.Run(4);

        Swipe(0, 100);
        Assert.Equal(270, ball.transform.eulerAngles.y, 2);
        Assert.False(keeper.GetBool("MoveL") || keeper.GetBool("MoveR"));
        // Two goal messages arrive for the same kick, yet the final score is 3/5 from goals on
        // only the first three kicks, so a kick counts at most once.
        Goal();
        Goal();
        UnityHost.Run(4);
        for (int turn = 0; turn < 2; turn++)
        {
            Swipe(0, 100);
            UnityHost.Run(4);
        }

        // The same total is also expected in playerGoals, the field the save test below seeds with
        // 3.
        Assert.Equal("3/5", GameObject.Find("PlayerScore").GetComponent<Text>().text);
        Assert.Equal(3, references.playerGoals);
        // The next quest task is still hidden when the last kick's four seconds end, and it
        // appears two seconds later.
        Assert.False(quest.tasks[1].activeSelf);
        UnityHost.Run(2);
        Assert.True(quest.tasks[1].activeSelf);
    }

    /// <summary>
    /// Conceding 2 against the 3 scored wins and conceding 4 loses; a tie is not covered.
    /// </summary>
    [Theory]
    [InlineData(2, true)]
    [InlineData(4, false)]
    public void SavesRoundWinsWhenFewerGoalsAreConceded(int conceded, bool wins)
    {
        GameObject keeper = Make("Keeper", null, false);
        Animator dive = keeper.AddComponent<Animator>();
        DefendController defend = keeper.AddComponent<DefendController>();
        Pitch(keeper, false);
        Animator shooter = Make("Shooter").AddComponent<Animator>();
        defend.footBall = ball;
        defend.resetFootBallPos = Make("Spot").transform;
        defend.goalKicker = shooter.transform;
        defend.movePoints = movePoints;
        defend.camTarget = Make("CamTarget").transform;
        Level(3, keeper, Make("Next", null, false));
        // Stands in for a kick round that scored three, which the keeper must beat by conceding
        // fewer.
        references.playerGoals = 3;
        Begin();
        Assert.Equal("3/5", GameObject.Find("PlayerScore").GetComponent<Text>().text);

        // The shooter's kick flag is still off at 7.9 seconds and is on 0.1 seconds later.
        UnityHost.Run(7.9f);
        Assert.False(shooter.GetBool("Kick"));
        UnityHost.Run(0.1f);
        Assert.True(shooter.GetBool("Kick"));
        Assert.True(tutorial.DefendTutorial.activeSelf);
        // A right swipe hides the hint and starts a right dive; one second later the keeper stands
        // on the right move point and the dive flag is cleared.
        Swipe(100, 0);
        Assert.False(tutorial.DefendTutorial.activeSelf);
        Assert.True(dive.GetBool("MoveR"));
        UnityHost.Run(1);
        Assert.Equal(movePoints[1].position, keeper.transform.position);
        Assert.False(dive.GetBool("MoveR"));

        // Goals land on the first `conceded` kicks, and each kick is followed by six seconds of
        // host time, covering all five kicks of the round.
        for (int kick = 0; kick < 5; kick++)
        {
            if (kick < conceded) Goal();
            UnityHost.Run(6);
        }
        Assert.Equal(conceded + "/5", GameObject.Find("EnemyScore").GetComponent<Text>().text);
        Assert.Equal(wins, dive.GetBool("Victory"));
        Assert.Equal(wins, quest.tasks[1].activeSelf);
        Assert.Equal(!wins, failed.activeSelf);
    }

    /// <summary>
    /// With two points the keeper starts moving right. The first trigger at Point1 flips it to
    /// MoveL, and a second trigger at once changes nothing. After three seconds the same point
    /// flips it back to MoveR.
    /// </summary>
    [Fact]
    public void PatrollingKeeperTurnsAtEachPointOnce()
    {
        GameObject keeper = Make("Keeper");
        Animator animator = keeper.AddComponent<Animator>();
        keeper.AddComponent<GoalKeeperController>().movePoints = new[] { Make("Point0").transform, Make("Point1").transform };
        UnityHost.Frame(0.02f);
        Assert.True(animator.GetBool("MoveR"));

        Collider point = Make("Point1").AddComponent<BoxCollider>();
        keeper.SendMessage("OnTriggerEnter", point);
        Assert.True(animator.GetBool("MoveL"));
        Assert.False(animator.GetBool("MoveR"));
        keeper.SendMessage("OnTriggerEnter", point);
        Assert.False(animator.GetBool("MoveR"));
        UnityHost.Run(3);
        keeper.SendMessage("OnTriggerEnter", point);
        Assert.True(animator.GetBool("MoveR"));
    }
}
