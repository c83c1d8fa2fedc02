/*
 * Turns mouse and touch input inside this object's own rectangle into camera movement on a
 * MapMove2CameraHandler. Start caches the parent canvas, the rectangle and the screen-to-reference
 * ratio, and Update runs the drag and touch paths every frame while the canvas raycaster is
 * enabled. A drag records the pointer and camera positions at its start. Each later frame places
 * the camera at the start position plus a scaled pointer offset, passes it through the optional
 * base box and limit rectangle, then hands it to the camera handler. Wheel zoom changes height in
 * fixed steps clamped to _limitZoom, and the slider mirrors that height as a 0..1 value.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// マップ画面ハンドラクラス
/// </summary>
public class MapMove2Handler : MonoBehaviour
{
	private Canvas _Canvas;
	private CanvasScaler _CanvasScaler;
	private UnityEngine.UI.GraphicRaycaster _GraphicRaycaster;

	[SerializeField]
	private MapMove2CameraHandler _camera = default;
	[SerializeField]
	private Slider _slider = default;

	[SerializeField]
	private float _moves = 2f;
	[SerializeField]
	private float _zooms = 2f;
	[SerializeField]
	private Vector2 _CenterZoom = new Vector2(0f, 0f);
	/// <summary>
	/// x and y are the lowest and highest camera heights, used for clamping and the slider; the
	/// whole vector is also passed to the camera handler at Start.
	/// </summary>
	[SerializeField]
	private Vector3 _limitZoom = new Vector3(20f, 60f, 40f);
	/// <summary>
	/// Rect x spans world x and Rect y spans world z; SetLimitBase rebuilds it from points.
	/// </summary>
	[SerializeField]
	private Rect _limitBaseRect = new Rect(-1000f, -1000f, 2000f, 2000f);
	/// <summary>
	/// x..y bounds world x and z..w bounds world z; SetLimit sorts each pair, so they stay ordered.
	/// </summary>
	[SerializeField]
	private Vector4 _limitRect = new Vector4(-1000f, 1000f, -1000f, 0f); // 右, 左, 手前, 奥
	[SerializeField]
	private bool _limitZoomEnable = false;
	[SerializeField]
	private bool _limitBaseEnable = false;
	[SerializeField]
	private bool _limitEnable = false;
	[SerializeField]
	private Vector3 _limitTest = Vector3.zero;

	/// <summary>
	/// Holds the last position given to PosCorrection, before any clamping.
	/// </summary>
	public Vector3 vlimitRect;

	[SerializeField]
	private bool _zoomEnable = false;
	[SerializeField]
	private bool _zoomRev = false;

	[SerializeField]
	private UnityEvent _BeginDrag;
	[SerializeField]
	private UnityEvent _EndDrag;
	[SerializeField]
	private UnityEvent _PointerClick;
	[SerializeField]
	private UnityEvent _PointerEnter;
	[SerializeField]
	private UnityEvent _PointerExit;

	public Vector3 startPos;    // ドラッグ開始位置
	public Vector2 mousePos;    // ドラッグ開始Mouse位置

	private float scale;        // ピンチ開始倍率
	private float backDist;     // 前フレームまでの指と指との距離
	private Vector3 startPinch; // ピンチ開始位置
	public bool zoomStart;   // ズーム開始フラグ
	private Rect _rect;                 // 有効範囲
	private Vector2 _refpar;                 // 解像度比

	public MapMove2CameraHandler Camera
	{
		get { return _camera; }
	}

	/// <summary>
	/// Update skips zoom while this lock is set, and ScrollPosY ignores slider input.
	/// </summary>
	public bool DrugLock
	{
		get { return Camera.IsLock; }
		set { Camera.IsLock = value; }
	}

	[SerializeField]
	private bool _drugStart = false;
	[SerializeField]
	private bool _touchStart = false;

	private EventSystem _eventSystem;
	private bool _startMovePos;
	private Vector3 _startPos;      // ドラッグ開始位置
	private Vector3 _startPosCam;   // ドラッグ開始時のカメラ位置
	private Vector3 _nowpos;

	/// <summary>
	/// 開始時処理
	/// </summary>
	private void Awake()
	{
		zoomStart = false;
	}

	// Use this for initialization
	void Start()
	{
		// The handler must sit directly under a Canvas; all three cached components come from that
		// parent.
		_Canvas = this.transform.parent.GetComponent<Canvas>();
		_CanvasScaler = _Canvas.GetComponent<CanvasScaler>();
		_GraphicRaycaster = _Canvas.GetComponent<UnityEngine.UI.GraphicRaycaster>();
		_rect = GetSizeDeltaRect();

		// Computed once here, so a later change in screen size is not picked up.
		_refpar = GetScreen2Ref();

		_camera.SetInit(_limitZoom);
		UpdateSlider();
	}

	/// <summary>
	/// 更新時処理
	/// </summary>
	private void Update()
	{
		// With the raycaster disabled no input is read, and both flags are cleared so a drag
		// cannot resume from a stale start.
		if (RaycasterTest())
		{
			OnDrugScroll2(Input.mousePosition);

			OnDrugScrollTouch(Input.touchCount);

			if (zoomStart && !Camera.IsLock && _zoomEnable)
			{
				OnDrugZoom();
			}
		}
		else
		{
			_drugStart = false;
			_touchStart = false;
		}
	}

	private void LateUpdate()
	{
		// The slider is refreshed after camera updates, and only while zoomStart is set.
		if(zoomStart)
		{
			UpdateSlider();
		}
	}
	#region # Raycaster

	/// <summary>
	/// Raycasterを検査する
	/// </summary>
	private bool RaycasterTest()
	{
		bool b = false;
		if (_GraphicRaycaster != null)
		{
			b = _GraphicRaycaster.enabled;
		}
		return b;
	}
	#endregion

	#region # Pos判定系


	/// <summary>
	/// RectTransform から座標を取得する
	/// </summary>
	private Rect GetSizeDeltaRect()
	{
		Rect r = Rect.zero;
		var width = gameObject.GetComponent<RectTransform>();
		if (width != null)
		{
			// anchoredPosition becomes the corner and sizeDelta the size; e.g. (0,0) and
			// (1920,1080) accept reference points from 0..1920 by 0..1080.
			r = new Rect(width.anchoredPosition, width.sizeDelta);
		}
		return r;
	}

	/// <summary>
	/// 位置検査用の参照比率設定
	/// </summary>
	private Vector2 GetScreen2Ref()
	{
		Vector2 v = Vector2.zero;
		if (_CanvasScaler != null)
		{
			Vector2 r = _CanvasScaler.referenceResolution;
			// Reference size divided by screen size; a 1920 reference on a 960-pixel-wide screen
			// gives 2, so pointer x 480 tests as 960. Without a CanvasScaler the ratio stays zero
			// and every point maps to the origin.
			v.x = r.x / Screen.width;
			v.y = r.y / Screen.height;
		}
		return v;
	}

	/// <summary>
	/// 領域内チェック
	/// </summary>
	private bool CheckRectPosition(Vector2 v)
	{
		bool b = false;
		Rect r = _rect;

		// Screen pixels are scaled into reference units before the test against _rect.
		v.x = v.x * _refpar.x;
		v.y = v.y * _refpar.y;

		b = _rect.Contains(v);
		return b;

	}
	#endregion

	/// <summary>
	/// ドラッグのスクロール開始時
	/// </summary>
	/// <param name="pos"></param>
	private void DrugScrollBegin(Vector3 pos)
	{
		// Later frames offset from these saved values rather than from the last frame, so movement
		// does not accumulate error.
		_startPos = pos;
		_startPosCam = _camera.transform.position;
	}

	/// <summary>
	/// ドラッグスクロール
	/// </summary>
	/// <param name="pos"></param>
	private void DrugScroll(Vector3 pos)
	{
		// Height-scaled variant: the offset is divided by _moves and multiplied by HightScale, and
		// both clamps always apply.
		var v = _startPos - pos;

		Vector3 vto = _startPosCam;
		vto.x += v.x / _moves * _camera.HightScale();
		vto.z += v.y / _moves * _camera.HightScale();

		vto = _camera.GetScrollPosition(vto);

		vto = PosCorrectionBase(vto);
		vto = PosCorrection(vto);

		_camera.transform.position = vto;
	}

	/// <summary>
	/// ドラッグスクロール
	/// </summary>
	/// <param name="pos"></param>
	private void DrugScroll2(Vector3 pos)
	{
		var v = _startPos - pos;

		Vector3 vto = _startPosCam;

		var h = _camera.GetUnderLength();

		// The offset is a fraction of the screen times GetUnderLength times _moves. Example: a
		// 960-pixel drag to the left on a 1920-wide screen gives 0.5; with length 40 and _moves 2
		// the camera moves +40 on x.
		vto.x += (v.x / Screen.width) * h * _moves;
		vto.z += (v.y / Screen.height) * h * _moves;

		// The base box applies first, only when enabled, then the limit rectangle, before the
		// camera handler adjusts the target.
		vto = PosCorrection(_limitBaseEnable ? PosCorrectionBase(vto) : vto);

		vto = _camera.TopViewScroll(vto);

		_camera.SetPosition(vto);
	}


	/// <summary>
	/// ドラッグのスタート
	/// </summary>
	/// <param name="pos"></param>
	private void OnDrugScroll(Vector2 pos)
	{
		// _drugStart makes the first frame inside the rectangle a start and later frames a scroll;
		// leaving the rectangle or releasing the button ends the drag.
		if (Input.GetMouseButton(0))
		{
			if (CheckRectPosition(pos))
			{
				if (!_drugStart)
				{
					DrugScrollBegin(pos);
					_drugStart = true;
				}
				else if (_drugStart)
				{
					DrugScroll2(pos);
				}
			}
			else
			{
				_drugStart = false;
			}

		}
		else
		{
			_drugStart = false;

		}
	}
	private void OnDrugScroll2(Vector2 pos)
	{
		// A press inside the rectangle starts the drag and fires _BeginDrag; a press outside never
		// starts one.
		if (Input.GetMouseButtonDown(0))
		{
			if (CheckRectPosition(pos))
			{
				_startMovePos = true;
				_BeginDrag.Invoke();
				DrugScrollBegin(pos);
			}
		}
		else if (Input.GetMouseButton(0))
		{
			// Leaving the rectangle only pauses scrolling; coming back keeps the original start,
			// so the camera jumps to match the pointer.
			if (CheckRectPosition(pos))
			{
				if (_startMovePos)
				{
					DrugScroll2(pos);
				}
			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Release clears the drag flag without firing _EndDrag.
			_startMovePos = false;
		}
	}

	/// <summary>
	/// ドラッグのズーム
	/// </summary>
	private void OnDrugZoom()
	{
		var scrollwheel = Input.GetAxis("Mouse ScrollWheel");
		DrugZoom(scrollwheel);
	}

	private void DrugZoom(float scroll)
	{
		var z = 0f;
		// Only the sign of the wheel counts: each notch moves a fixed _zooms step. Wheel up lowers
		// the height unless _zoomRev is set.
		if (scroll > 0)
		{
			z = _zoomRev ? _zooms : -_zooms;
		}
		else if (scroll < 0)
		{
			z = _zoomRev ? -_zooms : _zooms;
		}
		if(z != 0f)
		{
			_camera.SetHightAdd(z);
		}
		// The clamp runs on every call, even with no wheel input. Example: if hightmove reaches 61
		// with a ceiling of 60, SetHight receives 60.
		_camera.SetHight(Mathf.Clamp(_camera.hightmove, _limitZoom.x, _limitZoom.y));
	}

	/// <summary>
	/// タッチでのドラッグスクロール
	/// </summary>
	private void OnDrugScrollTouch(int tc)
	{
		// Only the first touch scrolls; Began records the start and Moved scrolls. Other phases do
		// nothing.
		if (tc >= 1)
		{
			Touch targetTouch = Input.GetTouch(0);
			Vector2 pos = targetTouch.position;
			if (CheckRectPosition(pos))
			{
				if (targetTouch.phase == TouchPhase.Began)
				{
					DrugScrollBegin(pos);
				}
				else if (targetTouch.phase == TouchPhase.Moved)
				{
					DrugScroll2(pos);
				}
			}
		}

	}



	/// <summary>
	/// スクロールの制限値を設定する
	/// </summary>
	/// <param name="cnt">中心位置</param>
	/// <param name="lmt">画面限界とズーム限界</param>
	public void SetLimit(List<float> cnt, List<float> lmt)
	{
		// cnt is optional. lmt needs four entries, or six when _limitZoomEnable is set, where
		// entries 4 and 5 become the height range.
		if (cnt != null)
		{
			_CenterZoom.x = cnt[0];
			_CenterZoom.y = cnt[1];
		}
		if (_limitZoomEnable)
		{
			_limitZoom.x = lmt[4];
			_limitZoom.y = lmt[5];
		}
		// Min/max makes order irrelevant: lmt[0]=100 and lmt[1]=-50 give x from -50 to 100.
		_limitRect.x = Mathf.Min(lmt[0], lmt[1]);
		_limitRect.y = Mathf.Max(lmt[0], lmt[1]);
		_limitRect.z = Mathf.Min(lmt[2], lmt[3]);
		_limitRect.w = Mathf.Max(lmt[2], lmt[3]);
	}

	/// <summary>
	/// スクロールの制限値を設定する
	/// </summary>
	/// <param name="lmt">画面限界</param>
	public void SetLimitRect(List<float> lmt)
	{
		_limitRect.x = Mathf.Min(lmt[0], lmt[1]);
		_limitRect.y = Mathf.Max(lmt[0], lmt[1]);
		_limitRect.z = Mathf.Min(lmt[2], lmt[3]);
		_limitRect.w = Mathf.Max(lmt[2], lmt[3]);
	}

	/// <summary>
	/// スクロールの制限値を解除する
	/// </summary>
	public void SetLimitRectReset()
	{
		// Widens the rectangle to ±2000 on both axes; it still clamps only while _limitEnable is
		// set.
		_limitRect.x = -2000f;
		_limitRect.y = 2000f;
		_limitRect.z = -2000f;
		_limitRect.w = 2000f;
	}

	/// <summary>
	/// スクロールの制限
	/// </summary>
	/// <param name="lmt"></param>
	public void SetLimitBase(List<Vector3> lmt)
	{
		if (_limitBaseEnable)
		{
			// Starting from zeros means the box always includes the origin. Example: points
			// (10,_,20) and (30,_,5) give x 0..30 and z 0..20.
			_limitBaseRect.xMin = 0;
			_limitBaseRect.xMax = 0;
			_limitBaseRect.yMin = 0;
			_limitBaseRect.yMax = 0;
			// The Rect's y bounds are filled from the points' z.
			for (int i = 0; i < lmt.Count; i++)
			{
				var v = lmt[i];
				if (_limitBaseRect.xMin > v.x)
				{
					_limitBaseRect.xMin = v.x;
				}
				if (_limitBaseRect.xMax < v.x)
				{
					_limitBaseRect.xMax = v.x;
				}
				if (_limitBaseRect.yMin > v.z)
				{
					_limitBaseRect.yMin = v.z;
				}
				if (_limitBaseRect.yMax < v.z)
				{
					_limitBaseRect.yMax = v.z;
				}
			}
		}
	}
	/// <summary>
	/// カメラの移動特殊補正
	/// </summary>
	/// <param name="t"></param>
	/// <param name="b"></param>
	/// <param name="e"></param>
	/// <returns></returns>
	public IEnumerator MoveCameraFix(float t, bool b = false, Ease e = Ease.OutQuart)
	{
		Debug.LogFormat("MoveCameraFix {0}", transform.position);
		// Shakes the camera over t seconds with strength 5, vibrato 50 and randomness 90.
		_camera.transform.DOShakePosition(t, 5.0f, 50, 90f, false, true).SetEase(e);
		// Returns at once, so a caller yielding on this does not wait for the shake.
		yield break;
	}

	/// <summary>
	/// カメラの移動
	/// </summary>
	/// <param name="v"></param>
	/// <param name="t"></param>
	/// <param name="b"></param>
	/// <param name="e"></param>
	/// <returns></returns>
	public IEnumerator MoveCamera(Vector3 v, float t, bool b = false, Ease e = Ease.OutQuart)
	{
		// Places the camera at once after clamping, then waits t seconds.
		var vt = PosCorrectionC(v);
		_camera.transform.position = vt;
		yield return new WaitForSeconds(t);
	}
	public IEnumerator MoveCameraWait(Vector3 v, float t = 0f, bool w = true, Ease e = Ease.OutQuart)
	{
		var vt = PosCorrectionC(v);
		vt = _camera.GetScrollPosition(vt);
		Debug.LogFormat("MoveCamera {0} -> {1}", transform.position, vt);
		// The tween runs on its own; w only decides whether the coroutine waits t seconds or one
		// frame.
		_camera.transform.DOMove(vt, t, false).SetEase(e);
		if (w)
		{
			yield return new WaitForSeconds(t);
		}
		else
		{
			yield return null;
		}
	}
	public IEnumerator FovCameraWait(float v = 1, float t = 0f, bool w = true, Ease e = Ease.OutQuart)
	{
		Debug.LogFormat("MoveCamera {0} -> {1}", transform.position, v);
		// Tweens the field of view of the Camera component found on the handler's Camera object.
		_camera.Camera.GetComponent<Camera>().DOFieldOfView(v, t).SetEase(e);
		if (w)
		{
			yield return new WaitForSeconds(t);
		}
		else
		{
			yield return null;
		}
	}

	/// <summary>
	/// カメラの移動
	/// </summary>
	/// <param name="v0"></param>
	/// <param name="v1"></param>
	/// <param name="t"></param>
	public IEnumerator MoveCamera(Vector3 v0, Vector3 v1, float t)
	{
		// Targets the midpoint of the two positions.
		var vt = Vector3.Lerp(v0, v1, 0.5f);
		vt = PosCorrectionC(vt);
		vt = _camera.GetScrollPosition(vt);
		_camera.transform.DOMove(vt, t, false).SetEase(Ease.OutQuart);
		yield return new WaitForSeconds(t);
	}

	/// <summary>
	/// カメラの移動
	/// </summary>
	/// <param name="v"></param>
	/// <param name="b"></param>
	public void SetCamera(Vector3 v, bool b = false)
	{
		// Sets the position directly, with no clamp.
		_camera.transform.position = v;
    }

    public void SetPositionCamera(Vector3 v, bool b = false)
    {
        _camera.SetPositionCamera(v);
    }

    /// <summary>
    /// 段々と基本的な移動で対応できなくなったので考え方変更する場合
    /// </summary>

    public Vector3 PosCorrectionC(Vector3 v)
	{
		// Applies only one clamp, the base box when enabled, otherwise the limit rectangle.
		// DrugScroll2 applies both.
		return _limitBaseEnable ? PosCorrectionBase(v) : PosCorrection(v);
	}

	public Vector3 PosCorrectionBase(Vector3 v)
	{
		v.x = Mathf.Clamp(v.x, _limitBaseRect.xMin, _limitBaseRect.xMax);
		v.z = Mathf.Clamp(v.z, _limitBaseRect.yMin, _limitBaseRect.yMax);
		return v;

	}

    /// <summary>
	/// スクロール制限をかける
	/// </summary>
	public Vector3 PosCorrection(Vector3 v)
	{
        // Records the input before clamping; clamping happens only while _limitEnable is set.
        vlimitRect = v;
        if (_limitEnable)
		{
			v.x = Mathf.Clamp(v.x, _limitRect.x, _limitRect.y);
			v.z = Mathf.Clamp(v.z, _limitRect.z, _limitRect.w);
        }
        return v;
    }

    /// <summary>
    /// ズーム用のスライダー値設定
    /// </summary>
    public void UpdateSlider()
	{
		var p = _camera.hightmove;
		// Maps height into 0..1; with limits 20..60, a height of 40 gives 0.5.
		_slider.value = Mathf.InverseLerp(_limitZoom.x, _limitZoom.y, p);
	}

    /// <summary>
    /// 画面中心地を登録
    /// </summary>
    public Vector3 TargetPosision
    {
        get { return _camera.transform.position; }
    }
    /// <summary>
    /// 高さ移動量
    /// </summary>
    public float TargetHightMove
    {
        get { return _camera.hightmove; }
    }


    public void SetTargetPosision(Vector3 v, bool fx = false)
	{
        _camera.SetPosition(v, fx);
    }
    public void SetTargetPosisions(Vector3 v, float h)
    {
        _camera.SetPositions(v, h, true);
    }

    /// <summary>
    /// スライダー用ズーム
    /// </summary>
    /// <param name="f"></param>
    public void ScrollPosY(float f)
	{
		if (!Camera.IsLock)
		{
			// Inverse of UpdateSlider: with limits 20..60, a slider value of 0.25 gives height 30.
			var h = Mathf.Lerp(_limitZoom.x, _limitZoom.y, f);
			_camera.SetHight(h);
		}
	}

}
