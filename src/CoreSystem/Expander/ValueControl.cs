/*
 * Displays numbers or text in TextMeshPro labels. Each setter of value1, value2, max1 or min1
 * stores the value and redraws the formatted text. When an image is set and max1 exceeds min1, it
 * also sets the image fill from value1's position in that range.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 数値または文字を Text（TMP）に出す部品。
	/// 数値は format（{0}:value1 {1}:value2 {2}:max1 {3}:min1）で書き、targetImage が塗り潰し型なら value1 の割合で塗る。
	/// </summary>
	public class ValueControl : MonoBehaviour
	{
		[SerializeField]
		[SetComponent("Text")]
		public TextMeshProUGUI TextTarget;

		[SerializeField]
		[SetComponent("Text2")]
		public TextMeshProUGUI TextTarget2;

		[SerializeField]
		[SetComponent("Image")]
		public Image targetImage;

		/// <summary>数値の書式（シーンで設定）</summary>
		[SerializeField]
		public string format = "{0}";

		private double _value1;
		private double _value2;
		private double _max1;
		private double _min1;

		public double value1
		{
			get { return this._value1; }
			// Every numeric setter redraws at once, so setting all four values formats the text
			// four times.
			set { this._value1 = value; this.Draw(); }
		}

		public double value2
		{
			get { return this._value2; }
			set { this._value2 = value; this.Draw(); }
		}

		public double max1
		{
			get { return this._max1; }
			set { this._max1 = value; this.Draw(); }
		}

		public double min1
		{
			get { return this._min1; }
			set { this._min1 = value; this.Draw(); }
		}

		public string text
		{
			get { return (this.TextTarget != null) ? this.TextTarget.text : null; }
			set
			{
				if (this.TextTarget != null)
				{
					this.TextTarget.text = value;
				}
			}
		}

		public string text2
		{
			get { return (this.TextTarget2 != null) ? this.TextTarget2.text : null; }
			set
			{
				if (this.TextTarget2 != null)
				{
					this.TextTarget2.text = value;
				}
			}
		}

		public Color color
		{
			get { return (this.TextTarget != null) ? this.TextTarget.color : Color.white; }
			set
			{
				if (this.TextTarget != null)
				{
					this.TextTarget.color = value;
				}
			}
		}

		/// <summary>数値（value1）を入れる</summary>
		public void Set(double v)
		{
			this.value1 = v;
		}

		public void SetActive(bool b)
		{
			this.gameObject.SetActive(b);
		}

		private void Draw()
		{
			// The text setter does nothing when TextTarget is missing, so the formatting still
			// runs but nothing is shown.
			this.text = string.Format(this.format, this._value1, this._value2, this._max1, this._min1);
			// When max1 is not above min1 the fill is left as it was, which also avoids dividing
			// by zero.
			if (this.targetImage != null && this._max1 > this._min1)
			{
				// For example, min1 0, max1 200 and value1 50 give a fill of 0.25.
				this.targetImage.fillAmount = (float)((this._value1 - this._min1) / (this._max1 - this._min1));
			}
		}
	}
}
