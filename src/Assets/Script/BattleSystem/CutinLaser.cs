/*
 * Tints the first two laser RawImages with one colour given as 0–255 channel values divided by
 * 255; the list needs at least two entries.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class CutinLaser : MonoBehaviour
    {
        public List<RawImage> image;

        public void Init()
        {
            image[0].color = new Color(189/255f,67/255f,223/255f);
            image[1].color = new Color(189/255f,67/255f,223/255f);
        }
    }
}
