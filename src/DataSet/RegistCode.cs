/*
 * Builds and reads the regist tag that describes a battle setup: arena, time, surprise list,
 * scenery, music, voice, ground map and sound. Encode clears _options, writes key=value tokens and
 * joins them with spaces, and Decode reads them back into the fields through Load.
 */
using System.Collections.Generic;
using NCalc;
using UnityEngine;

namespace BattleSystem;

public class RegistCode : OptionDecoder
{
    public string arena;

    public int time;

    public List<int> surprise;

    public string scenery;

    public string music;

    public string voice;

    public Dictionary<string, int> ground;

    public string sound;

    public RegistCode()
    {
        surprise = new List<int>();
        ground = new Dictionary<string, int>();
    }

    public string Encode()
    {
        _options.Clear();
        _options.Add("regist");
        _options.Add($"arena={arena}");
        _options.Add($"time={time}");
        // surprise is written only when it is not empty, as numbers separated by '/', such as
        // 1/4/7.
        if (surprise.Count > 0)
        {
            _options.Add($"surprise={string.Join("/", surprise.ConvertAll((int a) => a.ToString()).ToArray())}");
        }
        _options.Add($"scenery={scenery}");
        _options.Add($"music={music}");
        _options.Add($"voice={voice}");
        // Ground entries are written as key;value pairs joined by '/', for example a;3/b;5, and
        // the token is left out when the map is empty.
        string text = "ground=";
        List<string> list = new List<string>();
        foreach (KeyValuePair<string, int> item in ground)
        {
            list.Add(item.Key + ";" + item.Value);
        }
        if (list.Count > 0)
        {
            _options.Add($"{text}{string.Join("/", list.ToArray())}");
        }
        _options.Add($"sound={sound}");
        return Save(_options.ToArray());
    }

    /// <summary>
    /// Decode adds to surprise and ground without clearing them. Keys are matched by substring in
    /// the order below. ground.Add throws if the same key appears twice, and int.Parse throws on a
    /// value that is not a number.
    /// </summary>
    public void Decode(string[] _tag)
    {
        Load(_tag);
        foreach (string item in _options)
        {
            // Null options are skipped.
            if (item == null)
            {
                continue;
            }
            string[] array = item.Split('=');
            if (array[0].Contains("arena"))
            {
                arena = array[1];
            }
            else if (array[0].Contains("time"))
            {
                time = int.Parse(array[1]);
            }
            else if (array[0].Contains("surprise"))
            {
                string[] array2 = array[1].Split('/');
                foreach (string value in array2)
                {
                    surprise.Add(int.Parse(value));
                }
            }
            else if (array[0].Contains("scenery"))
            {
                scenery = array[1];
            }
            else if (array[0].Contains("music"))
            {
                music = array[1];
            }
            else if (array[0].Contains("sound"))
            {
                sound = array[1];
            }
            else if (array[0].Contains("voice"))
            {
                voice = array[1];
            }
            else if (array[0].Contains("ground"))
            {
                string[] collection = array[1].Split('/');
                List<string> list = new List<string>();
                list.AddRange(collection);
                foreach (string item2 in list)
                {
                    string[] array3 = item2.Split(';');
                    ground.Add(array3[0], int.Parse(array3[1]));
                }
            }
        }
    }
}
