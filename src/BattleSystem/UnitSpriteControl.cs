/*
 * Keeps the battle unit assets and placement data: loaded sprites, effect and ailment prefabs,
 * shader materials, the standby and battle draw areas with their unit instances, and fixed
 * formation coordinates. Awake fills three position tables of 6, 12 and 18 points, each at its own
 * z depth. StandbyAreaMove slides the two standby areas off screen or back on with DOTween. It
 * raises isStandbyAreaMove until the tweens complete and sets the controller's stageStatus.
 * SetMaterial and BattlesClear act on the standby and battles instance lists, which must already
 * be filled, and a list of ailment holders tracks particle objects for each slot.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;
using UnityEngine.Networking;
using static CDebug.CDebugger;
using DG.Tweening;
using Newtonsoft.Json;
using static DataSet.UnitData;
using static BattleSystem.BattleControl;
using static DataSetDef;

namespace BattleSystem {
  //バトルユニットのスプライト生成用
  public class UnitSpriteControl : MonoBehaviour {
    //ビュー
    [SerializeField] private BattleCalc calc;
    [SerializeField] private BattleView view;
    [SerializeField] private BattleControl ctrl;

    //読込リソース
    public List<Sprite> unitSpriteList;
    public List<GameObject> fxPrefabList;
    public List<Material> shederMaterialList;
    public List<GameObject> ailmentPrefab;
    public List<GameObject> commonPrefab;
    //表示エリア
    public List<GameObject> StandbyDrawArea;
    public List<GameObject> BattleDrawArea;
    //プレハブ
    public GameObject UnitStandbyPrefab;
    public GameObject UnitNormalPrefab;
    public GameObject UnitLargePrefab;
    //インスタンス（更新しない）
    public List<GameObject> standby;
    public List<GameObject> battles;
    //画像のリスト
    List<int> unitSpriteListPos = new List<int> {
      70, 90, 110,
      60, 80, 100,
      130, 150, 170,
      120, 140, 160,

      10, 30, 50,
      0, 20, 40,
    };
    //レイヤーオーダー
    List<int> _layerOrder = new List<int> {
      70, 90, 110,
      60, 80, 100,
      130, 150, 170,
      120, 140, 160,

      10, 30, 50,
      0, 20, 40,
    };
    /// <summary>
    /// The getter hands out the list itself, so callers read and can change the same 18 entries;
    /// the first twelve are grouped as four rows of three and the last six as two rows.
    /// </summary>
    [HideInInspector] public List<int> layerOrder {
      get { return _layerOrder; }
    }
    
    [HideInInspector] public List<int> legionCount;
    [HideInInspector] public List<Vector3> legionE;
    [HideInInspector] public List<Vector3> legionP;

    [HideInInspector] public List<Vector3> legion1;
    [HideInInspector] public List<Vector3> legion2;
    [HideInInspector] public List<Vector3> legion3;

    void Awake() {
      // Six points in two columns of three, at x 3 to 5 and 6.5 to 8.5, each column stepping down
      // in y; z stays 0.
      legion1 = new List<Vector3> {
        new Vector3(3, 3.5f, 0),
        new Vector3(4, 1, 0),
        new Vector3(5, -1.5f, 0),
        new Vector3(6.5f, 3.5f, 0),
        new Vector3(7.5f, 1, 0),
        new Vector3(8.5f, -1.5f, 0),
      };
      // Twelve points in two blocks of six, the second block shifted right and lower, all at z
      // 2.5.
      legion2 = new List<Vector3> {
        new Vector3(3, 5.5f, 2.5f),
        new Vector3(3, 3, 2.5f),
        new Vector3(3, 0, 2.5f),
        new Vector3(6, 5.5f, 2.5f),
        new Vector3(6, 3, 2.5f),
        new Vector3(6, 0, 2.5f),

        new Vector3(8.5f, 4, 2.5f),
        new Vector3(8.5f, 1, 2.5f),
        new Vector3(8.5f, -2, 2.5f),
        new Vector3(11.5f, 4, 2.5f),
        new Vector3(11.5f, 1, 2.5f),
        new Vector3(11.5f, -2, 2.5f),
      };
      // Eighteen points in three blocks of six at z 5; the third block sits above the second at
      // the same x values.
      legion3 = new List<Vector3> {
        new Vector3(4, 3.5f, 5),
        new Vector3(4, 1.5f, 5),
        new Vector3(4, -0.5f, 5),
        new Vector3(7, 3.5f, 5),
        new Vector3(7, 1.5f, 5),
        new Vector3(7, -0.5f, 5),

        new Vector3(10, 1, 5),
        new Vector3(10, -1, 5),
        new Vector3(10, -3, 5),
        new Vector3(13, 1, 5),
        new Vector3(13, -1, 5),
        new Vector3(13, -3, 5),

        new Vector3(10, 7, 5),
        new Vector3(10, 5, 5),
        new Vector3(10, 3, 5),
        new Vector3(13, 7, 5),
        new Vector3(13, 5, 5),
        new Vector3(13, 3, 5),
      };
    }
    void Start() { }

    IEnumerator TestAsettBundle() {
      var rec = "unit/bf_0000.png" ?? "";

      yield return AssetLoad.AssetBundleMount(rec);
      var back = AssetLoad.Load<Sprite>(rec);
      AssetLoad.AssetBundleUnMount(rec);
    }

    //ユニットのシェーダーを変更する部分
    public void SetMaterial(int i, int n) {
      // i picks the standby instance and n the material, so both must lie within their lists;
      // applying the material is left to UnitMotionControl.
      standby[i].GetComponent<UnitMotionControl>().SetMaterial(shederMaterialList[n]);
    }
    //ユニットのSpriteを入れ替える部分
    public void SetUnitSprite(List<string> fn) {
      foreach (var file in fn) {
        // Entries are appended and never cleared, so repeated calls grow the list; a null file
        // name reaches the loader as an empty string.
        unitSpriteList.Add(AssetLoad.Load<Sprite>(file ?? ""));
      }
    }
    //ユニット生成エリア移動用メソッド
    [HideInInspector] public bool isStandbyAreaMove = false;
    public void StandbyAreaMove(string mode) {
      isStandbyAreaMove = true;
      // In mode "out" area 0 goes to x 15 and area 1 to x -15 over 0.25 times view.xWait seconds,
      // e.g. 0.5 s when xWait is 2.
      if (mode == "out") {
        int[] pos = {15, -15};
        for (int n = 0; n < 2; n++) {
          StandbyDrawArea[n].transform.DOMoveX(pos[n], 0.25F * view.xWait)
            .SetEase(Ease.InBack)
            .OnComplete(() => {
              isStandbyAreaMove = false;
            });
        }
        // stageStatus changes at once, before the tweens finish.
        ctrl.stageStatus = true;

      } else {
        // Any mode other than "out" plays the first battle sound and brings both areas back to x
        // 0; this return tween uses a fixed 0.25 s, not scaled by view.xWait.
        SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/"+STR_BATTLE_SOUNDS[0], 0f);
        for (int n = 0; n < 2; n++) {
          StandbyDrawArea[n].transform.DOMoveX(0, 0.25F)
            .SetEase(Ease.OutBack)
            .OnComplete(() => {
              isStandbyAreaMove = false;
            });
        }
        ctrl.stageStatus = false;
      }

    }
    //【戦闘ユニットクリア用】
    public void BattlesClear() {
      for (int n = 0; n < battles.Count; n++) {
        // Only the sprite renderer is switched off; the objects and the battles list stay as they
        // are.
        battles[n].GetComponent<UnitMotionControl>().sprite.enabled = false;
      }
    }

    void Update() {
    }
    
    //プロパティ化のためにHide
    #region "Props" 
    //病気全般（バフデバフ系を含む）
    [HideInInspector] public List<AilmentObject> ailment =
      DataSetDef.SetInitialize(36, new AilmentObject());

    /// <summary>
    /// Maps twelve ailment codes to indices 0 through 11 in the listed order.
    /// </summary>
    private Dictionary<string, int> enumAilment = new Dictionary<string, int> {
      {"H003",0},
      {"H004",1},{"H005",2},{"H006",3},
      {"H007",4},{"H008",5},{"H009",6},
      {"H010",7},{"H011",8},{"H012",9},
      {"H014",10},{"H015",11}
    };

    //病気プロパティクラス
    public class AilmentObject {
      /// <summary>
      /// Holder for one ailment slot: num plus the particle objects shown for it; the constructor
      /// creates an empty list so Add works at once.
      /// </summary>
      public int num;
      public List<GameObject> particle;

      public AilmentObject() {
        particle = new List<GameObject>();
      }
      public void Add(GameObject obj) {
        particle.Add(obj);
      }
      public void Del(GameObject obj) {
        // Remove takes out only the first matching reference and does nothing if the object is
        // absent.
        particle.Remove(obj);
      }
      public void AllDel() {
        // Clear only empties the list; the particle GameObjects themselves are not destroyed here.
        particle.Clear();
      }
    }
    #endregion
  }
}
