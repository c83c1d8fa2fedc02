/*
 * Animates one map unit sprite through a set of states and keeps its shadow and info panel placed
 * around it. Pointer events are passed on to a MapTargetHandler together with this slot's index.
 * Start calls OnIdol, which hides the unit and clears its sprite, and SetSprite or OnUnitTownSetup
 * then load one. OnInside and OnDroptown tween the unit in and end in OnStanby, which starts
 * endless breathing tweens. OnOutside and OnUnitbreak end in OnIdol. Most transitions call
 * PositionReset first, which stops the transform tweens still running from the previous state.
 */
using System.Xml.Serialization;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;
using CoreSystem;
namespace MapScene
{
	public class TargetMotionHandler : CoreMonoBehaviour,
		IPointerClickHandler,
		IPointerEnterHandler,
		IPointerExitHandler
	{
		/// <summary>
		/// Concrete subclass so that Unity can serialize a UnityEvent carrying a PointerEventData
		/// argument.
		/// </summary>
		[Serializable]
		public class TargetEvent : UnityEvent<PointerEventData>{}
		/// <summary>
		/// Slot index of this unit: GetMPOS uses it to pick the unit's resting offset, and the
		/// pointer handlers send it to _MapTargetHandler.
		/// </summary>
		[SerializeField]
		private int _index;
		public TargetInfo2Handler targetinfo;
		[SerializeField]
		private MapTargetHandler _MapTargetHandler;
		[SerializeField]
		private Vector2 _max = new Vector2(0.95f,1.1f);
		[SerializeField]
		private Vector2 _max1 = new Vector2(0.95f,1.1f); 
		[SerializeField]
		private Vector2 _max2 = new Vector2(1.1f,0.95f); 
		[SerializeField]
		private Vector2 _max3 = new Vector2(0.95f,1.1f); 
		public bool IsSelected = false; 
		[SerializeField,SetComponent("unit")]
        private SpriteRenderer _unit;
		[SerializeField]
		private SpriteRenderer _unitshadow;
		[SerializeField]
		private float _timemin=2.5f;
		[SerializeField]
		private float _timemax=3.5f;
		public float life = 1.0f;
		public STATE state = STATE.idol;
		public enum STATE{
			idol,start,standby,locks,inside,outside,unitbreak,droptown,undroptown,moving
		}
		/// <summary>
		/// Resting local offsets of the unit per slot, with 0 at left, 1 at front and 2 at right;
		/// MPOS2 is the narrower set used by OnPosisionMoveOut2.
		/// </summary>
		private Vector3[] MPOS = new Vector3[]{
			new Vector3(-3f,0f,0f),new Vector3(0f,0f,2f),new Vector3(3f,0f,0f)
		};
		private Vector3[] MPOS2 = new Vector3[]{
			new Vector3(-1.5f,0f,0f),new Vector3(0f,0f,0f),new Vector3(1.5f,0f,0f)
		};
		private Vector3 _startPosition;
		/// <summary>
		/// Returns an empty string when no sprite is loaded, so ContainsUnit("") is true for an
		/// empty slot.
		/// </summary>
		public string SpriteName{get{
			if(_unit.sprite!=null)return _unit.sprite.name;
			return "";
		}}
		public Rect textureRect;
		public Rect rect;
		public bool flip = false;
		public bool locks = false;
		public int standbymode = 0;
		public BoxCollider Collider
        {
            get
            {
                _collider = _collider ?? _unit.GetComponent<BoxCollider>() ;
                return _collider;
            }
        }
		private BoxCollider _collider = null;
        public bool IsActive
        {
            get{
				return _unit.gameObject.activeSelf;
			}
        }
		private Camera _camera;
        /// <summary>
        /// Hides the unit before the first frame so nothing shows until OnIdol or a sprite load.
        /// </summary>
        void Awake () 
        {
            _unit.gameObject.SetActive(false);
            
        }
        void Start () 
        { 
			_camera = GameObject.Find("Main Camera").GetComponent<Camera>();
            
            // Captured once so that PositionReset can always return the root to where the scene
            // placed it.
            _startPosition = transform.localPosition;
            OnIdol();
        }
        void Update () 
        {
        }
		/// <summary>
		/// Runs after the frame's Update calls, so shadow and info read the unit position after
		/// tweens updated in Update have moved it.
		/// </summary>
		void LateUpdate ()
        {
			
			UpdateInfoMover();
		}
        /// <summary>
        /// Needs targetinfo, a shadow and a sprite. It copies the sprite's rects into the public
        /// textureRect and rect fields, places the shadow and info panel, and matches their
        /// visibility to the unit's.
        /// </summary>
        public void InfoMover(){
			if(targetinfo != null && _unitshadow != null && _unit.sprite != null){
				var textureRectt = _unit.sprite.textureRect;
				var WP = _unit.transform.position;
				WP.y = 1f;
				WP.z += textureRectt.height / 100f ;
				var SP = _camera.WorldToScreenPoint (WP);
				textureRect = _unit.sprite.textureRect;
				rect = _unit.sprite.rect;
				ShadowUpdate();
				_unitshadow.gameObject.SetActive( _unit.gameObject.activeSelf );

				PositionUpdate();
				targetinfo.gameObject.SetActive( _unit.gameObject.activeSelf );
				
			}
		}
		/// <summary>
		/// Positions are only updated while the unit is active with a sprite. The visibility sync
		/// runs either way, so hiding the unit also hides its shadow and panel on the same frame.
		/// </summary>
		public void UpdateInfoMover(){
			if(_unit.gameObject.activeSelf && _unit.sprite != null ){
				ShadowUpdate();
				PositionUpdate();
			}
			if(_unitshadow != null ){
				_unitshadow.gameObject.SetActive( _unit.gameObject.activeSelf );
			}
			if(targetinfo != null ){
				targetinfo.gameObject.SetActive( _unit.gameObject.activeSelf );
			}
		}
		/// <summary>
		/// The shadow's X scale is the texture width in pixels times 0.01 times 0.8, so a 200 px
		/// wide sprite gives 1.6. The alpha is copied from the unit, so this must run after the
		/// sprite is set.
		/// </summary>
		void SetShadowSize()
		{
            if(_unitshadow!=null){
				var textureRect = _unit.sprite.textureRect;
                var scaleA = _unitshadow.transform.localScale;
                scaleA.x = textureRect.width * 0.01f * 0.8f ;
                _unitshadow.transform.localScale = scaleA;
                var color = _unitshadow.color;
                color.a = _unit.color.a;
                _unitshadow.color = color;
			}
		}
        void ShadowUpdate()
        {
            if(_unitshadow!=null){
                // Keeps the unit's x and z but drops the shadow to ground level at y 0.
                var position = _unit.transform.localPosition;
                position.y = 0f;
                _unitshadow.transform.localPosition = position;
            }
		}
        void PositionUpdate()
		{
			if(targetinfo != null ){
							// Lifts the panel by 80% of the sprite height in units (pixels / 100)
							// on both y and z: a 256 px sprite gives 2.56, which adds 2.048 to
							// each.
							var textureRect = _unit.sprite.textureRect;
							var position = _unit.transform.localPosition;
							var height = textureRect.height / 100f ;
							position.y += height * 0.8f;
							position.z += height * 0.8f;
							targetinfo.transform.localPosition = position;
			}
		}
		/// <summary>
		/// Changes only the slot mirroring used by GetMPOS, not the sprite's flipX.
		/// </summary>
		public void SetMirror(bool b)
		{
			flip = b;
		}
		/// <summary>
		/// When flip is set, slots 0 and 2 swap, so flipped slot 0 returns (3,0,0). Indices outside
		/// 0..2 throw.
		/// </summary>
		public Vector3 GetMPOS(int i){
			if(flip){
				if(i==0){
					i = 2;
				}else if(i==2){
					i = 0;
				}
			}
			return new Vector3(MPOS[i].x,MPOS[i].y,MPOS[i].z);
		}
		public Vector3 GetMPOS2(int i){
			if(flip){
				if(i==0){
					i = 2;
				}else if(i==2){
					i = 0;
				}
			}
			return new Vector3(MPOS2[i].x,MPOS2[i].y,MPOS2[i].z);
		}
		public void SetFlip(bool b)
		{
			_unit.flipX = b;
			flip = b;
		}
		/// <summary>
		/// Sprite flipping (f) and slot mirroring (b) are set independently here.
		/// </summary>
		public void SetUnitFlip(bool b,bool f)
		{
			_unit.flipX = f;
			flip = b;
		}
		/// <summary>
		/// Kills the transform tweens on both the unit and the root, then restores slot offset,
		/// unit scale 1, alpha 1 and root start position. Tweens targeting the SpriteRenderer
		/// itself, such as DOFade, are not killed here.
		/// </summary>
		public void PositionReset()
		{
			_unit.transform.DOKill();
			_unit.transform.localPosition = GetMPOS(_index);
			_unit.transform.localScale = new Vector3(1,1,1);
			var c = _unit.color;
			c.a = 1;
			_unit.color = c;
			this.transform.DOKill();
			this.transform.localPosition = _startPosition;
			this.transform.localScale = Vector3.one;
		}
        /// <summary>
        /// Clearing the sprite means a later OnStart shows nothing until SetSprite loads one again.
        /// </summary>
        public void OnIdol(){
			state = STATE.idol;
			PositionReset();
			locks = false;
			_unit.gameObject.SetActive(false);
			_unit.sprite = null;
		}
        public void OnStart(){
			state = STATE.start;
			PositionReset();
			if(_unit.sprite != null){
				_unit.gameObject.SetActive(true);
				if(targetinfo != null){
					targetinfo.gameObject.SetActive(true);
				}
			}
		}
		/// <summary>
		/// A locked unit turns gray, its renderer tweens are killed and no loop starts. Otherwise
		/// each yoyo leg lasts 3 s scaled by sprite height / 512, so a 256 px sprite gives 1.5 s.
		/// Loops of -1 repeat until a DOKill; any standbymode other than 1 to 3 uses the default
		/// case.
		/// </summary>
		public void OnStanby(){
			if(locks){
				state = STATE.locks;
				_unit.color = Color.gray;
				_unit.DOKill();
				return;
			}
			state = STATE.standby;
			_unit.color = Color.white;
			var time = 3f;
			if(_unit.sprite != null){
				var textureRect = _unit.sprite.textureRect;
			
				var ls = textureRect.height / 512f;
				time *= ls;
			}
			switch(standbymode){
			default:
				_unit.transform.DOScaleX(_max.x,time).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
				_unit.transform.DOScaleY(_max.y,time).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
				break;
			case 1:
				_unit.transform.DOScaleX(_max3.x,time).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
				_unit.transform.DOLocalMoveY(_max3.y,time).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
				break;
			case 2:
				_unit.transform.DOScaleX(_max2.x,time).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
				_unit.transform.DOScaleY(_max2.y,time).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
				break;
			case 3:
				_unit.transform.DOScaleX(_max1.x,time).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
				_unit.transform.DOScaleY(_max1.y,time).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
				break;
			}
		}
		/// <summary>
		/// Starts 4 units above its position with alpha 0, then drops to local y 0 while fading in.
		/// OnStanby begins when the drop completes. With i false the current position is kept and
		/// the 4-unit lift is added to it.
		/// </summary>
		public void OnInside(float dl = 0f,bool i = true){
			float time = 0.5f;
			state = STATE.inside;
			if(i)PositionReset();
			_unit.gameObject.SetActive(true);
			_unit.transform.DOKill();
			_unit.transform.localPosition +=new Vector3(0,4,0);
			_unit.color = new Color(1f,1f,1f,0f);
			_unit.transform.DOLocalMoveY(0,time).SetEase(Ease.OutCubic).SetDelay(dl).OnComplete(OnStanby);
			_unit.transform.DOScaleX(1,time).SetEase(Ease.OutCubic).SetDelay(dl);
			_unit.DOFade(1f,time).SetEase(Ease.OutQuart).SetDelay(dl);
            
		}
		/// <summary>
		/// Same entrance with a caller-chosen duration; a call with two float arguments resolves to
		/// this overload.
		/// </summary>
		public void OnInside(float tm,float dl){
			state = STATE.inside;
			PositionReset();
			_unit.gameObject.SetActive(true);
			_unit.transform.DOKill();
			_unit.transform.localPosition +=new Vector3(0,4,0);
			_unit.color = new Color(1f,1f,1f,0f);
			_unit.transform.DOLocalMoveY(0,tm).SetEase(Ease.OutCubic).SetDelay(dl).OnComplete(OnStanby);
			_unit.transform.DOScaleX(1,tm).SetEase(Ease.OutCubic).SetDelay(dl);
			_unit.DOFade(1f,tm).SetEase(Ease.OutCubic).SetDelay(dl);
            
		}
		/// <summary>
		/// Rises 4 units while fading out, then OnIdol hides the unit and clears its sprite.
		/// </summary>
		public void OnOutside(float dl = 0f){
			float time = 0.3f;
			state = STATE.outside;
			PositionReset();
			_unit.color = new Color(1f,1f,1f,1f);
			_unit.gameObject.SetActive(true);
			_unit.transform.DOLocalMoveY(4,time).SetEase(Ease.InCubic).SetDelay(dl).OnComplete(OnIdol);
			_unit.DOFade(0.0f,time).SetEase(Ease.InCubic).SetDelay(dl);
		}
		/// <summary>
		/// Resets to this unit's own slot, then after 0.2 s slides to slot ix, mirrored if flip is
		/// set.
		/// </summary>
		public void OnPosisionSlide(int ix){
			state = STATE.outside;
            PositionReset();
			_unit.transform.DOLocalMove(GetMPOS(ix),0.3f).SetEase(Ease.OutCubic).SetDelay(0.2f);
		}
		/// <summary>
		/// Moves the root to world position de over 1 s; an ix of -1 leaves the unit at its own
		/// slot offset.
		/// </summary>
		public void OnPosisionMove(Vector3 de,int ix){
			state = STATE.moving;
			PositionReset();
			transform.DOMove(de,1f).SetEase(Ease.InOutQuart);
			if(ix>-1){
				_unit.transform.DOLocalMove(GetMPOS(ix),1f).SetEase(Ease.InOutQuart);
			}
		}
		public void OnPosisionMoveOut(Vector3 de,int ix){
			state = STATE.moving;
			PositionReset();
			transform.DOMove(de,1f).SetEase(Ease.OutQuart);
		}
		public void OnPosisionMoveOut2(Vector3 de,int ix){
			state = STATE.moving;
			PositionReset();
			transform.DOMove(de,1f).SetEase(Ease.OutQuart);
			if(ix>-1){
				_unit.transform.DOLocalMove(GetMPOS2(ix),1f).SetEase(Ease.OutQuart);
			}
		}
		/// <summary>
		/// Shakes for 1 s (strength 0.5, vibrato 10, randomness 90, no snapping, fading out) while
		/// squashing Y to 0, then goes to OnIdol.
		/// </summary>
		public void OnUnitbreak(float dl){
            float time = 1f;
			state = STATE.unitbreak;
			PositionReset();
			_unit.gameObject.SetActive(true);
			_unit.transform.DOShakePosition(time,0.5f,10,90,false,true).SetDelay(dl).OnComplete(OnIdol);
			_unit.transform.DOScaleY(0,time).SetEase(Ease.InQuart).SetDelay(dl);
		}
		/// <summary>
		/// Grows from the root origin, starting at scale 0 and alpha 0, out to its slot, then goes
		/// to standby. It neither sets state nor kills earlier tweens, so it is meant to follow
		/// OnUnitTownSetup.
		/// </summary>
		public void OnDroptown(float dl = 0f){
			float time = 0.5f;
			_unit.transform.localPosition = Vector3.zero;
			_unit.transform.localScale = Vector3.zero;
			_unit.color = new Color(1f,1f,1f,0f);
			_unit.transform.DOLocalMove(GetMPOS(_index),time).SetEase(Ease.OutQuart).SetDelay(dl).OnComplete(OnStanby);
			_unit.transform.DOScale(1,time).SetEase(Ease.OutQuart).SetDelay(dl);
			_unit.DOFade(1f,time).SetEase(Ease.OutQuart).SetDelay(dl);
		}
		public void OnUnitTownSetup(string fn,bool b){
			state = STATE.droptown;
			PositionReset();
			SetSprite(fn);
			_unit.gameObject.SetActive(true);
			this.transform.localPosition = _startPosition;
			this.transform.localScale = Vector3.one;
		}
		/// <summary>
		/// Shrinks and fades into the root origin; there is no completion callback, so the unit
		/// stays active at scale 0.
		/// </summary>
		public void OnUnDroptown(){
			float time = 0.3f;
			state = STATE.undroptown;
			PositionReset();
			_unit.gameObject.SetActive(true);
			_unit.transform.DOLocalMove(Vector3.zero,time).SetEase(Ease.Linear);
			_unit.transform.DOScale(0,time).SetEase(Ease.InQuart);
			_unit.DOFade(0,time).SetEase(Ease.InQuart);
		}
		/// <summary>
		/// Does nothing for an empty name or missing renderer. The load is skipped when the current
		/// sprite is already named "bf"+fn, so repeated calls do not reload. A failed load leaves
		/// the sprite null and the shadow size unchanged.
		/// </summary>
		public void SetSprite(string fn){
			if(!fn.IsEmpty() && _unit != null){
				var p = "unitresource@bfs{0}:bf{0}".Params(fn);
				if(_unit.sprite == null || _unit.sprite.name != "bf"+fn){
                    _unit.sprite = AssetLoad.Load<Sprite>(p);
					if(_unit.sprite != null){
                        _unit.gameObject.SetActive(true);
                        SetShadowSize();
					}
				}
			}
		}
		public bool ContainsUnit(string n){
			return n == SpriteName;
		}
		public void SelectMark(bool b){
			IsSelected = b;
		}
		/// <summary>
		/// Only an undragged left click selects, passing this slot's index.
		/// </summary>
		public void OnPointerClick (PointerEventData ev){
			if(!ev.dragging){
				if(ev.button == PointerEventData.InputButton.Left){
					_MapTargetHandler.OnSelectUnit(_index);
				}
			}
		}
		/// <summary>
		/// Hover is ignored while dragging, so a drag across units does not trigger show/hide.
		/// </summary>
		public void OnPointerEnter(PointerEventData ev){
			if(!ev.dragging){
				_MapTargetHandler.OnShowUnit(_index);
			}
		}
		public void OnPointerExit(PointerEventData ev){
			if(!ev.dragging){
				_MapTargetHandler.OnHideUnit();
			}
		}
	}
}
