using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum SoundState { FOOTBALL, WATERLEAK }
}
