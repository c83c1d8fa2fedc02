using System;
using System.Collections.Generic;
using System.Linq;

public static partial class ExtraConstants
{
    /// <summary>勢力名 [dominion]：DataSetDef.ENUM_DOMINIONS_NAME の名前</summary>
    public static readonly List<string> DOMINION_STR = Enum.GetNames(typeof(DataSetDef.ENUM_DOMINIONS_NAME)).ToList();
}
