/*
 * ScriptableObject asset holding one sprite array, indexed by divine values in UnitInfoHandler.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create DivineImageObject Instance")]
public class DivineImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
