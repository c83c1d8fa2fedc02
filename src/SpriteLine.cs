/*
 * Draws a line between two world points as a single stretched SpriteRenderer, driven by a
 * LineDrawer.LineData. UpdatePosition picks the sprite by lineData.number, places the object at
 * the midpoint plus _offset, stretches the sprite width to the point distance and turns it to the
 * heading in the XZ plane. Number 3 also gets a looping fade, and a mark sprite is shown for some
 * types. Update copies lineData.type into flink every frame.
 */
using DG.Tweening;
using UnityEngine;

public class SpriteLine : ComponentsBase
{
	[SerializeField]
	private SpriteRenderer _object;

	[SerializeField]
	private SpriteRenderer _markobject;
	[SerializeField]
	private SpriteRenderer[] _arrow;


	[SerializeField]
	private Sprite[] _sprite;

	public LineDrawer.LineData lineData;

	[SerializeField]
	private Vector3 _offset;

	[SerializeField]
	private LandImageObject _marks;

	public int flink;

    // Start is called before the first frame update
    void Start()
    { 

    }

    // Update is called once per frame
    void Update()
    { 
		if(lineData!=null){
			flink = lineData.type;
		}
    }
	public void SetMaterial(Material ma)
	{
	}

	/// <summary>
	/// Ignores f and d and redraws from the stored lineData.
	/// </summary>
	public void SetTransform(Vector3 f,Vector3 d){
		UpdatePosition();
	}

	public void SetTransform(LineDrawer.LineData l){
		lineData = l;
		UpdatePosition();
	}

	public void SetColor(Color c){
		_object.color = c;
	}

	public void SetAlpha(float f){
		Color l  = _object.color;
		l.a = f;
		_object.color = l;
		l  = _markobject.color;
		l.a = f;
		_markobject.color = l;
	}
	public void SetFlash(bool b){
		_object.DOKill(false);
		_object.color = Color.white;
		if(b){
			_object.DOFade(0.3f,0.5f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
		}
	}

	public void UpdatePosition(){

		if(lineData == null){
			return;
		}

		Vector3 f = lineData.from;
		Vector3 d = lineData.dest;
		_object.sprite = _sprite[lineData.number];
		_object.flipX = lineData.flip;
		// Kills any running fade and restores opaque white first, so tweens never stack and
		// earlier SetColor or SetAlpha values are overwritten.
		_object.DOKill(false);
		_object.color = Color.white;
		if(lineData.number == 3){
			_object.DOFade(0.3f,0.5f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
		}

		transform.position = (Vector3.Lerp(f,d,0.5f)) + _offset;
		Vector2 s = _object.size;
		s.x = Vector3.Distance(f,d);
		_object.size = s;
		// Uses z as the second axis: from (0,0,0) to (4,0,2) the width is about 4.47 and the z
		// angle atan2(2,4) is about 26.6 degrees.
		float x = d.x-f.x;
		float y = d.z-f.z;
		var q = transform.localEulerAngles;
		q.x = 0;
		q.y = 0;
		q.z = Mathf.Atan2(y,x) * Mathf.Rad2Deg;
		_object.transform.localEulerAngles = q;

		// The mark index is offset by four, so type 1 with number 2 or more shows
		// _marks.sprites[5].
		if(lineData.type>0 && lineData.number>1){
			_markobject.enabled = true;
			_markobject.sprite = _marks.sprites[lineData.type+4];
			_markobject.color = Color.white;
		}else{
			_markobject.enabled = false;
		}
	}


}
