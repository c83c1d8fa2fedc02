/*
 * Names four force-resource indices in English and reuses ENUM_FORCE_RESOURCE values, so casts
 * between the two enums keep the index.
 */
using DataSet;

namespace MapScene
{
    /// <summary>勢力資源の添字（ENUM_FORCE_RESOURCE の英名）</summary>
    public enum FC
    {
        Foods = ENUM_FORCE_RESOURCE.食料,
        Magic = ENUM_FORCE_RESOURCE.魔力,
        Scrap = ENUM_FORCE_RESOURCE.資材,
        Gold = ENUM_FORCE_RESOURCE.資金,
    }
}
