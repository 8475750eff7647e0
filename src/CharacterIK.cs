using UnityEngine;

public class CharacterIK : MonoBehaviour
{
    public int LevelNo;
    public bool isActiveIK;
}
