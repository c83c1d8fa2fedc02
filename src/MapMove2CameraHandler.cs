/*
 * Keeps a camera trailing this object from above. GetOffsetPosition turns the object's position
 * into a camera spot raised by the current height and pulled back along z to suit the camera's
 * pitch. LateUpdate then eases the camera toward that spot each frame and sets IsMove. The working
 * height lives in a static field shared by every instance, unless IsLock pins it to _height; other
 * helpers snap the camera, tween its field of view and drop a point onto layer-8 ground by
 * raycast.
 */
using DG.Tweening;
using UnityEngine;

public class MapMove2CameraHandler : MonoBehaviour
{
    [SerializeField] private Camera _camera;

    [SerializeField] private float _yoffset = 5f;
    [SerializeField] private float _height = 20f;
    [SerializeField] private float _scount = 10f;
    [SerializeField] private float _distance = 150f;

    [SerializeField] private float _fov = 45f;
    [SerializeField] private Vector2 _fovs = new Vector2(20f,45);

    public float hightmoveview;

    /// <summary>
    /// Static, so every instance reads and writes the same height.
    /// </summary>
    static float _hightmove;
    
    private float _hightmovebak;
    private float _hightmoverecall;

    [SerializeField] private bool _fps;
    
    public bool IsMove;
    public bool IsLock;

    public Transform Camera
    {
        get { return _camera.transform; }
    }

    public float height
    {
        get { return _height; }
    }

    /// <summary>
    /// With IsLock set, the base _height is returned regardless of the shared height.
    /// </summary>
    public float hightmove
    {
        get
        {
            if (IsLock)
            {
                return _height;
            }

            return _hightmove;
        }
    }

    void Awake()
    {
    }

    // Start is called before the first frame update
    void Start()
    {
        _camera.fieldOfView = _fovs.y;
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    private void LateUpdate()
    {
        GetLatePositionUpdate();
        hightmoveview = hightmove;
    }

    /// <summary>
    /// Starts from the serialized _fov rather than the current field of view.
    /// </summary>
    public void MoveFov(float ed,float tm)
    {
        MoveFov(_fov,ed,tm);
    }
    /// <summary>
    /// Snaps to st, then tweens to ed over tm seconds on an ease-in cubic curve.
    /// </summary>
    public void MoveFov(float st, float ed, float tm)
    {
        _camera.fieldOfView = st;
        _camera.DOFieldOfView(ed, tm).SetEase(Ease.InCubic);
    }

    public void GetPositionUpdate()
    {
        _camera.transform.position = GetOffsetPosition(transform.position);
    }

    public void GetLatePositionUpdate()
    {
        Vector3 p = GetOffsetPosition(transform.position);
        Vector3 v = _camera.transform.position;

        // Positions are compared after flooring to hundredths, so drift under 0.01 units does not
        // count as movement.
        Vector3 wp = new Vector3(Mathf.Floor(p.x*100.0f),Mathf.Floor(p.y*100.0f),Mathf.Floor(p.z*100.0f));
        Vector3 wv = new Vector3(Mathf.Floor(v.x*100.0f),Mathf.Floor(v.y*100.0f),Mathf.Floor(v.z*100.0f));

        IsMove = wv.x != wp.x || wv.y != wp.y || wv.z != wp.z;
        GetLatePositionUpdateMove(p, v);
    }

    public void GetLatePositionUpdateMove(Vector3 p, Vector3 v)
    {
        // Each frame covers deltaTime*_scount of the remaining gap, e.g. 0.016*10 = 0.16, so the
        // camera closes in gradually rather than snapping.
        v = Vector3.Lerp(v, p, Time.deltaTime * _scount);
        _camera.transform.position = v;
    }

    /// <summary>
    /// Takes the base height from v.z and raises the shared height to at least that value, never
    /// lowering it.
    /// </summary>
    public void SetInit(Vector3 v)
    {
        _height = v.z;
        _hightmove = _hightmove < _height ? _height : _hightmove;
    }

    public void SetPositionUpdate(Vector3 vp)
    {
        transform.position = vp;
        _camera.transform.position = GetOffsetPosition(transform.position);
    }

    public void SetPosition(Vector3 vp, bool fx = false)
    {
        this.transform.position = vp;
        if (fx)
        {
            GetPositionUpdate();
        }
    }

    public void SetPositionCamera(Vector3 vp)
    {
        _camera.transform.position = vp;
    }

    public void SetPositions(Vector3 vp, float hp, bool fx = false)
    {
        transform.position = vp;
        if (fx)
        {
            GetPositionUpdate();
        }
    }

    /// <summary>
    /// Ground reach estimated as height times tan of the field of view, plus one; e.g. height 20 at
    /// 45 degrees gives 21.
    /// </summary>
    public float GetUnderLength()
    {
        return hightmove * Mathf.Tan(_camera.fieldOfView * Mathf.Deg2Rad) + 1;
    }

    public void SetHightAdd(float v)
    {
        SetHight(_hightmove + v);
    }

    public void SetHight(float v)
    {
        // The previous height is kept in _hightmovebak.
        _hightmovebak = _hightmove;
        _hightmove = v;
    }

    /// <summary>
    /// Height relative to 20 units, so the default _height gives 1.
    /// </summary>
    public float HightScale()
    {
        return hightmove / 20.0f;
    }

    public Vector3 GetOffsetPosition(Vector3 v)
    {
        Vector3 p = v;
        p.x = v.x;
        // Backs off along z by height / tan(pitch) so a camera pitched down at that angle looks at
        // the target. E.g. height 20 at 45 degrees moves z back 20, and _yoffset 5 then brings it
        // forward 5, for a net -15.
        p.z = p.z - hightmove / Mathf.Tan(this._camera.transform.localEulerAngles.x * Mathf.Deg2Rad);
        p.z = p.z + _yoffset;
        p.y = hightmove + v.y;
        return p;
    }

    public Vector3 GetScrollPosition(Vector3 pos)
    {
        return pos;
    }

    /// <summary>
    /// Casts straight down from height _distance above pos, reaching _distance+30, against layer 8
    /// only. On a hit pos.y becomes the ground height; otherwise pos is returned unchanged.
    /// </summary>
    public Vector3 TopViewScroll(Vector3 pos)
    {
        Vector3 v;
        v.y = _distance;
        v.x = pos.x;
        v.z = pos.z;

        Ray r = new Ray(v, new Vector3(0, -1, 0));
        RaycastHit hit;
        int mask = 1 << 8;

        if (Physics.Raycast(r, out hit, _distance + 30f, mask))
        {
            pos.y = hit.point.y;
        }

        return pos;
    }

    /// <summary>
    /// Same ground drop as TopViewScroll.
    /// </summary>
    public Vector3 FpsScroll(Vector3 pos)
    {
        Vector3 v;
        v.y = _distance;
        v.x = pos.x;
        v.z = pos.z;

        Ray r = new Ray(v, new Vector3(0, -1, 0));
        RaycastHit hit;
        int mask = 1 << 8;

        if (Physics.Raycast(r, out hit, _distance + 30f, mask))
        {
            pos.y = hit.point.y;
        }

        return pos;
    }
}
