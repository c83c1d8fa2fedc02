/*
 * Scrolls the renderer's main texture offset every frame at speed units per second in the
 * direction chosen by direction. The moved component wraps into the range 0 to 1. The renderer is
 * fetched once in Start.
 */
using UnityEngine;

public class UvMoves : MonoBehaviour
{

    public float speed = 0.005f;
    /// <summary>
    /// 0 lowers y, 1 lowers x, 2 raises y and 3 raises x. Any other value leaves the offset
    /// unchanged.
    /// </summary>
    public int direction = 3;
    Renderer ren;

    // Use this for initialization
    void Start()
    {
        // With no Renderer on the object, Update does nothing.
        ren = GetComponent<Renderer>();
    }

    void GetPosition(int d,Renderer rn)
    {
        float offset;
        switch (direction)
        {
            default:
                break;
            case 0:
                    offset = rn.material.mainTextureOffset.y - (speed * Time.deltaTime);
                    // Subtracting the floor wraps the value into 0 to 1. For example, -0.003
                    // becomes 0.997 and 1.002 becomes 0.002, so the offset never drifts far.
                    offset -= Mathf.Floor(offset);
                    rn.material.mainTextureOffset = new Vector2(rn.material.mainTextureOffset.x, offset);
                    break;
            case 1:
                    offset = rn.material.mainTextureOffset.x - (speed * Time.deltaTime);
                    offset -= Mathf.Floor(offset);
                    rn.material.mainTextureOffset = new Vector2(offset, rn.material.mainTextureOffset.y);
                    break;
            case 2:
                    offset = rn.material.mainTextureOffset.y + (speed * Time.deltaTime);
                    offset -= Mathf.Floor(offset);
                    rn.material.mainTextureOffset = new Vector2(rn.material.mainTextureOffset.x, offset);
                    break;
            case 3:
                    // At the default speed of 0.005 and 60 frames per second, x grows by about
                    // 0.00008 per frame and takes 200 seconds for one full wrap.
                    offset = rn.material.mainTextureOffset.x + (speed * Time.deltaTime);
                    offset -= Mathf.Floor(offset);
                    rn.material.mainTextureOffset = new Vector2(offset, rn.material.mainTextureOffset.y);
                    break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (ren != null)
        {
            GetPosition(direction, ren);
        }
    }
}
