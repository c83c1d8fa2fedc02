/*
 * Swaps the texture of one terrain splat layer while Space is held and restores it while R is
 * held. NowChange toggles between the two so each key acts once per swap. Both branches rebuild
 * the whole splatPrototypes array from new prototypes, changing only the entry at targetpaletNo,
 * and assign it back to the active terrain. The replaced texture waits in saveOldTexture between
 * the two steps, so the R branch depends on the Space branch having run first.
 */
using UnityEngine;

public class ChangeTerrTexture : MonoBehaviour
{
    public Texture2D overwriteTexture;
    public Texture2D saveOldTexture;

    /// <summary>
    /// Index of the splat layer to swap. If it is outside the array, no entry matches and every
    /// layer is written back with its own texture.
    /// </summary>
    public int targetpaletNo = 0;

    /// <summary>
    /// True between a swap and its restore. It blocks a repeated swap while Space stays held and
    /// blocks a restore before any swap.
    /// </summary>
    public bool NowChange = false;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Space) && NowChange == false)
        {
            NowChange = true;

            SplatPrototype[] saveSp = Terrain.activeTerrain.terrainData.splatPrototypes;
    
            // num is the last index, so the loops cover every layer. With zero layers it is -1 and
            // neither loop runs.
            int num = saveSp.Length - 1;

            Debug.Log(saveSp.Length);
    
            SplatPrototype[] mapArray = new SplatPrototype[num + 1];
            for (int i = 0; i <= num; ++i)
            {
                mapArray[i] = new SplatPrototype();
                if (targetpaletNo == i)
                {
                    // The current texture is kept for the R branch; tile size and normal map carry
                    // over unchanged.
                    saveOldTexture = saveSp[i].texture;
                    mapArray[i].texture = overwriteTexture;
                    mapArray[i].tileSize = saveSp[i].tileSize;
                    mapArray[i].normalMap = saveSp[i].normalMap;
                }
                else
                {
                    mapArray[i].texture = saveSp[i].texture;
                    mapArray[i].tileSize = saveSp[i].tileSize;
                    mapArray[i].normalMap = saveSp[i].normalMap;
                }
            }
            saveSp = mapArray;
            Terrain.activeTerrain.terrainData.splatPrototypes = saveSp;
        }

        if (Input.GetKey(KeyCode.R) && NowChange == true)
        {
            NowChange = false;

            SplatPrototype[] saveSp = Terrain.activeTerrain.terrainData.splatPrototypes;

            int num = saveSp.Length - 1;

            SplatPrototype[] mapArray = new SplatPrototype[num + 1];
            for (int i = 0; i <= num; ++i)
            {
                mapArray[i] = new SplatPrototype();
                if (targetpaletNo == i)
                {
                    // Puts back the texture saved by the Space branch, then clears the slot so the
                    // next swap records a fresh one.
                    mapArray[i].texture = saveOldTexture;
                    mapArray[i].tileSize = saveSp[i].tileSize;
                    mapArray[i].normalMap = saveSp[i].normalMap;
                    saveOldTexture = null;
                }
                else
                {
                    mapArray[i].texture = saveSp[i].texture;
                    mapArray[i].tileSize = saveSp[i].tileSize;
                    mapArray[i].normalMap = saveSp[i].normalMap;
                }
            }
            saveSp = mapArray;
            Terrain.activeTerrain.terrainData.splatPrototypes = saveSp;
        }
    }
}
