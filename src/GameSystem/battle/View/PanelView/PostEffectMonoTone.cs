/*
 * Renders the camera image through the monoTone material every frame, giving a full-screen effect.
 */
using UnityEngine;

namespace BattleSystem
{
    public class PostEffectMonoTone : MonoBehaviour
    {
        public Material monoTone;

        void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            Graphics.Blit(src, dest, monoTone);
        }
    }
}
