/*
 * Fills a strip of 42 icon slots with the leaders of divisions that are in position. Enemy
 * divisions fill from slot 0 upward, player divisions fill from slot 41 downward, and unused slots
 * are hidden. Enemy icons are mirrored horizontally. DrawUpdate rereads the save data on every
 * call and keeps no state apart from the icon references.
 */
using UnityEngine;
using UnityEngine.UI;

using CoreSystem;
using DataSet;

using FunctionSets;
using CoreSystem.Expander;

public class TopUnitHandler : CoreMonoBehaviour
{
    [SerializeField]
    [SetComponent("panel/Icon{0}",42)]
    private Image[] _Icons;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DrawUpdate()
    {
        var pl = UserDataSet.Save.divisions.player.FindAll( (a) => a.IsPosition);
        var es = UserDataSet.Save.divisions.enemy.FindAll((a) => a.IsPosition);
        // idxs marks each slot as 0 for empty, 1 for player or 2 for enemy. Where the two lists
        // meet, the player pass runs second and wins. For example, 30 enemies fill slots 0–29 and
        // 20 players fill 41–22, so slots 22–29 end up showing players.
        var idxs = new int[42];
        var cs = new DivisionData[42];
        for(int i=0,n=0;i<42;i++)
        {
            // Divisions beyond the 42nd in either list are not shown.
            if(i<es.Count)
            {
                cs[n] = es[i];
                idxs[n] = 2;
            }
            n++;
        }
        for (int i = 0, n = 41; i < 42; i++)
        {
            if (i < pl.Count)
            {
                cs[n] = pl[i];
                idxs[n] = 1;
            }
            n--;
        }
        for(int i=0;i<42;i++)
        {
            if( idxs[i] > 0 )
            {
                _Icons[i].gameObject.SetActive(true);
                var su = cs[i].GetLeaderUnit();
                // Without a leader the slot stays active but keeps whatever image it had.
                if(su != null)
                {
                    var s = StringExtensions.Params("unitresource@bfs{0}:ic{0}",su.image1[0]);
                    AssetLoad.UpdateImage(_Icons[i], s);
                    var con = _Icons[i];
                    // An x scale of -1 flips enemy icons to face the other way.
                    con.rectTransform.localScale = idxs[i] == 2 ? new Vector3(-1,1,1) : new Vector3(1,1,1);
                }
            }
            else
            {
                _Icons[i].gameObject.SetActive(false);
            }
        }
    }
}
