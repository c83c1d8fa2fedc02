/*
 * Sprite array asset that UnitInfoHandler indexes by job and by tactics icon.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create JobImageObject Instance")]
public class JobImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
