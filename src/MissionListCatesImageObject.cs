/*
 * Asset holding a sprite array, created from the editor's asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create MissionListCatesImageObject Instance")]
public class MissionListCatesImageObject : ScriptableObject
{
    public Sprite[] sprites;
}
