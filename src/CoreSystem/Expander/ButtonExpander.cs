/*
 * Button component that sends click, enter and exit pointer events as ButtonEventData carrying its
 * index, attached data and object. Interactability is kept in its own flag and copied to a Button
 * on the same object when there is one. The SetInteractable variants also gray the label, icon or
 * background. It can swap in a disabled sprite and restore the first one it saw.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

namespace CoreSystem.Expander
{
	/// <summary>
	/// ラベル・アイコン・チェック印を持つボタン。クリック（ポインタが乗る・離れる時も）で ButtonEventData をシーンが結んだ処理へ渡す。
	/// </summary>
	public class ButtonExpander : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
	{
		/// <summary>同じオブジェクトの Button（無ければ null）</summary>
		public Button ButtonTarget
		{
			// GetComponent runs on every access; interactable and SetInteractableAll both use this
			// property.
			get { return this.GetComponent<Button>(); }
		}

		[SerializeField]
		[SetComponent("Text")]
		public TextMeshProUGUI MLabelTarget;

		[SerializeField]
		[SetComponent("Icon")]
		public Image IconTarget;

		[SerializeField]
		[SetComponent("Check")]
		public GameObject CheckTarget;

		/// <summary>ボタンの番号</summary>
		public int buttonIndex;

		/// <summary>ボタンに付いたデータ（同じオブジェクトの ExpanderData、無ければボタンが載る枠（親）の物、それも無ければ付ける）</summary>
		public ExpanderData expanderData
		{
			get
			{
				ExpanderData ed = this.GetComponent<ExpanderData>();
				if (ed == null && this.transform.parent != null)
				{
					ed = this.transform.parent.GetComponent<ExpanderData>();
				}
				// When neither this object nor its parent has ExpanderData, one is added here. So
				// reading the property, as EventData does on each pointer event, can change the
				// object, and later reads then find it.
				return (ed != null) ? ed : this.gameObject.AddComponent<ExpanderData>();
			}
		}

		/// <summary>クリックで呼ぶ処理</summary>
		public ExpanderButtonEvent onClick = new ExpanderButtonEvent();

		/// <summary>ポインタが乗った時・離れた時に呼ぶ処理</summary>
		public ExpanderButtonEvent onEnter = new ExpanderButtonEvent();
		public ExpanderButtonEvent onExit = new ExpanderButtonEvent();

		/// <summary>使えない時の画像（SetSwapSpriteDisble で差し替える）</summary>
		[SerializeField]
		private Sprite _disableSprite;

		private Sprite _normalSprite;

		private bool _interactable = true;

		/// <summary>押せるか</summary>
		public bool interactable
		{
			get { return this._interactable; }
			set
			{
				// The flag is stored even without a Button, because OnPointerClick checks this
				// flag.
				this._interactable = value;
				if (this.ButtonTarget != null)
				{
					this.ButtonTarget.interactable = value;
				}
			}
		}

		public void SetInteractable(bool b)
		{
			this.interactable = b;
		}

		/// <summary>押せるかとラベルの色</summary>
		public void SetInteractableText(bool b)
		{
			this.interactable = b;
			if (this.MLabelTarget != null)
			{
				// Overwrites any label color set elsewhere: white when enabled, gray when not.
				this.MLabelTarget.color = b ? Color.white : Color.gray;
			}
		}

		/// <summary>押せるかとアイコン・ラベルの色</summary>
		public void SetInteractableIconText(bool b)
		{
			this.SetInteractableText(b);
			if (this.IconTarget != null)
			{
				this.IconTarget.color = b ? Color.white : Color.gray;
			}
		}

		/// <summary>押せるかと全ての表示の色</summary>
		public void SetInteractableAll(bool b)
		{
			// The variants nest: All colors the background and calls IconText, which calls Text.
			this.SetInteractableIconText(b);
			if (this.ButtonTarget != null && this.ButtonTarget.targetGraphic != null)
			{
				this.ButtonTarget.targetGraphic.color = b ? Color.white : Color.gray;
			}
		}

		public void SetActiveCheck(bool b)
		{
			if (this.CheckTarget != null)
			{
				this.CheckTarget.SetActive(b);
			}
		}

		public void SetActiveText(bool b)
		{
			if (this.MLabelTarget != null)
			{
				this.MLabelTarget.gameObject.SetActive(b);
			}
		}

		public void SetActiveIcon(bool b)
		{
			if (this.IconTarget != null)
			{
				this.IconTarget.gameObject.SetActive(b);
			}
		}

		/// <summary>ボタンの画像を使えない時の物に差し替える（false で戻す）</summary>
		public void SetSwapSpriteDisble(bool b)
		{
			Image image = this.GetComponent<Image>();
			if (image == null)
			{
				return;
			}
			// The first call saves the sprite showing at that moment as the normal one, and it is
			// never refreshed after that.
			if (this._normalSprite == null)
			{
				this._normalSprite = image.sprite;
			}
			// With no disabled sprite assigned, passing true keeps the normal sprite.
			image.sprite = (b && this._disableSprite != null) ? this._disableSprite : this._normalSprite;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			// Clicks are dropped while disabled or inactive, but enter and exit events are sent
			// regardless.
			if (!this._interactable || !this.isActiveAndEnabled)
			{
				return;
			}
			this.onClick.Invoke(this.EventData(eventData));
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			this.onEnter.Invoke(this.EventData(eventData));
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			this.onExit.Invoke(this.EventData(eventData));
		}

		private ButtonEventData EventData(PointerEventData eventData)
		{
			// A new object is built for every event, and reading expanderData may add a component.
			return new ButtonEventData
			{
				buttonIndex = this.buttonIndex,
				expanderData = this.expanderData,
				selectTarget = this.gameObject,
				eventData = eventData
			};
		}
	}
}
