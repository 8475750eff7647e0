// Plain stand-in for the outside swipe-input package: turns a press and release of the pointer into
// a swipe direction, readable for one frame. Only what the game's scripts call.
using UnityEngine;

public enum SwipeDirection { None, Left, Right, Up, LeftUp, RightUp }

public class SwipeManager : MonoBehaviour
{
    public static SwipeManager Instance;
    public float minSwipeLength = 50;

    // Eight 45-degree sectors from -180 to 180 degrees; the downward ones give None.
    static readonly SwipeDirection[] sectors = { SwipeDirection.Left, SwipeDirection.None, SwipeDirection.None, SwipeDirection.None,
        SwipeDirection.Right, SwipeDirection.RightUp, SwipeDirection.Up, SwipeDirection.LeftUp, SwipeDirection.Left };

    Vector3 pressPoint;
    SwipeDirection direction;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        direction = SwipeDirection.None;
        if (Input.GetMouseButtonDown(0))
        {
            pressPoint = Input.mousePosition;
        }
        if (Input.GetMouseButtonUp(0))
        {
            Vector3 move = Input.mousePosition - pressPoint;
            if (move.magnitude >= minSwipeLength)
            {
                direction = sectors[(int)System.Math.Round(System.Math.Atan2(move.y, move.x) * 4 / System.Math.PI) + 4];
            }
        }
    }

    public bool IsSwiping(SwipeDirection swipeDirection)
    {
        return direction == swipeDirection;
    }
}
