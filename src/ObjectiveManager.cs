/*
 * Objective manager helps to display objectives of each level on screen.
 * This information is necessary for users to know what he/she has to perform to complete the level.
 * 
 * */

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one objective line at a time for the current level. Each NextObjective call picks the
/// level's string array, displays the entry at the shared Number counter and then advances it. Once
/// the array is used up, the panel is hidden and the scene's level targets are disabled.
/// </summary>
public class ObjectiveManager : SingletonForScripts<ObjectiveManager> {

    public GameObject Objective;
    public Text ObjectiveText;
    /// <summary>
    /// Toggled by Visible. It starts false, so the first Visible call plays the reverse movement.
    /// </summary>
    public bool isvisible = false;
    public ITweenMagic Up;
    public ITweenMagic down;
    public GameObject closeButton;
    public Sprite infoIcon;
    public Sprite downIcon;
    /// <summary>
    /// Index of the next objective line to show. It starts at 0, is only ever incremented and is
    /// not reset anywhere in this class, so it counts calls across the life of this instance.
    /// </summary>
    int Number = 0;

    #region Level Targets

    /// <summary>
    /// Objective lines per level, shown in array order. Each array's length decides how many
    /// NextObjective calls a level takes before the panel closes.
    /// </summary>
    string[] Level1 = { "Pick up the toy basket from your room.", 
                        "Place it on the table.", 
                        "Pick up the toy.", 
                        "Place it on the table.",
                        "Pick up the car.",
                        "Place it on the table." };

    string[] Level2 = { "Go and sit on the couch for your quiz preparation.", 
                        "Answer atleast 3 questions right." };

    string[] Level3 = { "Go to the football park", 
                        "Shoot 3 successfull goals", 
                        "Defend 3 successfull goals" };

    string[] Level4 = { "Find the oldman.", 
                        "Now cross the road."};

    string[] Level5 = { "Go behind the grocery shop",
                        "Help the pet by applying ointment",
                        "Apply bandage on the pet" ,
                        "Give him something to eat" };

    string[] Level6 = { "Let's Make a pizza ,Grab pizza dough",
                        "Put in baking plate" ,
                        "Grab the sauce bottle",
                        "Put in plate.",
                        "Grab the cheese bottle",
                        "Put in Plate." ,
                        "Grab the baking plate",
                        "Put the plate in oven to Bake." ,
                        "Wait for the pizza to bake." };

    string[] Level7 = { "Go to the kitchen and place the candles on the cake.",
                        "Now pick up the cake.",
                        "Place it on the dining table.",
                        "Now pick up the balloons from the first floor.",
                        "Tie them to the dining table.",
                        "Go to the shop and buy a gift for your mom.",
                        "Pickup the gift.",
                        "Go back to the dining room and place it on the table for your mom." };

    string[] Level8 = { "Go to the bedroom for a game of Tic Tac Toe!",
                        "Win the game of Tic Tac Toe." };

    string[] Level9 = { "Go to the skate board",
                        "Collect all the rings in the stunt area" };

    string[] Level10 = { "Go pick the shovel.",
                        "Dig the area.",
                        "Bring bag of seeds and plant them in digged area..",
                        "Plant the seeds.",
                        "Take the watering can and water on the plants..",
                        "Water the seeds"};

    string[] Level11 = { "Water balloon fight with your friends" };

    string[] Level12 = { "Go to the RC track.", 
                        "Complete 2 laps on the RC track."};

    string[] Level13 = { "Go grab your bicycle",
                        "Ride to school"};

    string[] Level14 = { "Go to your bicycle",
                        "Go to shop to buy gift",
                        "Buy the gift from the counter", 
                        "Go to your bicycle",
                        "Go to the orphanage to donate gift"};


    string[] Level15 = { "Go To Girl's Room and Talk to your girl",
                        "Help Her in her Homework." };

    string[] Level16 = { "Take your car from parking ", 
                         "Go to your home."};

    string[] Level17 = { "Go Outside and Drive to bank To Get Cash for Donation ", 
                        "Go To Gift Shop To buy present for Kids. ",
                        "Put The Gift In Car. ",
                        "Go To Orphanage House and Give Donation to the CareTaker. " };

    string[] Level18 = { "Dog is in TV lounge. ",
                         "Take it to the Pet Show, Backside of your house. " };

    #endregion

    #region QuestSystem
    void OnEnable()
    {
        // The first objective waits until the quest system signals that initialization is done.
        QuestSystem.onInitializeDone += OnStart;
    }

    void OnDisable()
    {
        // Unsubscribing on disable keeps the event from calling into a disabled or destroyed
        // manager.
        QuestSystem.onInitializeDone -= OnStart;
    }

    void OnStart()
    {
        NextObjective();
    }
    #endregion


    public void NextObjective()
    {
        // LevelOrder maps the selected level slot to a 1-based level number, and subtracting 1
        // gives the case. For example, a stored value of 3 gives case 2 and shows Level3. Values
        // outside 1 to 18 match no case, so nothing changes.
        switch ((UserPrefs.LevelOrder[Constants.selectedLevel] - 1))
        {
            case 0:
                {
                    ShowText(Level1);
                    break;
                }
            case 1:
                {
                    ShowText(Level2);
                    break;
                }
            case 2:
                {
                    ShowText(Level3);
                    break;
                }

            case 3:
                {
                    ShowText(Level4);
                    break;
                }

            case 4:
                {
                    ShowText(Level5);
                    break;
                }

            case 5:
                {
                    ShowText(Level6);
                    break;
                }

            case 6:
                {
                    ShowText(Level7);
                    break;
                }

            case 7:
                {
                    ShowText(Level8);
                    break;
                }

            case 8:
                {
                    ShowText(Level9);
                    break;
                }
            case 9:
                {
                    ShowText(Level10);
                    break;
                }
            case 10:
                {
                    ShowText(Level11);
                    break;
                }
            case 11:
                {
                    ShowText(Level12);
                    break;
                }
            case 12:
                {
                    ShowText(Level13);
                    break;
                }
            case 13:
                {
                    ShowText(Level14);
                    break;
                }
            case 14:
                {
                    ShowText(Level15);
                    break;
                }
            case 15:
                {
                    ShowText(Level16);
                    break;
                }
            case 16:
                {
                    ShowText(Level17);
                    break;
                }
            case 17:
                {
                    ShowText(Level18);
                    break;
                }
        }
        
    }

    /// <summary>
    /// Shows array[Number] and advances Number, or closes the panel once Number has reached the
    /// end. With Level4, which has two lines, the first two calls show its lines and the third
    /// hides the objective and disables the targets.
    /// </summary>
    void ShowText(string[] array)
    {
        if (Number < array.Length)
        {
            // Blink the close button for 5 secs.
            closeButton.GetComponent<Animator>().enabled = true;
            // The method is looked up by name, so renaming DisableCloseButtonBlinking breaks this
            // without a compile error. Each call schedules its own stop, so a second objective
            // shown within 5 seconds can have its blinking stopped early.
            Invoke("DisableCloseButtonBlinking", 5);

            ObjectiveText.text = array[Number];
            Number++;
           
            
            // LevelTargets is optional. When one exists, it is told to assign a target after
            // Number has already moved on to the next line.
            if (FindObjectOfType<LevelTargets>())
            {
                FindObjectOfType<LevelTargets>().AssignTarget();
            }
        }
        else
        {
            // With no lines left, the whole objective panel is deactivated rather than left
            // showing stale text.
            Objective.SetActive(false);
            if (FindObjectOfType<LevelTargets>())
            {
                FindObjectOfType<LevelTargets>().DisableTarget();
            }
        }
        
    }

    /// <summary>
    /// Flips isvisible first, so exactly one of the two blocks below runs on each call.
    /// </summary>
    public void Visible()
    {
        isvisible = !isvisible;
        if (isvisible == true)
        {
            // The visible state uses the reverse tween and the info icon. SetNativeSize resizes
            // the button to fit the new sprite.
            GetComponent<ITweenMagic>().PlayReverseUIMovement();
            closeButton.GetComponent<Image>().sprite = infoIcon;
            closeButton.GetComponent<Image>().SetNativeSize();
        }

        if (isvisible == false)
        {
            // The hidden state uses the forward tween and the down icon.
            GetComponent<ITweenMagic>().PlayForwardUIMovement();
            closeButton.GetComponent<Image>().sprite = downIcon;
            closeButton.GetComponent<Image>().SetNativeSize();
        }

    }

    void DisableCloseButtonBlinking()
    {
        closeButton.GetComponent<Animator>().enabled = false;
        // Disabling the Animator leaves the button at whatever scale the blink had reached, so the
        // scale is set back to a fixed 0.7.
        closeButton.GetComponent<RectTransform>().localScale = new Vector3(.7f, .7f, .7f);
    }
}
