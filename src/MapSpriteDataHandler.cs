/*
 * Holds an inspector-assigned array of town sprites for other components to read.
 */
using UnityEngine;

public class MapSpriteDataHandler : MonoBehaviour
{
    public Sprite[] Town;
}
