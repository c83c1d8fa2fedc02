/*
 * Draws one town on the map. SetTown stores the facility and faction and shows or hides the
 * capital marker, SetTownEnable switches the dimmed look, and SelectMark shows the selection
 * marker. Each time the faction or the enabled flag changes, Draw works out the color again from
 * the faction's entry in the color array.
 */
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// マップの町の表示：勢力の色、首都の印、選択印、選べるかどうか（灰色）と当たり判定。
	/// </summary>
	public class TargetTownHandler : MonoBehaviour
	{
		[SerializeField]
		[SetComponent("town")]
		private SpriteRenderer _town;

		[SerializeField]
		[SetComponent("head")]
		private GameObject _head;

		[SerializeField]
		[SetComponent("mark")]
		private GameObject _mark;

		/// <summary>勢力ごとの色（シーンで設定、無い勢力は白）</summary>
		[SerializeField]
		private Color[] _dominionColors = new Color[0];

		/// <summary>当たり判定（同じオブジェクトの BoxCollider、無ければ付ける）</summary>
		public BoxCollider Collider
		{
			get
			{
				BoxCollider c = this.GetComponent<BoxCollider>();
				// Adds a BoxCollider when none is present, so every town has a hit area to size.
				return (c != null) ? c : this.gameObject.AddComponent<BoxCollider>();
			}
		}

		/// <summary>施設</summary>
		public string structure { get; private set; }

		/// <summary>勢力</summary>
		public int dominion { get; private set; }

		/// <summary>
		/// Starts enabled, so a town drawn by SetTown alone is in full color.
		/// </summary>
		private bool _enable = true;

		public void SetTown(string structure, int dominion, bool head)
		{
			this.structure = structure;
			this.dominion = dominion;
			if (this._head != null)
			{
				this._head.SetActive(head);
			}
			this.Draw();
		}

		/// <summary>選べる町か（選べない町は灰色）</summary>
		public void SetTownEnable(bool b)
		{
			this._enable = b;
			this.Draw();
		}

		public void SelectMark(bool b)
		{
			if (this._mark != null)
			{
				this._mark.SetActive(b);
			}
		}

		private void Draw()
		{
			if (this._town == null)
			{
				// Without a renderer nothing is colored, though the stored values are still
				// updated.
				return;
			}
			// Factions outside the array, including negative ones, use white; for example, faction
			// 2 uses the third color when three are set, and white when only two are set.
			Color c = (this.dominion >= 0 && this.dominion < this._dominionColors.Length) ? this._dominionColors[this.dominion] : Color.white;
			// A disabled town halves RGB and keeps alpha, so (1, 0.6, 0.2, 1) becomes (0.5, 0.3,
			// 0.1, 1).
			this._town.color = this._enable ? c : new Color(c.r * 0.5f, c.g * 0.5f, c.b * 0.5f, c.a);
		}
	}
}
