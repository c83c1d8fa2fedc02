/*
 * Fills and shows an info panel for one map base. SetData writes its name, owner flag and label,
 * category, resources and terrain effects into UI fields bound by path. OnShow either fills and
 * shows the panel at once or, with a delay, does so from a coroutine kept in _proc. OnShow and
 * OnHide both stop a pending coroutine first, so a stale delayed show cannot reopen the panel.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MapBaseInfoHandler : StatusHandlerBase
{
    [SerializeField] private TownImageObject _townImageObject;
    [SerializeField, SetComponent("panel")] private GameObject _panel;

    [SerializeField, SetComponent("panel/BaseName")]
    private TextMeshProUGUI _baseName;

    [SerializeField, SetComponent("panel/Dominion")]
    private TextMeshProUGUI _Dominion;

    [SerializeField, SetComponent("panel/Type")]
    private TextMeshProUGUI _Type;

    [SerializeField, SetComponent("panel/Flag")]
    private Image _Flag;

    [SerializeField, SetComponent("panel/Image")]
    private Image _Image;

    [SerializeField, SetComponent("panel/Resource/Value{0}", 5)]
    private ValueControl[] _Resource;

    [SerializeField, SetComponent("panel/Effect/Value{0}", 10)]
    private ValueControl[] _Effect;

    [SerializeField, SetComponent("panel/Head")]
    private GameObject _Head;

    [SerializeField, SetComponent("panel/Attack")]
    private CanvasGroup _Attack;

    [SerializeField, SetAsset("TownImageObject")]
    private TownImageObject _towns;

    [SerializeField, SetAsset("FlagImageObject")]
    private FlagImageObject _flags;

    [SerializeField] Color[] _EffectColor;

    private Coroutine _proc;

    /// <summary>
    /// Silently ignores an index at or past the array length, or an empty slot.
    /// </summary>
    public void SetResource(int i, int n)
    {
        if (_Resource.Length > i && _Resource[i] != null)
        {
            _Resource[i].Set(n);
        }
    }

    /// <summary>
    /// Returns 0 when the slot is missing, otherwise the control's value1 truncated to int.
    /// </summary>
    public int GetResource(int i)
    {
        var res = 0;
        if (_Resource.Length > i && _Resource[i] != null)
        {
            res = (int) _Resource[i].value1;
        }

        return res;
    }

    public void SetEffect(int i, int n)
    {
        if (_Effect.Length > i && _Effect[i] != null)
        {
            _Effect[i].Set(n);
        }
    }

    public int GetEffect(int i)
    {
        var res = 0;
        if (_Effect.Length > i && _Effect[i] != null)
        {
            res = (int) _Effect[i].value1;
        }

        return res;
    }


    /// <summary>
    /// The panel stays hidden until OnShow.
    /// </summary>
    void Awake()
    {
        _panel.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// obj[0] must be a MapData. A dominion of -1 is overwritten with 0 on the passed object
    /// itself, so later code and the caller see 0.
    /// </summary>
    public override void SetData(params object[] obj)
    {
        MapData item = (MapData) obj[0];
        if (item.dominion == -1)
        {
            item.dominion = 0;
        }

        if (GameDatas.debugSwitch[1])
        {
            _baseName.text = StringExtensions.Params("{0}:{1}", item.id, item.name);
        }
        else
        {
            _baseName.text = item.name;
        }

        // Flag sprites are offset by one, so dominion 0 uses sprites[1]; the check skips the flag
        // when the array is too short.
        if (item.dominion + 1 < _flags.sprites.Length && _Flag != null)
        {
            _Flag.sprite = _flags.sprites[item.dominion+1];
        }

        if (item.dominion < ExtraConstants.DOMINION_STR.Count)
        {
            _Dominion.text = ExtraConstants.DOMINION_STR[item.dominion];
        }

        _Head.SetActive(item.head);

        var txt = DataSetDef.STR_BASEINFO_CATEGORY[item.admin];
        txt += "拠点";
        _Type.text = txt;

        // Resources 0–3 are only refreshed when material has exactly four entries; otherwise they
        // keep their previous values.
        if (item.material.Count == 4)
        {
            for (var i = 0; i < 4; i++)
            {
                SetResource(i, FunctionSet.Instance.domestic.GetBaseValue(i, item.material[i]));
            }
        }

        // ジオグラフデータ
        DataSet.LDGeographDataSet.ReadDataSet();
        // The base's geograph list is indexed by the current week time, so a base can show
        // different terrain data as that value changes.
        var ws = UserDataSet.Save.gameData.weekTime.time;
        var gda = DataSet.LDGeographDataSet.Instance[item.geograph[ws]];
        var s = new List<string> {};

        if (gda != null)
        {
            for (var i = 0; i < gda.effect.Count; i++)
            {
                // At most ten nonzero effects fit the ten slots. Zero effects are skipped, so
                // slots fill in effect order without gaps.
                if (s.Count == 10)
                {
                    break;
                }

                var v = gda.effect[i];
                if (v != 0)
                {
                    // Negative values use _EffectColor[1] and positive ones _EffectColor[0]; e.g.
                    // -3 is shown in the second colour under its effect name.
                    var ci = v < 0 ? 1 : 0;
                    var st = ColorUtility.ToHtmlStringRGB(_EffectColor[ci]);

                    s.Add(string.Format("{0}\n<color=#{1}>{2}</color>", DataSetDef.STR_GEOGRAPHDATASET_EFFECT[i], st,
                        v));
                }
            }

            // Writes all ten slots and blanks the unused ones, so text from a previously shown
            // base does not linger. This loop indexes _Effect directly and needs ten entries.
            for (var i = 0; i < 10; i++)
            {
                if (i < s.Count)
                {
                    _Effect[i].text = s[i];
                }
                else
                {
                    _Effect[i].text = "";
                }
            }
        }

        if (gda != null)
        {
            // Because -1 was rewritten to 0 above, unowned bases also take the player wall path
            // using city[5].adds; other owners use the difficulty settings.
            if (item.dominion == 0)
            {
                _Resource[4].value1 = gda.GetWallPlayer(UserDataSet.Save.forceData.domestic.city[5].adds);
            }
            else
            {
                _Resource[4].value1 = gda.GetWallEnemy(UserDataSet.Save.gameData.difficulty,
                    UserDataSet.Save.gameData.difficulty2);
            }
        }
    }

    /// <summary>
    /// Stops any pending delayed show so only the latest call takes effect.
    /// </summary>
    public void OnShow(MapData obj, float delay = 0.0f)
    {
        if (_proc != null)
        {
            StopCoroutine(_proc);
        }

        if (delay > 0.0f)
        {
            _proc = StartCoroutine(_OnShowProc(obj, delay));
        }
        else
        {
            SetData(obj);
            _panel.SetActive(true);
        }
    }

    /// <summary>
    /// Waits in real time, so a paused timescale does not hold the panel back; clears _proc when
    /// done.
    /// </summary>
    public IEnumerator _OnShowProc(MapData obj, float delay = 0.0f)
    {
        if (delay > 0.0f)
        {
            yield return new WaitForSecondsRealtime(delay);
        }

        SetData(obj);
        _panel.SetActive(true);
        _proc = null;
    }

    /// <summary>
    /// Clears _proc after stopping so later calls do not stop a finished coroutine.
    /// </summary>
    public void OnHide()
    {
        if (_proc != null)
        {
            StopCoroutine(_proc);
        }

        _proc = null;
        _panel.SetActive(false);
    }
}
