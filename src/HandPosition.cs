using UnityEngine;

public class HandPosition : MonoBehaviour
{
    public Transform RightHand;
}
