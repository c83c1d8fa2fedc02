/*
 * Draws a line trimmed by _offsetsize at both ends, using the sprite and arrow fields of
 * SpriteLineBase. UpdatePosition hides the whole object for num -1; otherwise it picks the sprite,
 * trims, places, sizes and rotates the line, then sets the type mark and the two end arrows. An
 * optional _move renderer overlays the line at the same size, and while its GameObject is active
 * Update scrolls its texture offset through the shared _mmatBlock. SetActive is routed to
 * SetActiveMove, and every reposition calls SetActive(false), so the overlay must be switched on
 * again after each UpdatePosition.
 */
using UnityEngine;
using DG.Tweening;

public class SpriteLine2 : SpriteLineBase
{

	[SerializeField]
	private float _speed = 1f;

	[SerializeField]
	private SpriteRenderer _markobject;

	[SerializeField]
	private LandImageObject _marks;

	public int flink;

	[SerializeField]
	private SpriteRenderer _move;

	public bool MoveEnable = false;

	public Vector2 offsetts;

	void Awake(){

	}

    // Start is called before the first frame update
    void Start()
    { 
		if(_move!=null){
			_move.gameObject.SetActive(false);
		}
    }

    // Update is called once per frame
    void Update()
    { 
		SetMoveLineUpdate();

		if(lineData!=null){
			flink = lineData.type;
		}
    }

	public override void SetActive(bool b,int md=0){
		SetActiveMove(b,md);
	}

	/// <summary>
	/// Fades alpha toward 0.3 over one second and jumps back on each loop; turning it off kills the
	/// tween and puts alpha back to 1.
	/// </summary>
	public void SetActiveFlash(bool b,int md=0){
		_object.DOKill(false);
		if(b){
			_object.DOFade(0.3f,1f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Restart);
		}else{
			Color c = _object.color;
			c.a = 1f;
			_object.color = c;
		}
	}

	public void SetActiveMove(bool b,int md=0){
		if(_move!=null){
			if(b){
				_move.gameObject.SetActive(true);
				_move.flipX = md==1;
			}else{
				// Resets the x offset to 0 before hiding, so the renderer keeps no scroll while
				// inactive.
				_move.GetPropertyBlock(_mmatBlock);
				Vector4 v = new Vector4(1f,1f,0,0);
				_mmatBlock.SetVector("_MainTex_ST",v);
				_move.SetPropertyBlock(_mmatBlock);
				_move.gameObject.SetActive(false);
			}
		}
	}

	public void SetMoveLineUpdate(){
		if(_move!=null && _move.gameObject.activeSelf){
			_move.GetPropertyBlock(_mmatBlock);
			// The offset wraps in [0,1): at Time.time 2.5 and _speed 1 it is 0.5, and only the x
			// offset scrolls.
			float f = Mathf.Repeat(Time.time * _speed,1);
			Vector4 v = new Vector4(1f,1f,f,0);
			_mmatBlock.SetVector("_MainTex_ST",v);
			_move.SetPropertyBlock(_mmatBlock);
		}
	}

	/// <summary>
	/// Writes through _move.material, which gives the renderer its own material instance, unlike
	/// the property block path above.
	/// </summary>
	public void SetActiveMove2(bool b,int n=0){
		if(_move!=null){
			if(b){
				_move.gameObject.SetActive(true);
				float f = Mathf.Repeat(Time.time * _speed,1);
				Vector4 v = new Vector4(1f,1f,f,0);
				_move.material.SetTextureOffset("_MainTex",v);
			}else{
				Vector4 v = new Vector4(1f,1f,0,0);
				_move.material.SetTextureOffset("_MainTex",v);
				_move.gameObject.SetActive(false);
			}
		}
	}

	public override void SetAlpha(float f){
		base.SetAlpha(f);
		Color l  = _markobject.color;
		l.a = f;
		_markobject.color = l;
	}

	public override void UpdatePosition(){

		if(lineData == null){
			return;
		}

		Vector3 f = lineData.from;
		Vector3 d = lineData.dest;
		UpdatePosition(f,d,lineData.number,lineData.type,lineData.flip);
	}

	public override void UpdatePosition(Vector3 fm,Vector3 ds,int num=0,int typ=0,bool flp = false){
		if(num==-1){
			gameObject.SetActive(false);
			return;
		}else{
			gameObject.SetActive(true);
		}

		_object.sprite = _sprite[num];
		_object.flipX = flp;
		SetActive(false);

		float dss = Vector3.Distance(fm,ds); 
		// Trims _offsetsize from each end: distance 10 and _offsetsize 1 give sss 0.9, so f and d
		// sit at 10% and 90% and the drawn length is 8.
		float ss1 = (dss - _offsetsize);
		float sss = ss1/dss;	
		Vector3 f = (Vector3.Lerp(fm,ds,1-sss));
		Vector3 d = (Vector3.Lerp(fm,ds,sss));

		// Puts the ends back at their original heights after the trim.
		f.y = fm.y;
		d.y = ds.y;
		transform.position = Vector3.Lerp(f,d,0.5f) + _offset;

		float ds2 = Vector3.Distance(f,d);

		Vector2 s = _object.size;
		s.x = ds2;
		s.y = 0.64f;
		_object.size = s;

		Vector3 dss1 = d-f;
		Vector3 sss1;

		sss1.x = 0f;
		// The heading is taken in the XZ plane and negated for the y angle, and the pitch comes
		// from the height difference over the length; a d-f of (4,0,4) gives y -45 and z 0
		// degrees.
		sss1.y = -Mathf.Atan2(dss1.z,dss1.x);
		sss1.z = Mathf.Atan2(dss1.y,ds2); 

		_lineobject.transform.localEulerAngles = sss1*Mathf.Rad2Deg;

		// Types 0 and 4 show no mark; other types index _marks.sprites directly.
		if(typ!=0 && typ!=4){
			_markobject.enabled = true;
			_markobject.sprite = _marks.sprites[typ];
		}else{
			_markobject.enabled = false;
		}

		// All arrows are hidden first, so a flag turned off since the last call takes effect;
		// arrow 0 goes to the -z end and arrow 1 to the +z end of the local line.
		for (int i = 0; i < _arrow.Length; i++)
		{
			_arrow[i].gameObject.SetActive(false);
		}

		if(_arrow.Length > 0 && _arrowOn){
			if(arrowRight){
				_arrow[0].gameObject.SetActive(true);
				var pp = Vector3.zero;
				pp.z = -(ds2/2f);
				_arrow[0].transform.localPosition = pp;
			}

			if(arrowLeft){
				_arrow[1].gameObject.SetActive(true);
				var pp = Vector3.zero;
				pp.z = (ds2/2f);
				_arrow[1].transform.localPosition = pp;
			}
		}

		if(_move!=null){
			_move.size = s;
		}
	}
}
