/*
 * Wraps an asset bundle held in a static field, so it is shared by every instance. The constructor
 * runs the virtual Load, which subclasses can override to fill datas. UnLoad releases the bundle
 * but keeps the objects already loaded from it.
 */
using UnityEngine;

// 町プレハブデータ
public class TownPrefabObject
{
    public readonly string Bund = "mapobjectbundle";

    public static AssetBundle bundle;

    public GameObject[] datas;
    public TownPrefabObject()
    {
        Load();
    }
    public virtual void Load()
    {
    }

    public virtual void UnLoad()
    {
        if (bundle != null)
        {
            bundle.Unload(false);
        }
    }

    public void GetList()
    {
        if (bundle != null)
        {
            bundle.GetAllAssetNames();
        }
    }
}
