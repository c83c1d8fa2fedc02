/*
 * ScriptableObject asset holding one sprite array, creatable from the Unity asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create FlagImageObject Instance")]
public class FlagImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
