/*
 * Asset with policy and alignment sprite arrays, indexed by a unit's policy and alignment values.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create RegImageObject Instance")]
public class RegImageObject : ScriptableObject
{
	public Sprite[] policy;
	public Sprite[] alignment;
}
