/*
 * Tests the six-question math quiz. Quiz builds the panel at zero alpha with six question objects,
 * two text fields and right and wrong animators, then starts level 2 and waits three seconds.
 * Answer feeds answers 2.02 seconds apart and waits once more at the end. Three or more right
 * answers complete the level, two fail it, and the back button fails it too.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuizTests : SceneTest
{
    MathQuiz quiz;
    Animator right, wrong;

    MathQuiz Quiz()
    {
        GameObject task = Make("QuizTask", null, false);
        GameObject panel = Make("MathQuiz", task);
        panel.AddComponent<CanvasGroup>().alpha = 0;
        quiz = panel.AddComponent<MathQuiz>();
        quiz.quizes = new GameObject[6];
        for (int i = 0; i < 6; i++) quiz.quizes[i] = Make("Question" + i, panel, false);
        quiz.answerGivenText = Make("Correct", panel).AddComponent<Text>();
        quiz.questionNumbText = Make("Number", panel).AddComponent<Text>();
        quiz.rightText = right = Make("Right", panel).AddComponent<Animator>();
        quiz.wrongText = wrong = Make("Wrong", panel).AddComponent<Animator>();
        Level(2, task);
        Begin();
        UnityHost.Run(3);
        return quiz;
    }

    void Answer(params string[] answers)
    {
        foreach (string answer in answers)
        {
            quiz.OnAnswerClick(answer);
            UnityHost.Run(2.02f);
        }
        // One more wait after the last answer so the quiz has reached its end before the
        // assertions read it.
        UnityHost.Run(2.02f);
    }

    [Fact]
    public void QuizCountsRightAnswersAndCompletesTheTask()
    {
        Quiz();
        Assert.Equal(1, quiz.GetComponent<CanvasGroup>().alpha);
        Assert.Equal("Question Number: 1/6", quiz.questionNumbText.text);
        Assert.True(quiz.quizes[0].activeSelf);
        // A second click before the two-second advance is ignored: after 2 and 7 only the right
        // pop fires and the count is 1.
        quiz.OnAnswerClick("2");
        quiz.OnAnswerClick("7");
        Assert.True(right.GetBool("pop"));
        Assert.False(wrong.GetBool("pop"));
        UnityHost.Run(2.02f);
        Assert.Equal("Question Number: 2/6", quiz.questionNumbText.text);
        Assert.Equal("Correct Answers: 1/6", quiz.answerGivenText.text);

        // One of these five answers is wrong, which fires the wrong pop and leaves the count at
        // 5/6.
        Answer("10", "4", "8", "-", "7");
        Assert.Equal("Correct Answers: 5/6", quiz.answerGivenText.text);
        Assert.True(wrong.GetBool("pop"));
        Assert.True(quest.isMissionCompleted);
        Assert.False(quiz.transform.parent.gameObject.activeSelf);
    }

    /// <summary>
    /// The two sets differ only in the third answer, so that answer alone moves the count from two
    /// to three.
    /// </summary>
    [Theory]
    [InlineData(new[] { "2", "10", "5", "1", "1", "1" }, true)]
    [InlineData(new[] { "2", "10", "1", "1", "1", "1" }, false)]
    public void ThreeRightAnswersWinAndTwoLose(string[] answers, bool wins)
    {
        Quiz();
        Answer(answers);
        Assert.Equal(wins, complete.activeSelf);
        Assert.Equal(!wins, failed.activeSelf);
    }

    [Fact]
    public void BackButtonFailsTheLevel()
    {
        Quiz();
        quiz.OnBackBtnClick();
        UnityHost.Run(2.02f);
        Assert.True(failed.activeSelf);
        Assert.False(complete.activeSelf);
    }
}
