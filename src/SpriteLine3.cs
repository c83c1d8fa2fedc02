/*
 * Draws a trimmed line like SpriteLine2, but points _lineobject with LookRotation and scrolls the
 * texture of _object itself. UpdatePosition turns scrolling on only for sprite number 3. While
 * MoveEnable is set, Update writes a wrapping x offset into _matBlock each frame, and switching it
 * off puts the offset back to 0.
 */
using UnityEngine;

public class SpriteLine3 : SpriteLineBase
{
	[SerializeField]
	private float _speed = 0.2F;

	public bool MoveEnable = false;

	void Awake(){

	}

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
		SetMoveLineUpdate();

    }

	public override void SetActive(bool b,int  n=0){
		MoveEnable = b;
		if(!MoveEnable){
			_object.GetPropertyBlock(_matBlock);
			Vector4 v = new Vector4(1f,1f,0,0);
			_matBlock.SetVector("_MainTex_ST",v);
			_object.SetPropertyBlock(_matBlock);
		}
	}

	public void SetMoveLineUpdate(){
		if(MoveEnable){
			_object.GetPropertyBlock(_matBlock);
			float f = Mathf.Repeat(Time.time * _speed,1);
			Vector4 v = new Vector4(1f,1f,f,0);
			_matBlock.SetVector("_MainTex_ST",v);
			_object.SetPropertyBlock(_matBlock);
		}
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
		
		// Any number other than 3 stops the scroll and clears the offset on every reposition.
		SetActive((num==3));

		float dss = Vector3.Distance(fm,ds); 
		float ss1 = (dss - _offsetsize);
		float sss = ss1/dss;	
		Vector3 f = (Vector3.Lerp(fm,ds,1-sss));
		Vector3 d = (Vector3.Lerp(fm,ds,sss));

		f.y = fm.y;
		d.y = ds.y;
		transform.position = (Vector3.Lerp(f,d,0.5f)) + _offset;

		float ds2 = Vector3.Distance(f,d);

		Vector2 s = _object.size;
		s.x = ds2;
		_object.size = s;

		Vector3 dss1 = d-f;
		// A zero direction is skipped, which leaves the previous rotation when both trimmed ends
		// coincide.
		if(dss1!=Vector3.zero){
			_lineobject.transform.rotation = Quaternion.LookRotation(dss1);
		}
	}
}
