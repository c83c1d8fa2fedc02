/*
 * ScriptableObject asset holding a day sprite array and a week sprite array.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create DayWeekImageObject Instance")]
public class DayWeekImageObject : ScriptableObject
{
	public Sprite[] day;
	public Sprite[] week;
}
