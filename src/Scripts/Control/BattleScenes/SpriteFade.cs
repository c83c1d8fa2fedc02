/*
 * Spins this UI element one full turn every two seconds at a constant rate, repeating forever once
 * it starts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem {
	public class SpriteFade : MonoBehaviour {
		[SerializeField]
		private float delay;

		private void Start() {
			GetComponent<RectTransform>().DOLocalRotate(new Vector3(0f, 0f,- 360f), 2f, RotateMode.FastBeyond360)
				.SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
		}

		private void Update() {
		}
	}
}
