/*
 * Sprite array asset that UnitInfoHandler indexes by the unit's land type.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create LandImageObject Instance")]
public class LandImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
