/*
 * Invokes OnPress as soon as a pointer goes down on this UI object, without waiting for release.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class PressHandler : MonoBehaviour, IPointerDownHandler
{
    public UnityEvent OnPress = new UnityEvent();
    
    public void OnPointerDown(PointerEventData eventData)
    {
        OnPress.Invoke();
    }
}
