// Stand-in for three Camera Filter Pack components (an Asset Store package of image effects on the camera):
// CameraFilterPack_3D_Snow, CameraFilterPack_Atmosphere_Rain_Pro, CameraFilterPack_Blizzard, as plain components
// holding the fields StageData sets (the package's default values). Nothing is drawn.
using UnityEngine;

public class CameraFilterPack_3D_Snow : MonoBehaviour
{
    public bool _Visualize = false;
    public float _FixDistance = 1f;
    public float Snow_Near = 0.4f;
    public float Snow_Far = 0.6f;
    public float Fade = 1f;
    public float Intensity = 1f;
    public float Size = 1f;
    public float Speed = 0.5f;
    public float SnowWithoutObject = 0.3f;
}

public class CameraFilterPack_Atmosphere_Rain_Pro : MonoBehaviour
{
    public float Fade = 1f;
    public float Intensity = 0.5f;
    public float DirectionX = 0.120f;
    public float Size = 1.5f;
    public float Speed = 0.275f;
    public float Distortion = 0.05f;
    public float StormFlashOnOff = 1f;
    public float DropOnOff = 1f;
}

public class CameraFilterPack_Blizzard : MonoBehaviour
{
    public float _Speed = 1f;
    public float _Size = 1f;
    public float _Fade = 1f;
}
