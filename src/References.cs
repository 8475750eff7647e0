using UnityEngine;

public enum ButtonType { ct1, ct2, run, shootButton, PickupButton, walk }

/// <summary>
/// The scene's shared UI, reached by every level's scripts.
/// </summary>
public class References : SingletonForScripts<References>
{
    public GameObject Fade;
    public GameObject shootPannel;
    public GameObject GamePlayUI;
    /// <summary>
    /// The control buttons, indexed by ButtonType.
    /// </summary>
    public GameObject[] buttons;
    /// <summary>
    /// Goals scored in the kick round, stored by KickController for the defend round.
    /// </summary>
    [HideInInspector]
    public int playerGoals;

    public void ShowHideButton(ButtonType type, bool value)
    {
        buttons[(int)type].SetActive(value);
    }
}
