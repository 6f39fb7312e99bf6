/*
 * Turns joystick input into recorder camera commands. Start looks up the CameraPanTilt and
 * CameraZoom components through the owning briveBexComponent's QueryCommand and forwards pan/tilt
 * and zoom to them, and End stops both. The component keeps no state beyond the equipment
 * reference.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex {
	/// <summary>
	/// コントローラ(ジョイスティック)によるカメラのダイレクト操作(パン・チルト・ズーム)のコンポーネント
	/// </summary>
	/// <remarks>
	/// パン・チルトは符号付きの段階値のままパッド操作(Pt_Pad_Cgi)、ズームは符号でテレ/ワイドとし、
	/// レコーダーのCameraPanTilt/CameraZoomコマンドで送る(直接接続カメラ・4分割の扱いもそれらに従う)。
	/// </remarks>
	public class CameraDirectCtrlComponent :
		ICameraDirectCtrl,
		ICommand {
		private briveBexComponent _equipment;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">機器クラス</param>
		public CameraDirectCtrlComponent(IEquipment equipment) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraDirectCtrlComponent.CameraDirectCtrlComponent()");
			// The cast throws InvalidCastException if the equipment is not a briveBexComponent,
			// and every command is resolved through it.
			this._equipment = (briveBexComponent)equipment;
		}

		/// <summary>
		/// ダイレクト操作(開始)
		/// </summary>
		/// <param name="chNo">カメラのチャンネル番号</param>
		/// <param name="coordinatesX">パンの段階値(符号付き)</param>
		/// <param name="coordinatesY">チルトの段階値(符号付き)</param>
		/// <param name="zoom">ズームの段階値(正：テレ、負：ワイド)</param>
		/// <param name="direct">カメラの向き(レコーダー経由の操作では使わない)</param>
		/// <param name="fourPtzNo">魚眼カメラ4分割の対象</param>
		public virtual void Start(int chNo, int coordinatesX, int coordinatesY, int zoom, string direct, int fourPtzNo) {
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraDirectCtrlComponent.Start() ch=" + chNo + ", x=" + coordinatesX + ", y=" + coordinatesY + ", z=" + zoom);

			// Pan and tilt are sent together, so a move on one axis sends the centre value 16 for
			// the other; e.g. x=3, y=0 sends 13 and 16.
			if (coordinatesX != 0 || coordinatesY != 0) {
				// パッドの座標は16が中心(送る値は16－座標)
				((ICameraPanTilt)_equipment.QueryCommand("CameraPanTilt", null).Command).Start(chNo, 16 - coordinatesX, 16 - coordinatesY, fourPtzNo);
			}
			// Only the sign of zoom matters, and zero sends no zoom command at all.
			if (zoom > 0) {
				((ICameraZoom)_equipment.QueryCommand("CameraZoom", null).Command).Tele(chNo, fourPtzNo);
			}
			else if (zoom < 0) {
				((ICameraZoom)_equipment.QueryCommand("CameraZoom", null).Command).Wide(chNo, fourPtzNo);
			}
		}

		/// <summary>
		/// ダイレクト操作(終了)
		/// </summary>
		/// <param name="chNo">カメラのチャンネル番号</param>
		public virtual void End(int chNo) {
			// Both stops are sent even if Start moved only one of them.
			APLog.Print("briveBex", APLog.LogLevel.Trace, "CameraDirectCtrlComponent.End() ch=" + chNo);

			((ICameraPanTilt)_equipment.QueryCommand("CameraPanTilt", null).Command).PtPadEnd(chNo);
			((ICameraZoom)_equipment.QueryCommand("CameraZoom", null).Command).End(chNo);
		}
	}
}
