/*
 * Page slider for lists. SetMax or SetMaxHight compute the last page, which sets the slider range
 * and hides the slider when there is only one page. User moves of the slider update page and
 * notify the registered listener.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 頁送りスライダーの相手（頁が変わると呼ばれる）。
	/// </summary>
	public interface IValuePagesSlider2Control
	{
		void OnPageSlider(float f);
	}

	/// <summary>
	/// 一覧の頁送りスライダー。項目数と1頁の数から頁数を決め、動かすと相手の OnPageSlider を呼ぶ。
	/// </summary>
	public class ValuePagesSlider2Control : MonoBehaviour
	{
		// 同じオブジェクトの Slider（無ければ null）
		private Slider _slider
		{
			get { return this.GetComponent<Slider>(); }
		}

		private IValuePagesSlider2Control _event;

		private int _page;

		/// <summary>最後の頁の番号</summary>
		public int maxPage { get; private set; }

		/// <summary>表示中の頁（0始まり、0..maxPage に収める）</summary>
		public int page
		{
			get { return this._page; }
			set
			{
				this._page = Mathf.Clamp(value, 0, this.maxPage);
				if (this._slider != null)
				{
					this._slider.value = this._page;
				}
			}
		}

		private void Awake()
		{
			if (this._slider != null)
			{
				this._slider.onValueChanged.AddListener(this.OnValueChanged);
			}
		}

		public void SetEvent(IValuePagesSlider2Control e)
		{
			this._event = e;
		}

		/// <summary>項目数 count を1頁 line 件で並べる</summary>
		public void SetMax(int count, int line)
		{
			// For example, 25 items at 10 per page give (25-1)/10 = 2, so pages 0 to 2; no items
			// gives 0.
			this.SetMaxPage((count <= 0 || line <= 0) ? 0 : (count - 1) / line);
		}

		/// <summary>項目数 count を block 個の枠に1行 line 件ずつ並べ、1行ずつ送る</summary>
		public void SetMaxHight(int count, int block, int line)
		{
			// Rows are rounded up, and the pages are the rows beyond those visible. For example,
			// 25 items at 5 per row with block 15 give 5 rows, 3 visible and maxPage 2.
			int rows = (line <= 0) ? 0 : (count + line - 1) / line;
			int view = (line <= 0) ? 0 : block / line;
			this.SetMaxPage(System.Math.Max(0, rows - view));
		}

		private void SetMaxPage(int max)
		{
			this.maxPage = max;
			if (this._slider != null)
			{
				this._slider.maxValue = max;
				this._slider.gameObject.SetActive(max > 0);
			}
			this.page = this._page;
		}

		private void OnValueChanged(float f)
		{
			int p = Mathf.Clamp(Mathf.RoundToInt(f), 0, this.maxPage);
			// Setting page from code writes _page before the slider, so the resulting callback
			// matches here and the listener is not called.
			if (p == this._page)
			{
				return;
			}
			this._page = p;
			if (this._event != null)
			{
				this._event.OnPageSlider(f);
			}
		}
	}
}
