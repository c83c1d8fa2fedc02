namespace SkillConfig
{
    // BattleSkillWork の CalcJnnn リスト([威力, 値] の2項)へアシストスキルが加算する項数。
    // DataSetDef.SetList2Val(list, (int)IND_CalcJnnn.xxx, 0, 加算, {値, 値}) の項数として読まれるので、
    // 同じリストへ直接書くパッシブ(Skill_J013/J017/J020/J025/J026/J027 は項数 2)と揃えて 2 とする。

    /// <summary>イベイド(CalcJ013_)</summary>
    public enum IND_CalcJ013
    {
        _eBreadSetV = 2,
    }

    /// <summary>堅守体躯(CalcJ017)</summary>
    public enum IND_CalcJ017
    {
        damage = 2,
    }

    /// <summary>竜鱗守護(CalcJ020)</summary>
    public enum IND_CalcJ020
    {
        damage = 2,
    }

    /// <summary>必殺耐性(CalcJ025_)</summary>
    public enum IND_CalcJ025_
    {
        damage = 2,
    }

    /// <summary>致命耐性(CalcJ026)</summary>
    public enum IND_CalcJ026
    {
        damage = 2,
    }

    /// <summary>自爆障壁(CalcJ027)</summary>
    public enum IND_CalcJ027
    {
        damage = 2,
    }
}
