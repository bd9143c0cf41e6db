using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Makes a UI element draggable and tells its owner where the drag ended.
/// </summary>
public class UGUIForDrag : MonoBehaviour
{
    public Action<Vector2> EndDragDelegate;
    public Action<PointerEventData> EndDragDelegateEx;

    /// <summary>
    /// Off for elements that must not be dragged (empty slots).
    /// </summary>
    public bool drag = true;

    /// <summary>
    /// Called when the pointer lets go; only a draggable element reports the drop point.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!drag)
        {
            return;
        }
        if (EndDragDelegate != null)
        {
            EndDragDelegate(eventData.position);
        }
        if (EndDragDelegateEx != null)
        {
            EndDragDelegateEx(eventData);
        }
    }
}
