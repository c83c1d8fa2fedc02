/*
 * Stores sprites as rows of four, and GetPay picks one by row and column.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create PaysImageObject Instance")]
public class PaysImageObject : ScriptableObject
{
    public Sprite[] sprites;

    public Sprite GetPay(int c,int n)
    {
        // For example, c=2 and n=1 give index 9.
        var m = (c * 4) + n;
        return sprites[m];
    }
}
