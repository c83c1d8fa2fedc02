/*
 * When the tag dropdown changes, resets the effect dropdown to its first entry and scrolls its
 * list back to row 0.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
	public class EffectTagSelect:MonoBehaviour
	{
		public EffectTestController 	master;
		public Dropdown					effectSelecter;

		public void OnValueChanged (int result)
		{
			// エフェクト選択を0へ更新して座標リセット
			effectSelecter.GetComponent<EffectSelect> ().posion = 0;
			effectSelecter.GetComponent<Dropdown>().value = 0;
			// Runs the coroutine on this component, not on the EffectSelect.
			base.StartCoroutine(effectSelecter.GetComponent<EffectSelect> ().ChangePosition ());
		}

	}
}
