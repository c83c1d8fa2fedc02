/*
 * Switches one light between two preset colour and intensity pairs: mode 0 applies the first pair,
 * mode 1 the second, and any other value leaves the light as it is. SetDaynite records the chosen
 * mode in _type, while SetDayniteUpdate reapplies the mode stored in _mode.
 */
using UnityEngine;

public class MapDayniteHandler : MonoBehaviour
{
    [SerializeField]
    protected Light _taget0;

    public int _type;
    public int _mode;

    
    [SerializeField]
    protected Color _color0;
    [SerializeField]
    protected float _intensity0;

    [SerializeField]
    protected Color _color1;
    [SerializeField]
    protected float _intensity1;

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

    public void SetDaynite(int m)
    {
        _type = m;
        SetDLight(_type);
    }

    public void SetDLight(int m)
    {
        switch (m)
        {
            case 0:
                {
                    this._taget0.color = this._color0;
                    this._taget0.intensity = this._intensity0;
                }
                break;
            case 1:
                {
                    this._taget0.color = this._color1;
                    this._taget0.intensity = this._intensity1;
                }
                break;
        }
    }
}
