/*
 * Shared base for the line sprite components, holding the main renderer, line object, arrow
 * renderers, sprite table, offsets and two lazily created MaterialPropertyBlocks. SetTransform
 * stores a LineData and calls UpdatePosition, which unpacks it into the virtual five-argument
 * overload. That overload, SetActive and SetOption are empty here and are overridden by the
 * derived lines. Color, alpha and flash changes go straight to _object.
 */
using DG.Tweening;
using UnityEngine;

public class SpriteLineBase : ComponentsBase
{
	[SerializeField]
	protected SpriteRenderer _object;

	[SerializeField]
	protected GameObject _lineobject;


	[SerializeField]
	protected bool _arrowOn;
	[SerializeField]
	protected SpriteRenderer[] _arrow;

	public bool arrowRight = false;
	public bool arrowLeft = false;

	[SerializeField]
	protected Sprite[] _sprite;
	public LineDrawer.LineData lineData;

	[SerializeField]
	protected Vector3 _offset;

	[SerializeField]
	protected float _offsetsize;

	/// <summary>
	/// Two blocks keep the texture values of the main renderer and the move overlay apart.
	/// </summary>
	private MaterialPropertyBlock _materialPropertyBlock;
	private MaterialPropertyBlock _mmaterialPropertyBlock;

	/// <summary>
	/// Created on first read, so derived Update code can use it even before Start.
	/// </summary>
	protected MaterialPropertyBlock _matBlock
	{ 
		get{
			_materialPropertyBlock = _materialPropertyBlock ?? new MaterialPropertyBlock(); // メモリの確保(確保済みの場合は代入されない)
			return _materialPropertyBlock; // 返却
		}
	}
	protected MaterialPropertyBlock _mmatBlock
	{ 
		get{
			_mmaterialPropertyBlock = _mmaterialPropertyBlock ?? new MaterialPropertyBlock(); // メモリの確保(確保済みの場合は代入されない)
			return _mmaterialPropertyBlock; // 返却
		}
	}

	void Awake(){

	}

    // Start is called before the first frame update
    void Start()
    { 
		// Replaces any block created earlier through _matBlock with a fresh one.
		_materialPropertyBlock = new MaterialPropertyBlock();
    }

    // Update is called once per frame
    void Update()
    {

    }
	public virtual void SetMaterial(Material ma){
		
	}
	/// <summary>
	/// f and d are ignored; the line is redrawn from lineData.
	/// </summary>
	public virtual void SetTransform(Vector3 f,Vector3 d){
		UpdatePosition();
	}

	public virtual void SetTransform(LineDrawer.LineData l){
		lineData = l;
		UpdatePosition();
	}

	public virtual void SetColor(Color c){
		_object.color = c;
	}

	public virtual void SetAlpha(float f){
		Color l  = _object.color;
		l.a = f;
		_object.color = l;
	}

	/// <summary>
	/// Loops alpha from 1 down to 0.3 and back every half second; passing false just stops the loop
	/// and leaves opaque white.
	/// </summary>
	public virtual void SetFlash(bool b){
		_object.DOKill(false);
		_object.color = Color.white;
		if(b){
			_object.DOFade(0.3f,0.5f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
		}
	}
	public virtual void SetActive(bool b,int md=0){
		
	}

	public virtual void SetOption(string md,bool b){
		
	}

	public virtual void UpdatePosition(){

		if(lineData == null){
			return;
		}

		Vector3 f = lineData.from;
		Vector3 d = lineData.dest;
		UpdatePosition(f,d,lineData.number,lineData.type,lineData.flip);
	}

	public virtual void UpdatePosition(Vector3 fm,Vector3 ds,int num=0,int typ=0,bool flp = false){

	}


}
