/*
 * Scrolls a RawImage's texture horizontally while playing. Play resets the UV rect and scrolls
 * leftward for divi below 3, rightward otherwise.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace BattleSystem
{
	public class UVScroll : MonoBehaviour
	{
		private bool isPlay;
		private float sx;
		private float sy;

		public void Play(int divi) {
			GetComponent<RawImage>().uvRect = new Rect(0.0f,0.0f,1.0f, 1.0f);
			sx = divi < 3 ? -1.5f : 1.5f;
			isPlay = true;
		}
		public void Stop() {
			isPlay = false;
		}

		// Update is called once per frame
		void Update () {
			if(isPlay) {
				// Repeat wraps the offset into the range 0 to 1 so the texture loops; sy is never
				// set, so y stays 0.
				float x = Mathf.Repeat(Time.time * sx, 1);
				float y = Mathf.Repeat(Time.time * sy, 1);
				Rect offset = new Rect(x, y, 1, 1);
				GetComponent<RawImage>().uvRect = offset;
			}
		}
	}
}
