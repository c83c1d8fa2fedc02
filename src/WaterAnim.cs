/*
 * Scrolls the texture textureName on the renderer's first material, adding uvAnimationRate per
 * second to the offset each LateUpdate.
 */
using UnityEngine;

public class WaterAnim : MonoBehaviour
{
    public Vector2 uvAnimationRate = new Vector2(0,1);
    public string  textureName     = "_MainTex";

    Vector2 uvOffset = Vector2.zero;
    int materialIndex = 0 ;



    // Update is called once per frame
    void LateUpdate()
    {
        // The offset is never wrapped and keeps growing, even while the renderer is disabled.
        uvOffset += ( uvAnimationRate * Time.deltaTime );
        if( GetComponent<Renderer>().enabled )
        {
            	GetComponent<Renderer>().materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
        }
    }
}
