/*
 * ScriptableObject asset with two sprite arrays; UnitInfoHandler indexes the first by equipment
 * id.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create EquipImageObject Instance")]
public class EquipImageObject : ScriptableObject
{
	public Sprite[] sprites;
	public Sprite[] sprites2;
}
