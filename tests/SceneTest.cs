/*
 * Builds a scene of game objects wired the way a level's scripts expect, then drives it through
 * UnityHost frames and simulated input. The constructor clears the host's scene, Level builds the
 * shared managers, camera, player and quest, and the helpers feed in swipes, trigger entries and
 * drags. Level must run before Begin, Enter or any helper that needs the player or the quest. The
 * scene, Constants.selectedLevel and Input are static and shared, so the assembly turns off
 * parallel test runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Builds the scene parts that every level shares, with the fields a scene would set, and throws
// the scene away before each test.
public abstract class SceneTest
{
    protected QuestSystem quest;
    protected ObjectiveManager objectives;
    protected References references;
    protected TutorialManager tutorial;
    protected SoundManager sound;
    protected SmoothFollow follow;
    protected GameObject player, complete, failed;

    protected SceneTest()
    {
        UnityHost.Clear();
    }

    protected static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name, typeof(RectTransform));
        // A null parent leaves the object at the scene root.
        if (parent != null) made.transform.parent = parent.transform;
        // Inactive objects, such as the level complete and failed panels, stay hidden until a
        // script turns them on.
        made.SetActive(active);
        return made;
    }

    protected static Vector3 At(float x, float y, float z) => new Vector3(x, y, z);

    protected void Level(int slot, params GameObject[] tasks)
    {
        // Set before any component is added, so scripts reading the static level slot see this
        // test's value.
        Constants.selectedLevel = slot;
        complete = Make("LevelComplete", null, false);
        failed = Make("LevelFailed", null, false);

        GameObject panel = Make("ObjectivePanel");
        panel.AddComponent<ITweenMagic>();
        objectives = panel.AddComponent<ObjectiveManager>();
        objectives.Objective = Make("Objective", panel);
        objectives.ObjectiveText = objectives.Objective.AddComponent<Text>();
        objectives.closeButton = Make("CloseButton", panel);
        objectives.closeButton.AddComponent<Animator>().enabled = false;
        objectives.closeButton.AddComponent<Image>();

        tutorial = Make("Tutorials").AddComponent<TutorialManager>();
        tutorial.KickTutorial = Make("KickTutorial", null, false);
        tutorial.DefendTutorial = Make("DefendTutorial", null, false);
        tutorial.Dialog = Make("Dialog");
        Make("DialogBox", tutorial.Dialog, false);
        tutorial.Dialog_Text = Make("DialogText", tutorial.Dialog).AddComponent<Text>();

        references = Make("References").AddComponent<References>();
        // References holds exactly six buttons, indexed 0 to 5.
        references.buttons = new GameObject[6];
        for (int i = 0; i < 6; i++) references.buttons[i] = Make("Button" + i);
        references.GamePlayUI = Make("GamePlayUI");
        references.Fade = Make("Fade");
        // The fade starts fully transparent.
        references.Fade.AddComponent<CanvasGroup>().alpha = 0;
        references.Fade.AddComponent<StartFade>();

        GameObject camera = Make("Main Camera");
        // The MainCamera tag is what Camera.main looks up.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<ProtectFromWall>();
        follow = camera.AddComponent<SmoothFollow>();

        player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Animator>();
        player.AddComponent<CharacterController>();
        // CamFollow is a child of the player, created with the controller so the next lines can
        // read it.
        player.AddComponent<PlayerController>().CamFollow = Make("CamFollow", player).transform;
        player.AddComponent<HandPosition>().RightHand = Make("RightHand", player).transform;
        // Reads the PlayerController added above, so it must come after that line.
        follow.target = player.GetComponent<PlayerController>().CamFollow;

        Make("Swipe").AddComponent<SwipeManager>();
        GameObject speaker = Make("Sound");
        sound = speaker.AddComponent<SoundManager>();
        sound.Source = speaker.AddComponent<AudioSource>();
        // Empty clips, so the manager's clip fields are not null when a sound is played.
        sound.football = new AudioClip();
        sound.waterLeak = new AudioClip();
        Make("Interaction").AddComponent<InteractionManager>();

        quest = Make("QuestSystem").AddComponent<QuestSystem>();
        // The order of the params array is the quest's task order, starting at index 0.
        quest.tasks = tasks;
        quest.levelCompletePanel = complete;
        quest.levelFailedPanel = failed;
    }

    // Starts the quest, then the first task's scripts.
    protected static void Begin()
    {
        // Two frames of 0.02 seconds each.
        UnityHost.Frame(0.02f);
        UnityHost.Frame(0.02f);
    }

    // A press and a release of the pointer, and a frame for the scripts to read the swipe.
    protected static void Swipe(float x, float y)
    {
        // The press is at the origin, so the swipe vector equals (x, y); Swipe(0, 100), for
        // example, is an upward swipe of 100 units.
        Input.Press(At(0, 0, 0));
        UnityHost.Frame(0.02f);
        Input.Release(At(x, y, 0));
        UnityHost.Frame(0.02f);
        UnityHost.Frame(0.02f);
    }

    /// <summary>
    /// SendMessage calls OnTriggerEnter on every script of the trigger object, with the player's
    /// CharacterController as the collider, so Level must have made the player first.
    /// </summary>
    protected void Enter(GameObject trigger) => trigger.SendMessage("OnTriggerEnter", player.GetComponent<CharacterController>());

    // Unity's order of drag events, ending on the slot.
    protected static void Drag(DragHandler item, Slot slot)
    {
        // One pointer object is shared by all four events, always at (50, 50).
        PointerEventData pointer = new PointerEventData { position = At(50, 50, 0) };
        item.OnBeginDrag(pointer);
        item.OnDrag(pointer);
        slot.OnDrop(pointer);
        item.OnEndDrag(pointer);
    }

    // The football scoreboard: player's score, opponent's score, goal popup, miss popup.
    protected static void GoalText()
    {
        GameObject board = Make("GoalText");
        Make("PlayerScore", board).AddComponent<Text>();
        Make("EnemyScore", board).AddComponent<Text>();
        Make("Goal", board).AddComponent<Animator>();
        GameObject miss = Make("Miss", board);
        miss.AddComponent<Animator>();
        miss.AddComponent<Text>();
    }
}
