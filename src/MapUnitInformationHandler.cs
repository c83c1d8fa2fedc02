/*
 * Keeps references to the text, image and sprite fields of a unit information panel, together with
 * fixed label and color tables. In the code here none of these fields is written after
 * construction. Start, Update and the SetData override have empty bodies, so the only behavior is
 * Show and Hide setting the public isView flag. Show and Hide do not activate or deactivate any
 * GameObject, so anything that reacts to the panel being visible has to read isView.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using DataSet;

public class MapUnitInformationHandler : StatusHandlerBase
{

    /// <summary>
    /// Four status labels; statusColor below holds four color strings, one for each position in
    /// this list.
    /// </summary>
    private List<string> statusName = new List<string>{
        "攻撃","防御","速度","知力"
    };
    
    private List<string> statusColor = new List<string>{
        "FF0000FF","FFAE00FF","33FF00FF","00C0FFFF"
    };
    private List<string> skillColor = new List<string>{
        "FFFFFFFF","9CD6FFFF","5EFB86FF","FF6565FF"
    };


    private List<string> skillText = new List<string>();
    private List<string> skillPower = new List<string>();
    private List<string> skillID = new List<string>();


    /// <summary>
    /// Ten members numbered 0 to 9 in declaration order, since no explicit values are given.
    /// </summary>
    private enum AILMENT
    {
        魅了,
        呪い,
        封印,
        毒化,
        削減,
        解除,
        痺れ,
        麻痺,
        停止,
        凍結
    }

	[SerializeField]
	[SetComponent("Params/")]
	public Image _image;

	private Vector2 _max = new Vector2();
	private float _timemin;
	private float _timemax;

	public TextMeshProUGUI id;

	public List<Image> divine;
	public TextMeshProUGUI title;//称号

	public Image job;
	public Image leader;
	public TextMeshProUGUI unique;
	public TextMeshProUGUI division;
	public TextMeshProUGUI stance;

	public Image policy;
	public Image alignment;

	public TextMeshProUGUI statusValue;
	public TextMeshProUGUI statusRevision;

	public List<Image> ailment;

	public TextMeshProUGUI skill;
	public TextMeshProUGUI power;
	public TextMeshProUGUI level;

	public Image hpGauge;
	public TextMeshProUGUI hpText;

	public TextMeshProUGUI experience;

	public List<Image> equips;
	public List<TextMeshProUGUI> equipText;

	public TextMeshProUGUI tribe;
	public TextMeshProUGUI special;
	public TextMeshProUGUI script;
	public TextMeshProUGUI commment;

	public TextMeshProUGUI growth;

	public TextMeshProUGUI cost;

	public TextMeshProUGUI renk;

	public TextMeshProUGUI loyalty;
	public TextMeshProUGUI valor;

	public TextMeshProUGUI skillComm;

    [SerializeField]
    private List<Sprite> divineImage;

    [SerializeField]
    private List<Sprite> jobImage;

    [SerializeField]
    private List<Sprite> equipImage;

    [SerializeField]
    private List<Sprite> policyImage;

    [SerializeField]
    private List<Sprite> alignmentImage;

    public GameObject close;

    /// <summary>
    /// Only Show and Hide in this class change it.
    /// </summary>
    public bool isView = false;
    private bool isStart = false;
    
    private DataSet.UnitData _data;

    void Start(){
    }

	void Update()
	{
	}

	/// <summary>
	/// Takes any number of arguments but has an empty body, so calling it leaves every field of the
	/// panel as it was.
	/// </summary>
	public override void SetData(params object[] obj)
    {
    }


	public void Show()
	{
		isView = true;
	}

	public void Hide()
	{
		isView = false;
	}
}
