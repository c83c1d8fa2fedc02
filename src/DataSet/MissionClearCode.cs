/*
 * Holds one mission result and turns it into a space-separated tag and back. Encode writes
 * createMissionClear followed by key=value tokens, with rewards as four numbers separated by '/'
 * and items only when not empty. Decode takes a tag as an array of words, passes it to Load and
 * assigns each field from the tokens it recognises.
 */
using NCalc;
using UnityEngine;

namespace BattleSystem;

public class MissionClearCode : OptionDecoder
{
    public string name;

    public string scenery;

    public string difficulty;

    public int berserk;

    public int clash;

    public int turn;

    public int occupation;

    public int maxBase;

    public int wins;

    public int Lose;

    public int score;

    /// <summary>
    /// Four resource amounts, written by Encode as a/b/c/d, for example 150/90/0/30.
    /// </summary>
    public int[] rewards = new int[4];

    public string items;

    public string evaluation;

    public string rate;

    /// <summary>
    /// Holds placeholder texts until real values are assigned or decoded; scenery and items start
    /// empty, which CreateWindow treats as the default background and no items.
    /// </summary>
    public MissionClearCode()
    {
        name = "ミッション名";
        scenery = "";
        difficulty = "難易度";
        berserk = 0;
        clash = 0;
        turn = 0;
        occupation = 0;
        maxBase = 0;
        wins = 0;
        Lose = 0;
        score = 0;
        rewards = new int[4];
        items = "";
        evaluation = "評価";
        rate = "";
    }

    /// <summary>
    /// Adds its tokens to _options without clearing it, then joins everything with spaces through
    /// Save. The first token is the cue name that the view switches on.
    /// </summary>
    public string Encode()
    {
        _options.Add("createMissionClear");
        _options.Add($"name={name}");
        _options.Add($"clash={clash}");
        _options.Add($"scenery={scenery}");
        _options.Add($"difficulty={difficulty}");
        _options.Add($"berserk={berserk}");
        _options.Add($"turn={turn}");
        _options.Add($"occupation={occupation}");
        _options.Add($"maxBase={maxBase}");
        _options.Add($"wins={wins}");
        _options.Add($"Lose={Lose}");
        _options.Add($"score={score}");
        _options.Add($"rate={rate}");
        _options.Add($"evaluation={evaluation}");
        _options.Add($"rewards={rewards[0]}/{rewards[1]}/{rewards[2]}/{rewards[3]}");
        if (!items.IsEmpty())
        {
            _options.Add($"items={items}");
        }
        return Save(_options.ToArray());
    }

    /// <summary>
    /// Each option is split on '=', and only the text between the first '=' and any second one is
    /// used. Keys are matched by substring in the order below, so the first listed name found in
    /// the key wins, and unknown keys are ignored. rewards reads at most four values: extra parts
    /// are dropped and missing ones keep their old values. int.Parse throws on a value that is not
    /// a number.
    /// </summary>
    public void Decode(string[] _tag)
    {
        Load(_tag);
        foreach (string item in _options)
        {
            string[] array = item.Split('=');
            if (array[0].Contains("name"))
            {
                name = array[1];
            }
            else if (array[0].Contains("clash"))
            {
                clash = int.Parse(array[1]);
            }
            else if (array[0].Contains("scenery"))
            {
                scenery = array[1];
            }
            else if (array[0].Contains("difficulty"))
            {
                difficulty = array[1];
            }
            else if (array[0].Contains("berserk"))
            {
                berserk = int.Parse(array[1]);
            }
            else if (array[0].Contains("turn"))
            {
                turn = int.Parse(array[1]);
            }
            else if (array[0].Contains("occupation"))
            {
                occupation = int.Parse(array[1]);
            }
            else if (array[0].Contains("maxBase"))
            {
                maxBase = int.Parse(array[1]);
            }
            else if (array[0].Contains("wins"))
            {
                wins = int.Parse(array[1]);
            }
            else if (array[0].Contains("Lose"))
            {
                Lose = int.Parse(array[1]);
            }
            else if (array[0].Contains("score"))
            {
                score = int.Parse(array[1]);
            }
            else if (array[0].Contains("rate"))
            {
                rate = array[1];
            }
            else if (array[0].Contains("rewards"))
            {
                string[] array2 = array[1].Split('/');
                for (int i = 0; i < rewards.Length && i < array2.Length; i++)
                {
                    rewards[i] = int.Parse(array2[i]);
                }
            }
            else if (array[0].Contains("items"))
            {
                items = array[1];
            }
            else if (array[0].Contains("evaluation"))
            {
                evaluation = array[1];
            }
        }
    }
}
