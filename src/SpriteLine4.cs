/*
 * Builds a line from several layered sprites. SpriteLine4 keeps one SpriteLine4size per line
 * style, activates only the one whose index equals num, and passes it the endpoints.
 * SpriteLine4size trims the endpoints by each SpriteLine4move's own offsetsize, stretches that
 * part's sprite to the trimmed length and turns _lineobject toward the far end. SpriteLine4move
 * owns a MaterialPropertyBlock, resets the texture offset on SetActive and scrolls it each frame
 * while MoveEnable is true.
 */
using UnityEngine;

public class SpriteLine4 : SpriteLineBase
{
	[SerializeField]
	protected SpriteLine4size[] _lineobjects;

	void Awake(){

	}

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

	/// <summary>
	/// A num outside the array range, such as -1, leaves every style inactive and nothing is
	/// repositioned.
	/// </summary>
	public override void UpdatePosition(Vector3 fm,Vector3 ds,int num=0,int typ=0,bool flp = false){
		for (int i = 0; i < _lineobjects.Length; i++)
		{
			var l = i == num;
				_lineobjects[i].gameObject.SetActive(i==num);
			if(l){
				_lineobjects[i].UpdatePosition(fm,ds,typ,flp);
			}
		}
	}
}

public class SpriteLine4size : MonoBehaviour
{
	[SerializeField]
	private SpriteLine4move[] _object;

	[SerializeField]
	private GameObject _lineobject;

    public void SetColor(Color c){
      for (int i = 0; i < _object.Length; i++)
		{
			_object[i].sprite.color = c;
		}
	}

	public void SetAlpha(float f){
		for (int i = 0; i < _object.Length; i++)
		{
			Color l  = _object[i].sprite.color;
			l.a = f;
			_object[i].sprite.color = l;
		}
	}

	void Awake(){

	}

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

	public void UpdatePosition(Vector3 fm,Vector3 ds,int typ=0,bool flp = false){
		for (int i = 0; i < _object.Length; i++)
		{
			UpdatePositions(_object[i],fm,ds,typ,flp);
		}
	}

    public void UpdatePositions(SpriteLine4move obj,Vector3 fm, Vector3 ds,int typ=0,bool flp = false)
    {
        // SetActive here only clears the scroll offset; it does not enable the GameObject.
        obj.SetActive();
        float dss = Vector3.Distance(fm, ds);
        float ss1 = (dss - obj.offsetsize);
        // Each part trims by its own offsetsize: distance 6 with offsetsize 0.5 gives sss of about
        // 0.917, ends at 0.5 and 5.5 along the line, and a length of 5.
        float sss = ss1 / dss;
        Vector3 f = (Vector3.Lerp(fm, ds, 1 - sss));
        Vector3 d = (Vector3.Lerp(fm, ds, sss));

        f.y = fm.y;
        d.y = ds.y;
        // Every part writes this object's own position, so with several parts the position from
        // the last one in _object remains.
        transform.position = (Vector3.Lerp(f, d, 0.5f)) + obj.offset;

        float ds2 = Vector3.Distance(f, d);

        Vector2 s = obj.sprite.size;
        s.x = ds2;
        obj.sprite.size = s;

        Vector3 dss1 = d - f;
        if (dss1 != Vector3.zero)
        {
            _lineobject.transform.rotation = Quaternion.LookRotation(dss1);
        }

    }
}


public class SpriteLine4move : MonoBehaviour
{
    [SerializeField]
    private float _speed = 0.2F;

    [SerializeField]
    private SpriteRenderer _sprite;
    public SpriteRenderer sprite{
		get{return _sprite;}
	}

    [SerializeField]
    private Vector3 _offset;
    public Vector3 offset{
		get{return _offset;}
	}


    [SerializeField]
    private float _offsetsize;
    public float offsetsize{
		get{return _offsetsize;}
	}

    public bool MoveEnable = false;
    private bool _flipX = false;


    private MaterialPropertyBlock _matBlocks;

    void Awake()
    {
        _flipX = _sprite.flipX;
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (MoveEnable)
        {
            SetMoveLineUpdate();
        }
    }

    /// <summary>
    /// Treats the renderer's flip at Awake as the base: if it started flipped, SetflipX(true)
    /// leaves it unflipped.
    /// </summary>
    public void SetflipX(bool b){
        _sprite.flipX = b;
        if(_flipX){
            _sprite.flipX =!_sprite.flipX;
        }
    }



    public void SetActive()
    {
        _matBlocks = _matBlocks ?? new MaterialPropertyBlock(); // メモリの確保(確保済みの場合は代入されない)
        _sprite.GetPropertyBlock(_matBlocks);
        Vector4 v = new Vector4(1f, 1f, 0, 0);
        _matBlocks.SetVector("_MainTex_ST", v);
        _sprite.SetPropertyBlock(_matBlocks);
    }

    public void SetMoveLineUpdate()
    {
        _matBlocks = _matBlocks ?? new MaterialPropertyBlock(); // メモリの確保(確保済みの場合は代入されない)
        _sprite.GetPropertyBlock(_matBlocks);
        // Wraps into [0,1); at _speed 0.2, a Time.time of 7 gives 0.4.
        float f = Mathf.Repeat(Time.time * _speed, 1);
        Vector4 v = new Vector4(1f, 1f, f, 0);
        _matBlocks.SetVector("_MainTex_ST", v);
        _sprite.SetPropertyBlock(_matBlocks);
    }
}
