// The start: does the engine's part for the study-and-quiz level. It builds the scene from the
// game's scripts, walks the player to the study, then clicks the answers read from standard input,
// one a line, and prints what the screen shows as it changes.
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name, typeof(RectTransform));
        if (parent != null) made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    static void Main()
    {
        Constants.selectedLevel = 2;
        GameObject complete = Make("LevelComplete", null, false), failed = Make("LevelFailed", null, false);

        GameObject panel = Make("ObjectivePanel");
        panel.AddComponent<ITweenMagic>();
        ObjectiveManager objectives = panel.AddComponent<ObjectiveManager>();
        objectives.Objective = Make("Objective", panel);
        objectives.ObjectiveText = objectives.Objective.AddComponent<Text>();
        objectives.closeButton = Make("CloseButton", panel);
        objectives.closeButton.AddComponent<Animator>();
        Make("Tutorials").AddComponent<TutorialManager>();
        Make("References").AddComponent<References>();

        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<SmoothFollow>();
        camera.AddComponent<ProtectFromWall>();
        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Animator>();
        player.AddComponent<CharacterController>();
        player.AddComponent<PlayerController>().CamFollow = Make("CamFollow", player).transform;
        camera.GetComponent<SmoothFollow>().target = player.GetComponent<PlayerController>().CamFollow;

        GameObject study = Make("Study", null, false);
        Make("Marker", study);
        study.AddComponent<Level2_GoToYourStudy>().playerSitPos = Make("Couch").transform;

        GameObject quizTask = Make("QuizTask", null, false);
        GameObject quizPanel = Make("MathQuiz", quizTask);
        quizPanel.AddComponent<CanvasGroup>().alpha = 0;
        MathQuiz quiz = quizPanel.AddComponent<MathQuiz>();
        quiz.quizes = new GameObject[6];
        for (int i = 0; i < 6; i++) quiz.quizes[i] = Make("Question" + (i + 1), quizPanel, false);
        quiz.answerGivenText = Make("Correct", quizPanel).AddComponent<Text>();
        quiz.questionNumbText = Make("Number", quizPanel).AddComponent<Text>();
        quiz.rightText = Make("Right", quizPanel).AddComponent<Animator>();
        quiz.wrongText = Make("Wrong", quizPanel).AddComponent<Animator>();

        QuestSystem quest = Make("QuestSystem").AddComponent<QuestSystem>();
        quest.tasks = new[] { study, quizTask };
        quest.levelCompletePanel = complete;
        quest.levelFailedPanel = failed;

        string[] shown = new string[5];
        void Show(float seconds)
        {
            UnityHost.Run(seconds);
            string[] screen = { objectives.Objective.activeInHierarchy ? objectives.ObjectiveText.text : null,
                quiz.questionNumbText.text, quiz.answerGivenText.text,
                complete.activeSelf ? "level complete" : null, failed.activeSelf ? "level failed" : null };
            for (int i = 0; i < screen.Length; i++)
                if (screen[i] != null && screen[i] != shown[i]) System.Console.WriteLine(shown[i] = screen[i]);
        }

        Show(0.1f);
        study.SendMessage("OnTriggerEnter", player.GetComponent<CharacterController>());
        Show(3.1f);
        for (int answered = 0; answered < 6; answered++)
        {
            string answer = System.Console.ReadLine();
            if (answer == null)
            {
                quiz.OnBackBtnClick();
                break;
            }
            quiz.OnAnswerClick(answer.Trim());
            Show(2.1f);
        }
        Show(2.5f);
    }
}
