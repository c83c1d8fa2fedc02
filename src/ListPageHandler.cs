/*
 * Implements IScrollHandler so the event system delivers scroll input here, alongside serialized
 * add and subtract events.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CoreSystem;
using CoreSystem.Expander;

public class ListPageHandler : CoreMonoBehaviour, IScrollHandler
{
    [SerializeField]
    ExpanderButtonEvent _OnAdd;
    [SerializeField]
    ExpanderButtonEvent _OnSub;

    void Start ()
    {
	}
	
	void Update () {
		
	}

    public void OnScroll(PointerEventData e)
    {
    }
}
