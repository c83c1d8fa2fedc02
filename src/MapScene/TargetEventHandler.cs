/*
 * Receives pointer, selection, scroll and drag events from the EventSystem for a map target and
 * passes them on. Click, enter, exit and select go to UnityEvents assigned in the inspector, while
 * begin-drag, drag and scroll go to the linked MapTargetHandler.
 */
using System;
using DataSet;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using static UserDataSet;
using UnityEngine.Events;
using CoreSystem;

namespace MapScene
{
	public class TargetEventHandler : CoreMonoBehaviour
		, IPointerClickHandler, IEventSystemHandler
		, ISelectHandler, IDeselectHandler
		, IPointerEnterHandler, IPointerExitHandler
		, IScrollHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		[SerializeField] protected Material _normal;
		[SerializeField] protected Material _select;
		[SerializeField] private MapTargetHandler _MapTargetHandler;

		public bool IsSelected = false;
		
		#region EventHandler
		/// <summary>
		/// Serializable subclasses let these generic UnityEvents show up in the inspector.
		/// </summary>
		[Serializable] public class TargetEvent : UnityEvent<PointerEventData> {}
		[Serializable] public class TargetEventB : UnityEvent<BaseEventData> {}
		[SerializeField] private TargetEvent _OnPointerClick = null;
		[SerializeField] private TargetEvent _OnPointerEnter = null;
		[SerializeField] private TargetEventB _OnSelect = null;
		[SerializeField] private TargetEvent _OnPointerExit = null;
		/// <summary>
		/// A click that ends a drag is ignored, so dragging across the map does not also count as a
		/// click.
		/// </summary>
		public void OnPointerClick(PointerEventData eventData){
			//タッチの左クリックの処理
			if (!eventData.dragging) _OnPointerClick.Invoke(eventData);
		}
		public void OnPointerEnter(PointerEventData eventData)
		{
			_OnPointerEnter.Invoke(eventData);
		}
		public void OnPointerExit(PointerEventData eventData)
		{
			_OnPointerExit.Invoke(eventData);
		}
		public void OnDeselect(BaseEventData eventData)
		{
		}
		public void OnSelect(BaseEventData eventData){
			_OnSelect.Invoke(eventData);
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			// _MapTargetHandler must be assigned in the inspector; drag and scroll events go
			// straight to it.
			_MapTargetHandler.OnBeginDrag(eventData);
		}

		public void OnDrag(PointerEventData eventData)
		{
			_MapTargetHandler.OnDrag(eventData);
		}
		
		//ドラッグスクロールの処理
		public void OnScroll(PointerEventData eventData)
		{
			_MapTargetHandler.OnScroll(eventData);
		}

		public void OnEndDrag(PointerEventData eventData)
		{
		}
		#endregion

		private void Awake()
		{
		}

		// Use this for initialization
		void Start()
		{
		}

		// Update is called once per frame
		void Update()
		{

		}

	}

}
