/*
 * Reopens an effect dropdown and scrolls its opened list to a stored row. posion is public so
 * other components can reset it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace BattleSystem
{
	public class EffectSelect:MonoBehaviour
	{
		public EffectTestController		ctrl;
		int								index;
		[HideInInspector]
		public int								posion;
		private float			 	ysize =20f;	//描写用Y座標リサイズ比率

		public void OnValueChanged (int result)
		{
		}
		/// <summary>
		/// 再表示用コールバック
		/// </summary>
		public void CallBackClick()
		{
			PointerEventData ped = new PointerEventData(EventSystem.current);
			ped.button = PointerEventData.InputButton.Left;
			ExecuteEvents.Execute<IPointerClickHandler>(this.gameObject, ped, ExecuteEvents.pointerClickHandler);
			// Simulates a left click to open the dropdown, then positions the list.
			StartCoroutine ("ChangePosition");
		}

		/// <summary>
		/// リストのポジション補正
		/// </summary>
		/// <returns>The position.</returns>
		public IEnumerator ChangePosition ()
		{
			var rtf = this.gameObject;
			while (true) {
				// Searches under this object only and polls each frame until the path exists.
				var _rtf = rtf.transform.Find("Dropdown List/Viewport/Content");
				if (_rtf != null) {
					// Row offset times 20 units; for example, posion 0 puts the content at y 0.
					_rtf.localPosition = new UnityEngine.Vector3 (_rtf.localPosition.x, posion * ysize, _rtf.localPosition.z);
					CDebug.Logx (CDEnum.BTL,_rtf.gameObject.name+".localPosition="+_rtf.localPosition);
					yield break;
				}
				yield return 0;
			}
		}

	}
}
