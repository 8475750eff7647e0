/*
 * Tests the quest flow and its UI helpers: objectives shown in turn with the level ending after
 * them, the objectives panel toggle, walk-to goals that complete their task once, tutorial hints
 * and the dialog box, the mission typewriter, and three animator state hooks. Each test registers
 * a level, advances host time and reads objective text, panel states and the complete or failed
 * screens.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestTests : SceneTest
{
    [Fact]
    public void QuestShowsEachObjectiveAndEndsTheLevel()
    {
        GameObject study = Make("Study", null, false), quiz = Make("Quiz", null, false);
        Level(2, study, quiz);
        UnityHost.Frame(0.02f);
        Assert.True(study.activeSelf);
        // The close button's blink runs for five seconds, then stops with the button resting at
        // 0.7 scale.
        Assert.Equal("Go and sit on the couch for your quiz preparation.", objectives.ObjectiveText.text);
        Animator blink = objectives.closeButton.GetComponent<Animator>();
        Assert.True(blink.enabled);
        UnityHost.Run(5);
        Assert.False(blink.enabled);
        Assert.Equal(At(.7f, .7f, .7f), objectives.closeButton.transform.localScale);

        // Each TaskComplete shows the next objective and task. After the last, the objective panel
        // closes and the complete screen shows, and a later call with false still raises the
        // failed screen.
        quest.TaskComplete();
        Assert.Equal("Answer atleast 3 questions right.", objectives.ObjectiveText.text);
        Assert.True(quiz.activeSelf);
        quest.TaskComplete();
        Assert.False(objectives.Objective.activeSelf);
        Assert.True(quest.isMissionCompleted);
        Assert.True(complete.activeSelf);
        Assert.False(failed.activeSelf);
        quest.TaskComplete(false);
        Assert.True(failed.activeSelf);
    }

    [Fact]
    public void VisibleSwapsTheCloseIconAndMovesThePanel()
    {
        Level(2, Make("Task", null, false));
        // With a 100-unit offset, the first Visible call shows the info icon with the panel at the
        // origin, and the second shows the down icon with the panel raised by the offset.
        objectives.GetComponent<ITweenMagic>().offset = At(0, 100, 0);
        objectives.infoIcon = new Sprite();
        objectives.downIcon = new Sprite();
        Image icon = objectives.closeButton.GetComponent<Image>();
        UnityHost.Frame(0.02f);
        objectives.Visible();
        Assert.Same(objectives.infoIcon, icon.sprite);
        Assert.Equal(At(0, 0, 0), objectives.transform.localPosition);
        objectives.Visible();
        Assert.Same(objectives.downIcon, icon.sprite);
        Assert.Equal(At(0, 100, 0), objectives.transform.localPosition);
    }

    [Fact]
    public void WalkToGoalsCompleteTheirTaskOnce()
    {
        GameObject study = Make("Study", null, false), sister = Make("Sister", null, false);
        GameObject end = Make("End", null, false), last = Make("Last", null, false);
        Make("Marker", study);
        Make("Marker", sister);
        Transform seat = Make("Seat").transform;
        seat.position = At(1, 0, 2);
        seat.eulerAngles = At(0, 90, 0);
        study.AddComponent<Level2_GoToYourStudy>().playerSitPos = seat;
        sister.AddComponent<Level8_GoToYourSister>();
        end.AddComponent<EndTrigger>();
        Level(2, study, sister, end, last);
        Begin();

        // Sitting copies the seat's position and 90-degree yaw to the player, turns off its
        // character controller and opens the next goal.
        Enter(study);
        Assert.Equal(seat.position, player.transform.position);
        Assert.Equal(90, player.transform.eulerAngles.y, 2);
        Assert.False(player.GetComponent<CharacterController>().enabled);
        Assert.True(sister.activeSelf);
        // Entering a finished goal again must not complete another task, so the following object
        // stays hidden.
        Enter(study);
        Assert.False(end.activeSelf);

        Enter(sister);
        Assert.True(end.activeSelf);
        Enter(sister);
        Assert.False(last.activeSelf);

        UnityHost.Frame(0.02f);
        // The end trigger shows its dialog and keeps the player busy; the box closes and the last
        // task opens between 2.9 and 3.1 seconds later.
        Enter(end);
        GameObject box = tutorial.Dialog.transform.GetChild(0).gameObject;
        Assert.True(box.activeSelf);
        Assert.Equal("Here you go!", tutorial.Dialog_Text.text);
        Assert.True(player.GetComponent<PlayerController>().isBusy);
        UnityHost.Run(2.9f);
        Assert.False(last.activeSelf);
        UnityHost.Run(0.2f);
        Assert.False(box.activeSelf);
        Assert.True(last.activeSelf);
    }

    [Fact]
    public void TutorialHintsAndDialogShowAndHide()
    {
        Level(1, Make("Task", null, false));
        tutorial.ShowOrHide(_tutorial.kickTutorial, true);
        Assert.True(tutorial.KickTutorial.activeSelf);
        tutorial.ShowOrHide(_tutorial.kickTutorial, false);
        Assert.False(tutorial.KickTutorial.activeSelf);

        tutorial.DialogBox(true, "Well done!");
        GameObject box = tutorial.Dialog.transform.GetChild(0).gameObject;
        Assert.True(box.activeSelf);
        Assert.Equal("Well done!", tutorial.Dialog_Text.text);
        // HideDialogueBox(1) keeps the box up at 0.9 seconds and hides it by 1.1.
        tutorial.StartCoroutine(tutorial.HideDialogueBox(1));
        UnityHost.Run(0.9f);
        Assert.True(box.activeSelf);
        UnityHost.Run(0.2f);
        Assert.False(box.activeSelf);
    }

    /// <summary>
    /// levelPrintText is not public, so reflection hands the typewriter the Text it writes to; the
    /// duplicate-panel test passes one Text to both panels.
    /// </summary>
    static MissionTypeWriterController Mission(Text printed)
    {
        GameObject panel = Make("Mission");
        panel.AddComponent<Canvas>();
        MissionTypeWriterController mission = panel.AddComponent<MissionTypeWriterController>();
        mission.closeButton = Make("Close", panel);
        typeof(MissionTypeWriterController).GetField("levelPrintText", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(mission, printed);
        return mission;
    }

    [Fact]
    public void MissionTextTypesLetterByLetterThenCloses()
    {
        Text printed = Make("Printed").AddComponent<Text>();
        MissionTypeWriterController mission = Mission(printed);
        UnityHost.Frame(0.02f);
        Assert.False(mission.closeButton.activeSelf);
        // The first letter appears at once and each further letter 0.06 seconds later. The panel
        // object tests false once it has been destroyed, about a second after the last letter.
        mission.StartCoroutine(mission.TypeWriter("Go!"));
        Assert.Equal("G", printed.text);
        UnityHost.Run(0.06f);
        Assert.Equal("Go", printed.text);
        UnityHost.Run(0.06f);
        Assert.Equal("Go!", printed.text);
        Assert.True(mission.gameObject);
        UnityHost.Run(1.1f);
        Assert.False(mission.gameObject);
    }

    [Fact]
    public void EmptyTextAndDuplicatePanelsCloseTheCanvas()
    {
        Text printed = Make("Printed").AddComponent<Text>();
        // Of two panels only the first keeps its canvas on; an empty text turns that canvas off at
        // once and the panel is not destroyed.
        MissionTypeWriterController first = Mission(printed), second = Mission(printed);
        UnityHost.Frame(0.02f);
        Assert.True(first.GetComponent<Canvas>().enabled);
        Assert.False(second.GetComponent<Canvas>().enabled);

        first.StartCoroutine(first.TypeWriter(""));
        Assert.False(first.GetComponent<Canvas>().enabled);
        UnityHost.Run(1.1f);
        Assert.True(first.gameObject);
    }

    [Fact]
    public void AnimatorStateHooksSetTheirTriggers()
    {
        Animator animator = Make("Kid").AddComponent<Animator>();
        // pickPlant's exit sets pickplantstill, pickpet's exit sets petstill and dropPlant's enter
        // sets normal.
        new pickPlant().OnStateExit(animator, new AnimatorStateInfo(), 0);
        new pickpet().OnStateExit(animator, new AnimatorStateInfo(), 0);
        new dropPlant().OnStateEnter(animator, new AnimatorStateInfo(), 0);
        Assert.True(animator.GetBool("pickplantstill"));
        Assert.True(animator.GetBool("petstill"));
        Assert.True(animator.GetBool("normal"));
    }
}
