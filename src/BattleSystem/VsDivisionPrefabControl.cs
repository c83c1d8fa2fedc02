/*
 * Fills one row of the final-result battle record as a coroutine, one side per frame. For the
 * player and then the enemy it writes the division name, damage, HP, gauge and six member icons.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem;

/// <summary>
/// 最終結果の対戦記録一行(自軍師団と敵軍師団の一組)
/// </summary>
public class VsDivisionPrefabControl : MonoBehaviour
{
    /// <summary>[自軍, 敵軍]の師団名</summary>
    public List<TextMeshProUGUI> names;

    /// <summary>[自軍, 敵軍]の被ダメージ</summary>
    public List<TextMeshProUGUI> damages;

    /// <summary>[自軍, 敵軍]の残りHP</summary>
    public List<TextMeshProUGUI> hps;

    /// <summary>[自軍, 敵軍]の残りHPゲージ</summary>
    public List<Image> gauges;

    /// <summary>隊員アイコン(自軍6・敵軍6)</summary>
    public List<Image> icons;

    /// <summary>戦死した隊員のアイコンのマテリアル(モノクロ)</summary>
    public Material deathMaterial;

    public IEnumerator Init(FinalResultBattleCode.Divisions player, FinalResultBattleCode.Divisions enemy)
    {
        List<FinalResultBattleCode.Divisions> list = new List<FinalResultBattleCode.Divisions> { player, enemy };
        for (int s = 0; s < 2; s++)
        {
            FinalResultBattleCode.Divisions d = list[s];
            // A null division blanks the texts, empties the gauge and hides that side's six icons.
            names[s].text = d == null ? "" : d.name;
            damages[s].text = d == null ? "" : d.damage.ToString("#,0");
            hps[s].text = d == null ? "" : d.hp.ToString("#,0");
            gauges[s].fillAmount = d == null ? 0f : d.percent;
            for (int k = 0; k < 6; k++)
            {
                // Icons are laid out player first, so the enemy's icons are indexes 6 to 11.
                // d.icon needs at least six entries.
                Image icon = icons[s * 6 + k];
                string id = d == null ? "" : d.icon[k];
                icon.enabled = !string.IsNullOrEmpty(id);
                if (!icon.enabled)
                {
                    continue;
                }
                // 末尾の '*' は戦死
                bool death = id.EndsWith("*");
                id = id.TrimEnd('*');
                // An id such as "12*" marks a fallen member. The '*' is trimmed, the sprite loads
                // from "unitresource@bfs12:ic12" and deathMaterial is applied; otherwise the
                // material is cleared.
                icon.sprite = AssetLoad.Load<Sprite>("unitresource@bfs" + id + ":ic" + id);
                icon.material = death ? deathMaterial : null;
            }
            yield return null;
        }
    }
}
