/*
 * Lets a UI element be dragged with the pointer and then snaps it back to where it started. While
 * a drag runs, the static field exposes the dragged object so drop targets such as Slot can tell
 * what was dropped on them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragHandler : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    /// <summary>
    /// Static, so only one dragged item is tracked at a time; it is null outside a drag.
    /// </summary>
    public static GameObject itemBeingDragged;
    Vector3 startPosition;
    Transform startParent;

    public void OnBeginDrag(PointerEventData eventData)
    {
        itemBeingDragged = gameObject;
        startPosition = transform.position;
        startParent = transform.parent;
        // Turning raycasts off lets the pointer reach the drop target beneath the item, so that
        // target's OnDrop fires.
        GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        transform.position = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        itemBeingDragged = null;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // Every drag ends back at the start position, whether or not a slot accepted the item.
        transform.position = startPosition;
    }

    void Start()
    {
    }
}
