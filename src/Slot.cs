/*
 * Acts as a drop target for items dragged with DragHandler and applies the matching pet care
 * action.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Slot : MonoBehaviour, IDropHandler
{
    /// <summary>
    /// The first child counts as the slot's item; an empty slot yields null.
    /// </summary>
    public GameObject item
    {
        get
        {
            if (transform.childCount > 0)
            {
                return transform.GetChild(0).gameObject;
            }
            return null;
        }
    }

    public PetHelp ph;

    public void OnDrop(PointerEventData eventData)
    {

        // The item is matched by its exact object name. The EventSystem raises the drop before the
        // drag ends, so the static item is still set at this point.
        if (DragHandler.itemBeingDragged.transform.name == "Oientment")
        {
            // The used item is hidden. Names that match no branch are ignored, and the item just
            // returns to its start position.
            DragHandler.itemBeingDragged.SetActive(false);
            ph.Ointment();
        }
        else if (DragHandler.itemBeingDragged.transform.name == "Bandage")
        {
            DragHandler.itemBeingDragged.SetActive(false);
            ph.Bandage();
        }
        else if (DragHandler.itemBeingDragged.transform.name == "Food")
        {
            DragHandler.itemBeingDragged.SetActive(false);
            ph.Eat();
        }
    }

    void Start()
    {

    }
}
