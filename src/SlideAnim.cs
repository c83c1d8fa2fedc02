/*
 * Scrolls the texture textureName on the renderer's first material, adding uvAnimationRate per
 * second to the offset each LateUpdate.
 */
using UnityEngine;

public class SlideAnim : MonoBehaviour
{
    public Vector2 uvAnimationRate = new Vector2(0,1);
    public string  textureName     = "_MainTex";
    private Vector2 uvOffset = Vector2.zero;
    private int materialIndex = 0 ;

    void LateUpdate()
    {
        // The offset keeps accumulating while the renderer is disabled, so the texture is further
        // along when it is shown again.
        uvOffset += ( uvAnimationRate * Time.deltaTime );
        if( GetComponent<Renderer>().enabled )
        {
            GetComponent<Renderer>().materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
        }
    }
}
