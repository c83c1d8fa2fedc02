/*
 * Shows a text label (with an optional number) and flips the image between two sprites until the
 * object is deactivated. Stop ends the loop by deactivating it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem {
	public class SpriteAnims : MonoBehaviour {
		public System.Collections.Generic.List<Sprite> image;

		public IEnumerator Play(string txt,int val) {
			gameObject.SetActive(true);
			transform.Find("TextAB").GetComponent<Text>().text = txt;
			// The value is appended only when positive, so 0 or less shows just the text.
			if (val > 0){ transform.Find("TextAB").GetComponent<Text>().text += val.ToString(); }
			do{
				gameObject.GetComponent<Image>().sprite = image[0];
				yield return new WaitForSeconds(0.25f);
				gameObject.GetComponent<Image>().sprite = image[1];
				yield return new WaitForSeconds(0.5f);
			}while (gameObject.activeSelf);
		}

		public void Stop() {
			gameObject.SetActive(false);
		}
	}
}
