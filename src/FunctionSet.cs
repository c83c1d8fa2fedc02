/*
 * Collects the game-rule function objects that screens call, behind one shared access point. Seven
 * of them are built together in the private constructor the first time Instance is read. The other
 * seven are created only when their own property is first read, and they are kept after that.
 */
using FunctionSets;

/// <summary>
/// ファンクションセット
/// 画面からゲームのルール（雇用・装備・回復・師団・ボイス・ゲームループ・内政…）を呼び出す窓口
/// </summary>
public class FunctionSet
{
	private static FunctionSet _instance = null;

	/// <summary>シングルトン</summary>
	public static FunctionSet Instance
	{
		// The assignment runs on every read, but the constructor runs only while _instance is
		// null.
		get { return _instance = _instance ?? new FunctionSet(); }
	}

	/// <summary>雇用</summary>
	public EmployFunction employ;
	/// <summary>装備・アイテム売買</summary>
	public EquipFunction equip;
	/// <summary>回復</summary>
	public RecoveryFunction recovery;
	/// <summary>師団</summary>
	public DivisionFunction division;
	/// <summary>マップボイス</summary>
	public MapVoiceplayFunction mapvoice;
	/// <summary>ゲームループ（ミッション開始・終了、手番終了）</summary>
	public GameLoopEvents gameloop;
	/// <summary>内政（投資・生産）</summary>
	public DomesticFunction domestic;
	/// <summary>ミッションデータ・条件（初回参照時に作成）</summary>
	public MissionJunctionFunction mission
	{
		// Each lazy property builds its object on first read, so its construction cost appears
		// only when a screen first needs it.
		get { return _mission = _mission ?? new MissionJunctionFunction(); }
	}
	private MissionJunctionFunction _mission = null;
	/// <summary>ランキング（初回参照時に作成）</summary>
	public RankingFunction ranking
	{
		get { return _ranking = _ranking ?? new RankingFunction(); }
	}
	private RankingFunction _ranking = null;
	/// <summary>ステータスデータ（初回参照時に作成）</summary>
	public StatusJunctionFunction status
	{
		get { return _status = _status ?? new StatusJunctionFunction(); }
	}
	private StatusJunctionFunction _status = null;
	/// <summary>アイテムデータ（初回参照時に作成）</summary>
	public ItemsJunctionFunction items
	{
		get { return _items = _items ?? new ItemsJunctionFunction(); }
	}
	private ItemsJunctionFunction _items = null;
	/// <summary>ゲームデータ（初回参照時に作成）</summary>
	public GamedataJunctionFunction gamedata
	{
		get { return _gamedata = _gamedata ?? new GamedataJunctionFunction(); }
	}
	private GamedataJunctionFunction _gamedata = null;
	/// <summary>アイテム使用（初回参照時に作成）</summary>
	public ItemUseFunction itemuse
	{
		get { return _itemuse = _itemuse ?? new ItemUseFunction(); }
	}
	private ItemUseFunction _itemuse = null;
	/// <summary>ゲーム開始時（初回参照時に作成）</summary>
	public GameStartEvents gamestart
	{
		get { return _gamestart = _gamestart ?? new GameStartEvents(); }
	}
	private GameStartEvents _gamestart = null;

	private FunctionSet()
	{
		// _instance is set before the members are built. A member constructor that reads
		// FunctionSet.Instance therefore gets this object instead of starting a second
		// construction.
		_instance = this;
		employ = new EmployFunction();
		equip = new EquipFunction();
		recovery = new RecoveryFunction();
		division = new DivisionFunction();
		mapvoice = new MapVoiceplayFunction();
		gameloop = new GameLoopEvents();
		domestic = new DomesticFunction();
	}
}
