/*
 * Relays pointer activity as string events that carry the id set by SetID. Entering, or clicking
 * without dragging, raises the enter event, and leaving raises the exit event. The id is null
 * until SetID is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using CoreSystem;
using CoreSystem.Expander;

public class InfoEventHandler : CoreMonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    [System.Serializable] public class TargetEvent : UnityEngine.Events.UnityEvent<string> { }

    string _id;

    [SerializeField] private TargetEvent _OnPointerEnter;
    [SerializeField] private TargetEvent _OnPointerExit;

    public void SetID(string i)
    {
        _id = i;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // A click that ends a drag raises nothing.
        if (!eventData.dragging)
        _OnPointerEnter.Invoke(_id);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        _OnPointerEnter.Invoke(_id);
    }
    public void OnPointerExit(PointerEventData eventData)
    {
        _OnPointerExit.Invoke(_id);
    }

    private void Awake()
    {
        
	}

    private void Start()
    {
        
	}

    private void Update()
    {
        
	}
}
