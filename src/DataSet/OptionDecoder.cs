/*
 * Base for tag codecs: Load keeps the first word as the code and appends the rest to _options
 * without clearing it, and Save joins words with spaces and logs the result.
 */
using System.Collections.Generic;
using System.Linq;
using NCalc;
using UnityEngine;

namespace BattleSystem;

public abstract class OptionDecoder
{
    protected string _tagCode;

    protected List<string> _options;

    protected OptionDecoder()
    {
        _options = new List<string>();
    }

    protected void Load(string[] tag)
    {
        _tagCode = tag[0];
        for (int i = 1; i < tag.Length; i++)
        {
            _options.Add(tag[i]);
        }
    }

    protected string Save(string[] tag)
    {
        string text = string.Join(" ", tag);
        CDebug.Logx(CDEnum.BTL, "Tag Encoded [ " + text + " ]");
        return text;
    }
}
