/*
 * ScriptableObject asset holding one sprite array, creatable from the Unity asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create EvaluationImageObject Instance")]
public class EvaluationImageObject : ScriptableObject
{
	public Sprite[] sprites;
}
