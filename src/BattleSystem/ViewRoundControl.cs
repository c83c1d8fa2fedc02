/*
 * Shows a round number as three digit sprites. Each counter swells and shrinks in turn, and its
 * sprite switches at the peak, with an optional sound and particle burst.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataSet;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using CoreSystem;
using static CDebug.CDebugger;
using static BattleSystem.BattleControl;


namespace BattleSystem {
  public class ViewRoundControl : MonoBehaviour {

    //カウンター数値表示部
    public List<Sprite> value;
    public List<GameObject> counter;
    public GameObject effect;

    /// <summary>
    /// ラウンド数表示用
    /// </summary>
    /// <param name="val"></param>
    /// <param name="max"></param>
    /// <param name="se">SEを変更する場合は設定</param>
    public void viewCount(int val, int max, bool se) {
      // Values above max are clamped to max and then padded to three digits: 7 with max 99 becomes
      // "007", and 120 becomes "099".
      val = val > max ? max : val;
      string str = val.ToString("000");
      int cn = 0;
      for (int n = 0; n < 3; n++) {
        var _x = DOTween.Sequence();
        _x.AppendInterval(0.1f * n);
        // Each sequence starts 0.1 s after the previous one, so the scale-up callbacks fire in
        // counter order and the shared cn steps through 0, 1, 2 to match each counter.
        _x.Append(counter[n].transform.DOScale(new Vector3(2f, 2f, 2f), 0.25f).SetEase(Ease.Linear).OnComplete(() => {
            ChangeSprite(str, cn);
            cn++;
        }));
        _x.Append(counter[n].transform.DOScale(new Vector3(1f, 1f, 1f), 0.25f).SetEase(Ease.Linear)); 
      }

      if (se) {
        SoundManager.SoundManager5.Instance.PlaySound("", "effectaudio/SE0589_metalic.03");
        effect.GetComponent<ParticleSystem>().Play();
      }
    }


    //番号からスプライトを読み出して変更する
    private void ChangeSprite(string str, int i) {
      // The i-th character of the padded string indexes value, so value needs a sprite for each
      // digit 0 through 9, in order.
      counter[i].GetComponent<Image>().sprite = value[int.Parse(str[i].ToString())];
    }
  }
}
