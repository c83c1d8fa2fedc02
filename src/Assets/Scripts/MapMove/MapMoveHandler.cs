/*
 * Moves the main camera in response to EventSystem pointer events on this object. Dragging with
 * the left button pans it over x and z by an amount scaled by its height, and the wheel changes
 * its height while shifting z by a 66-degree slope offset. Pan and height are clamped to
 * _limitRect and _limitZoom, and click, enter, exit and drag events are forwarded to UnityEvents.
 * Start replaces the serialized camera with Camera.main's transform, so every method moves that
 * camera.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CoreSystem;

/// <summary>
/// マップ画面ハンドラクラス
/// </summary>
public class MapMoveHandler : MonoBehaviour, IScrollHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
	[SerializeField]
	private Transform _camera;
	[SerializeField]
	private Slider _slider;

	[SerializeField]
	private Vector2 _limitZoom = new Vector2( 30, 80 );
	[SerializeField]
	private Vector4 _limitRect = new Vector4( -170, 170, -150, 150 ); // 右, 左, 手前, 奥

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

	/// <summary>
	/// 開始時処理
	/// </summary>
	private void Start()
	{
		// This overwrites any camera assigned in the inspector.
		_camera = Camera.main.transform;
	}

	/// <summary>
	/// 更新時処理
	/// </summary>
	private void Update()
	{
		if ( zoomStart )
		{
			UpdateSlider();
		}
	}

	private void LateUpdate()
	{
	}
	/// <summary>
	/// ピンチ
	/// </summary>
	private void Pinch()
	{
		// Two-finger pinch: the change in finger distance, divided by 10, is added to the height
		// saved when the second finger touched down.
		if ( Input.touchCount >= 2 )
		{
			Debug.Log( StringExtensions.Monitor( "Input.touchCount = {0}", Input.touchCount ) );
			Touch touch0 = Input.GetTouch( 0 );
			Touch touch1 = Input.GetTouch( 1 );

			if ( touch1.phase == TouchPhase.Began )
			{
				startPinch = Camera.main.transform.position;
				backDist = Vector2.Distance( touch0.position, touch1.position );
			}
			else
			{
				if ( touch0.phase == TouchPhase.Moved && touch1.phase == TouchPhase.Moved )
				{
					float currentDist = Vector2.Distance( touch0.position, touch1.position );
					// Distances in screen pixels: fingers moving 50 pixels further apart give +5
					// height.
					scale = ( currentDist - backDist ) / 10.0f;
					Debug.Log( StringExtensions.Monitor( "scale = {0}", scale ) );
					if ( scale != 0f )
					{
						ScrollPosY( startPinch, scale );
					}
				}
			}
		}
		// A held middle button imitates a pinch, using the press point and the current pointer
		// offset by a fixed (10,10).
		if ( Input.GetMouseButton( 2 ) )
		{
			Debug.Log( StringExtensions.Monitor( "Input.touchCount = {0}", Input.touchCount ) );

			// Only the press frame changes diff; later frames use (10,10), and the press frame
			// takes a starting distance of about 14.14.
			Vector3 diff = new Vector2( 10, 10 );
			if ( Input.GetMouseButtonDown( 2 ) )
			{
				startPinch = Camera.main.transform.position;
				// 0と0で再現しないから
				tt = Input.mousePosition;
				diff = tt + diff;
				backDist = Vector2.Distance( tt, diff );
			}
			else
			{
				// Example: moving the pointer 20 pixels right gives the distance from tt to
				// tt+(30,10), about 31.62, so scale is about 1.75. Each frame measures from the
				// press point, so the height change does not build up.
				float currentDist = Vector2.Distance( tt, Input.mousePosition + diff );
				scale = ( currentDist - backDist ) / 10.0f;
				Debug.Log( StringExtensions.Monitor( "scale = {0}", scale ) );
				if ( scale != 0f )
				{
					ScrollPosY( startPinch, scale );
				}
			}
		}
	}
	/// <summary>
	/// Pointer position stored on the middle-button press frame.
	/// </summary>
	private Vector3 tt;


	/// <summary>
	/// スクロールの制限値を設定する
	/// </summary>
	/// <param name="x0">画面限界</param>
	/// <param name="x1">画面限界</param>
	/// <param name="y0">画面限界</param>
	/// <param name="y1">画面限界</param>
	/// <param name="h">ズーム限界</param>
	public void SetLimit( float x0, float x1, float y0, float y1, float h )
	{
		// Only the ceiling of the height range changes; the floor keeps its value, and the bounds
		// are stored without sorting.
		_limitZoom.y = h;
		_limitRect.x = x0;
		_limitRect.y = x1;
		_limitRect.z = y0;
		_limitRect.w = y1;
	}

	/// <summary>
	/// カメラの移動
	/// </summary>
	/// <param name="v"></param>
	/// <param name="t"></param>
	/// <param name="b"></param>
	/// <param name="e"></param>
	/// <returns></returns>
	public IEnumerator MoveCamera( Vector3 v, float t, bool b = false, Ease e = Ease.OutQuart )
	{
		// Unless b is set, the target's z is moved back by the 66-degree offset for its height.
		if ( !b )
		{
			v = GetZPos( v );
		}
		Debug.LogFormat( "MoveCamera {0} -> {1}", transform.position, v );
		_camera.DOMove( v, t ).SetEase( e );
		yield return new WaitForSeconds( t );
	}

	/// <summary>
	/// カメラの移動
	/// </summary>
	/// <param name="v0"></param>
	/// <param name="v1"></param>
	/// <param name="t"></param>
	public IEnumerator MoveCamera( Vector3 v0, Vector3 v1, float t )
	{
		var vt = Vector3.Lerp( v0, v1, 0.5f );
		vt = GetZPos( vt );
		_camera.DOMove( vt, t ).SetEase( Ease.OutQuart );
		yield return new WaitForSeconds( t );
	}

	/// <summary>
	/// カメラの移動
	/// </summary>
	/// <param name="v"></param>
	/// <param name="b"></param>
	public void SetCamera( Vector3 v, bool b = false )
	{
		var vt = !b ? GetZPos( v ) : v;
		_camera.transform.position = vt;
	}

	/// <summary>
	/// ドラッグのスタート
	/// </summary>
	/// <param name="ev">Ev.</param>
	public void OnBeginDrag( PointerEventData ev )
	{
		// Drags are ignored with two or more touches, so a pinch does not also pan.
		if ( Input.touchCount >= 2 )
		{
			return;
		}

		if ( ev.button == PointerEventData.InputButton.Left )
		{
			_BeginDrag.Invoke();
			mousePos = ev.position;
			startPos = _camera.position;
		}
	}

	/// <summary>
	/// ドラッグ中
	/// </summary>
	/// <param name="ev">Ev.</param>
	public void OnDrag( PointerEventData ev )
	{
		if ( Input.touchCount >= 2 )
		{
			return;
		}

		if ( ev.button == PointerEventData.InputButton.Left )
		{
			var v = ( mousePos - ev.position );
			Vector3 vto = startPos;
			var h = startPos.y;
			// Pan speed grows with the height at the start of the drag: a 100-pixel drag at height
			// 40 moves 10 units.
			vto.x += v.x * h / 400f;
			vto.z += v.y * h / 400f;
			vto.x = Mathf.Clamp( vto.x, _limitRect.x, _limitRect.y );
			vto.z = Mathf.Clamp( vto.z, _limitRect.z, _limitRect.w );
			_camera.position = vto;
		}
	}

	/// <summary>
	/// スクロール
	/// </summary>
	/// <param name="ev"></param>
	public void OnScroll( PointerEventData ev )
	{
		if ( Input.touchCount >= 2 )
		{
			return;
		}

		// Each wheel event moves height by exactly 1, whatever the delta size.
		var h = 1f;
		Vector3 v = _camera.position;
		if ( ev.scrollDelta.y > 0 )
		{
			// Wheel up raises the camera and moves z back by GetZPos(1), about 0.445. At the
			// ceiling the height is capped and z stays put.
			v.y += h;
			if ( v.y > _limitZoom.y )
			{
				v.y = _limitZoom.y;
			}
			else
			{
				v.z -= GetZPos( h );
			}
		}
		else if ( ev.scrollDelta.y < 0 )
		{
			v.y -= h;
			if ( v.y < _limitZoom.x )
			{
				v.y = _limitZoom.x;
			}
			else
			{
				v.z += GetZPos( h );
			}
		}
		// Only z is clamped here; x keeps its value.
		v.z = Mathf.Clamp( v.z, _limitRect.z, _limitRect.w );
		Camera.main.transform.position = v;
	}

	/// <summary>
	/// y軸のスクロール
	/// </summary>
	/// <param name="v"></param>
	/// <param name="f"></param>
	public void ScrollPosY( Vector3 v, float f )
	{
		v.y += f;
		if ( v.y > _limitZoom.y )
		{
			v.y = _limitZoom.y;
		}
		if ( v.y < _limitZoom.x )
		{
			v.y = _limitZoom.x;
		}
		// Clamps height to both limits and z to the limit rectangle; x is not clamped.
		v.z = Mathf.Clamp( v.z, _limitRect.z, _limitRect.w );
		Camera.main.transform.position = v;
	}

	/// <summary>
	/// スライダーの更新
	/// </summary>
	public void UpdateSlider()
	{
		Vector3 v = _camera.position;
		// Maps camera height into 0..1; with limits 30..80, height 55 gives 0.5. Update calls this
		// only while zoomStart is set.
		_slider.value = Mathf.InverseLerp( _limitZoom.x, _limitZoom.y, v.y );
	}

	/// <summary>
	/// y軸のスクロール
	/// </summary>
	/// <param name="f"></param>
	public void ScrollPosY( float f )
	{
		Vector3 v = _camera.position;
		// Slider value 0..1 sets height by linear interpolation; 0.5 with limits 30..80 gives 55.
		v.y = Mathf.Lerp( _limitZoom.x, _limitZoom.y, f );
		v.z = Mathf.Clamp( v.z, _limitRect.z, _limitRect.w );
		_camera.position = v;
	}

	public Vector3 GetZPos( Vector3 v )
	{
		Vector3 r = new Vector3( v.x, v.y, v.z );
		r.z -= GetZPos( v.y );
		return r;

	}

	public float GetZPos( float y )
	{
		// Fixed 66-degree angle.
		var d = 60f + 6f;
		float rad = d * Mathf.Deg2Rad;
		// Horizontal run of a 66-degree line of height y: y=40 gives about 17.8, since tan 66° is
		// about 2.246.
		return y / Mathf.Tan( rad );
	}
	/// <summary>
	/// ポイントクリック
	/// </summary>
	/// <param name="ev"></param>
	public void OnPointerClick( PointerEventData ev )
	{
		// Pointer events are passed on to the inspector events without any processing.
		_PointerClick.Invoke();
	}

	/// <summary>
	/// ポイントエンター
	/// </summary>
	/// <param name="ev"></param>
	public void OnPointerEnter( PointerEventData ev )
	{
		_PointerEnter.Invoke();
	}

	/// <summary>
	/// ポイントエグジット
	/// </summary>
	/// <param name="ev"></param>
	public void OnPointerExit( PointerEventData ev )
	{
		_PointerExit.Invoke();
	}

	/// <summary>
	/// ドラッグ終了
	/// </summary>
	public void OnEndDrag( PointerEventData ev )
	{
		_EndDrag.Invoke();
	}

}
