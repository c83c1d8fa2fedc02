/*
 * Defines the two status display modes as int constants. Lets outside code end a click wait by
 * logging it and setting isClickSkip.
 */
namespace BattleSystem {

	public partial class BattleView {

		/// <summary>ステータス表示モード(statusMode)：ユニットごと</summary>
		public const int STATUS_MODE_UNIT = 0;

		/// <summary>ステータス表示モード(statusMode)：師団ごと</summary>
		public const int STATUS_MODE_DIVISION = 1;

		/// <summary>
		/// クリック待ち(isClickSkip が立つまで待っている演出)を解除する
		/// </summary>
		public void WaitReleaser() {
			CDebug.Logx(CDEnum.BTL, "クリック待ち解除");
			isClickSkip = true;
		}
	}
}
