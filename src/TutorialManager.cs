/*
 * Tutorial manager helps to display free usage of 3d view of a game. 
 * 
 * These gameobjects are tutorials for various tools and scenarios used during the game.
 * 
 * */

using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Holds references to the tutorial overlay objects and a dialog box, and shows or hides them on
/// request. Every overlay field must be assigned in the scene, since ShowOrHide calls SetActive on
/// the chosen one without a null check.
/// </summary>
public class TutorialManager : SingletonForScripts<TutorialManager>
{
    public GameObject Level1Tutorial, Level2Tutorial;
    public GameObject Joystick;
    public GameObject UseButton;
    public GameObject PickUp;
    public GameObject Open;
    public GameObject Swipe;
    public GameObject Insects;
    public GameObject Snowballs;
    public GameObject Timer;
    public GameObject FoodTimerTutorial;
    public GameObject SnowmanOk;
    public GameObject SnowmanScale;
    public GameObject DuckTutorial;
    public GameObject ThrowBallTutorial;
    public GameObject KickTutorial;
    public GameObject DefendTutorial;
    public GameObject DragFoodTutorial;
    

    /// <summary>
    /// Only the first child of Dialog is toggled. Dialog itself stays active, so it needs at least
    /// one child.
    /// </summary>
    public GameObject Dialog;
    /// <summary>
    /// The label inside the dialog, which DialogBox overwrites on every call.
    /// </summary>
    public Text Dialog_Text;

    /// <summary>
    /// Maps each _tutorial value to its overlay and sets that overlay active or inactive to match
    /// Value. A value with no case does nothing. Only the named overlay changes, so showing one
    /// does not hide the others.
    /// </summary>
    public void ShowOrHide(_tutorial type, bool Value)
    {
        switch (type)
        {
            case _tutorial.Joystick:
                {
                    Joystick.SetActive(Value);
                    break;
                }
            case _tutorial.UseButton:
                {
                    UseButton.SetActive(Value);
                    break;
                }
            case _tutorial.PickUp:
                {
                    PickUp.SetActive(Value);
                    break;
                }
            case _tutorial.Open:
                {
                    Open.SetActive(Value);
                    break;
                }
            case _tutorial.swipe:
                {
                    Swipe.SetActive(Value);
                    break;
                }
            case _tutorial.Level1:
                {
                    Level1Tutorial.SetActive(Value);
                    break;
                }
            case _tutorial.Level2:
                {
                    Level2Tutorial.SetActive(Value);
                    break;
                }
            case _tutorial.insects:
                {
                    Insects.SetActive(Value);
                    break;
                }
            case _tutorial.snowballs:
                {
                    Snowballs.SetActive(Value);
                    break;
                }
            case _tutorial.timer:
                {
                    Timer.SetActive(Value);
                    break;
                }
            case _tutorial.foodTimer:
                {
                    FoodTimerTutorial.SetActive(Value);
                    break;
                }
            case _tutorial.snowmanOk:
                {
                    SnowmanOk.SetActive(Value);
                    break;
                }
            case _tutorial.snomanScale:
                {
                    SnowmanScale.SetActive(Value);
                    break;
                }
            case _tutorial.duckTutorial:
                {
                    DuckTutorial.SetActive(Value);

                    break;
                }
            case _tutorial.throwBallTutorial:
                {
                    ThrowBallTutorial.SetActive(Value);

                    break;
                }
            case _tutorial.kickTutorial:
                {
                    KickTutorial.SetActive(Value);

                    break;
                }
            case _tutorial.defendTutorial:
                {
                    DefendTutorial.SetActive(Value);

                    break;
                }
            case _tutorial.dragFoodTutorial:
                {
                    DragFoodTutorial.SetActive(Value);
                    break;
                }
        }
    }

    /// <summary>
    /// The text is written even when value is false, so hiding with a new string also replaces the
    /// text seen at the next show.
    /// </summary>
    public void DialogBox(bool value, string text)
    {
        Dialog.transform.GetChild(0).gameObject.SetActive(value);
        Dialog_Text.text = text;
    }

    void HideDialogBox()
    {
        // The same hide as the coroutine's last step, but immediate.
        Dialog.transform.GetChild(0).gameObject.SetActive(false);
    }

    /// <summary>
    /// Must be run with StartCoroutine. It hides after time seconds regardless of later calls, so a
    /// dialog reopened during the wait disappears anyway. For example, a dialog shown again at 2 s
    /// is still hidden at 3 s by a 3 s hide started at 0 s.
    /// </summary>
    public  IEnumerator HideDialogueBox(float time)
    {
        yield return new WaitForSeconds(time);
        Dialog.transform.GetChild(0).gameObject.SetActive(false);
    }







}
