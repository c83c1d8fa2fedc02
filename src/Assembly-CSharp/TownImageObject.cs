/*
 * ScriptableObject asset holding one sprite array, creatable from the Unity asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create TownImageObject Instance")]
public class TownImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
