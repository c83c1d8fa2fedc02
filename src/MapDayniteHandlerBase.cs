using UnityEngine;

public class MapDayniteHandlerBase : MonoBehaviour
{
    [SerializeField]
    protected Light _taget0;
    public int _mode;

    void Awake()
    {
        
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetDayniteUpdate()
    {
        SetDaynite(_mode);
    }

    /// <summary>
    /// Only records the mode here; _taget0 is not touched.
    /// </summary>
    public virtual void SetDaynite(int m)
    {
        _mode = m;
    }
}
