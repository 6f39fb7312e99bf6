using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Markup;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
	/// <summary>
	/// OperationContent.xaml の相互作用ロジック
	/// </summary>
	public partial class OperationContent : Border, IDisposable, IComponentConnector
	{
		/// <summary>
		/// 操作モニターの画面
		/// </summary>
		private static SharedMemoryManager _sharedMemoryManager1 = null;

		/// <summary>
		/// ライブモニターの画面
		/// </summary>
		private static SharedMemoryManager _sharedMemoryManager2 = null;

		/// <summary>
		/// プラグインモニターの画面
		/// </summary>
		private static SharedMemoryManager _sharedMemoryManager3 = null;

		/// <summary>
		/// 画面設定の画面
		/// </summary>
		private static SharedMemoryManager _sharedMemoryManager4 = null;

		/// <summary>
		/// ライブIP 作成中の IPIndex
		/// </summary>
		public static BitArray LiveIpIndex = new BitArray(5);

		/// <summary>
		/// ライブIP作成
		/// </summary>
		private delegate void DelegateCreateLiveIP(TabNameType tabName, bool reboot, int tabId, bool clear);

		/// <summary>
		/// ライブIPツリー作成
		/// </summary>
		private delegate void DelegateSetTree(TabNameType tabName, bool reboot, int tabId, bool clear);

		/// <summary>
		/// ライブIP作成完了待機
		/// </summary>
		private delegate void DelegateWaitLiveIP(TabNameType tabName, bool reboot, int tabId, bool clear);

		/// <summary>
		/// Main画面用の画像index
		/// </summary>
		public enum MainFrmImageIdx
		{
			/// <summary>
			/// カメラ接続済(操作モニター)
			/// </summary>
			imgIdxTab01CamOn = 0,

			/// <summary>
			/// カメラ未接続(操作モニター)
			/// </summary>
			imgIdxTab01CamOff = 1,

			/// <summary>
			/// HDD_REC(操作モニター)
			/// </summary>
			imgIdxTab02HddOn = 2,

			/// <summary>
			/// HDD_NREC(操作モニター)
			/// </summary>
			imgIdxTab02HddOff = 3,

			/// <summary>
			/// SD_REC(操作モニター)
			/// </summary>
			imgIdxTab02SdOn = 4,

			/// <summary>
			/// SD_NREC(操作モニター)
			/// </summary>
			imgIdxTab02SdOff = 5,

			/// <summary>
			/// NONE_REC(操作モニター)
			/// </summary>
			imgIdxTab01NoneOff = 6,

			/// <summary>
			/// NONE_NREC(操作モニター)
			/// </summary>
			imgIdxTab02NoneOff = 7,

			/// <summary>
			/// パネル位置(開く)
			/// </summary>
			imgIdxOpenpanelOpen = 8,

			/// <summary>
			/// パネル位置(閉じる)
			/// </summary>
			imgIdxOpenpanelClose = 9,

			/// <summary>
			/// T-TL
			/// </summary>
			imgIdxTittleAsm200 = 10,

			/// <summary>
			/// T-TL(体験版)
			/// </summary>
			imgIdxTittleAsm200Demo = 11,

			/// <summary>
			/// T-TL(体験版オプション)
			/// </summary>
			imgIdxTittleAsm200DemoOption = 12,

			/// <summary>
			/// T-REC-4
			/// </summary>
			imgIdxT4 = 13,

			/// <summary>
			/// T-REC-16A
			/// </summary>
			imgIdxT16a = 14,

			/// <summary>
			/// STOPのライブのアイコン
			/// </summary>
			imgIdx3StaLive = 15,

			/// <summary>
			/// PLAY
			/// </summary>
			imgIdx3StaPlay = 16,

			/// <summary>
			/// PLAY
			/// </summary>
			imgIdx3StaPlay2 = 17,

			/// <summary>
			/// FF
			/// </summary>
			imgIdx3StaFf = 18,

			/// <summary>
			/// FF
			/// </summary>
			imgIdx3StaFf2 = 19,

			/// <summary>
			/// PAUSE
			/// </summary>
			imgIdx3StaPause = 20,

			/// <summary>
			/// PLAY(Ｓｍａｒｔプレイ)
			/// </summary>
			imgIdxsdPlay = 21,

			/// <summary>
			/// PLAY(Ｓｍａｒｔプレイ)
			/// </summary>
			imgIdxsdPlay2 = 22,

			/// <summary>
			/// FF(Ｓｍａｒｔプレイ)
			/// </summary>
			imgIdxsdFf = 23,

			/// <summary>
			/// FF(Ｓｍａｒｔプレイ)
			/// </summary>
			imgIdxsdFf2 = 24,

			/// <summary>
			/// PAUSE(Ｓｍａｒｔプレイ)
			/// </summary>
			imgIdxsdPause = 25,

			/// <summary>
			/// ｘ１
			/// </summary>
			imgIdx3StaStep0 = 26,

			/// <summary>
			/// ｘ２
			/// </summary>
			imgIdx3StaStep1 = 27,

			/// <summary>
			/// ｘ４
			/// </summary>
			imgIdx3StaStep2 = 28,

			/// <summary>
			/// ｘ８
			/// </summary>
			imgIdx3StaStep3 = 29,

			/// <summary>
			/// ｘ１６
			/// </summary>
			imgIdx3StaStep4 = 30,

			/// <summary>
			/// ｘ３２
			/// </summary>
			imgIdx3StaStep5 = 31,

			/// <summary>
			/// ｘ６４
			/// </summary>
			imgIdx3StaStep6 = 32,

			/// <summary>
			/// ｘ１２８
			/// </summary>
			imgIdx3StaStep7 = 33,

			/// <summary>
			/// COPYプレーン
			/// </summary>
			imgIdx3StaCopyOff = 34,

			/// <summary>
			/// COPYグレー
			/// </summary>
			imgIdx3StaCopy = 35,

			/// <summary>
			/// DELEプレーン
			/// </summary>
			imgIdx3StaDeleOff = 36,

			/// <summary>
			/// DELEグレー
			/// </summary>
			imgIdx3StaDele = 37,

			/// <summary>
			/// REC-OFF
			/// </summary>
			imgIdx3StaRecOff = 38,

			/// <summary>
			/// REC-ON
			/// </summary>
			imgIdx3StaRec01 = 39,

			/// <summary>
			/// アラーム接続未確立
			/// </summary>
			imgIdxALMg = 40,

			/// <summary>
			/// アラーム接続済
			/// </summary>
			imgIdxALM = 41,

			/// <summary>
			/// エラー接続未確立
			/// </summary>
			imgIdxERRg = 42,

			/// <summary>
			/// エラー接続済
			/// </summary>
			imgIdxERR = 43,

			/// <summary>
			/// ｓｄアイコン空き青
			/// </summary>
			imgIdxSDblue = 44,

			/// <summary>
			/// ｓｄアイコン空き赤
			/// </summary>
			imgIdxSDred = 45,

			/// <summary>
			/// ステータス用(STOP)
			/// </summary>
			imgIdx3Sta = 46,

			/// <summary>
			/// 録画予約用 Noon
			/// </summary>
			imgIdx3DateAm = 47,

			/// <summary>
			/// 録画予約用 Midnigt
			/// </summary>
			imgIdx3DatePm = 48,

			/// <summary>
			/// マイク設定用
			/// </summary>
			imgIdxMic = 49,

			/// <summary>
			/// マイク設定用(Mute)
			/// </summary>
			imgIdxMicMute = 50,

			/// <summary>
			/// マイク設定用(Mute:通常)
			/// </summary>
			imgIdxMicMuteg = 51,

			/// <summary>
			/// 音量設定用
			/// </summary>
			imgIdxSound = 52,

			/// <summary>
			/// 音量設定用(Mute)
			/// </summary>
			imgIdxSoundMute = 53,

			/// <summary>
			/// 音量設定用(Mute:通常)
			/// </summary>
			imgIdxSoundMuteg = 54,

			/// <summary>
			/// T-REC-09(通常)
			/// </summary>
			imgIdxT0901 = 55,

			/// <summary>
			/// T-REC-09W
			/// </summary>
			imgIdxT0902 = 56,

			/// <summary>
			/// バッファなし
			/// </summary>
			imgIdx3StaBuffOff = 57,

			/// <summary>
			/// バッファあり
			/// </summary>
			imgIdx3StaBuff = 58,
		}

		/// <summary>
		/// タブの表示領域
		/// </summary>
		public enum TabNameType
		{
			/// <summary>
			/// なし
			/// </summary>
			NO,
			/// <summary>
			/// 操作モニター
			/// </summary>
			OPE,
			/// <summary>
			/// ライブモニター
			/// </summary>
			LIVE,
			/// <summary>
			/// APプラグイン
			/// </summary>
			PLUGIN
		}
	}

	/// <summary>
	/// Extension methods on OperationContent.TabNameType, kept outside the partial class because
	/// extension methods must be declared in a non-nested static class.
	/// </summary>
	internal static class TabNameExt
	{
		/// <summary>
		/// Returns the caption shown for a tab kind, for example TabNameType.LIVE (value 2) gives
		/// "ライブモニター". A new array is built on every call, so callers can't change the captions.
		/// </summary>
		public static string DisplayName(this OperationContent.TabNameType tabName)
		{
			// NO maps to an empty caption so a tab with no display area shows no text. PLUGIN is
			// captioned as a plug-in monitor, matching the screen names used elsewhere in this
			// class.
			string[] names =
			{
				"",
				"操作モニター",
				"ライブモニター",
				"プラグインモニター"
			};
			// The array index is the enum's underlying value, so the names must stay in
			// declaration order NO, OPE, LIVE, PLUGIN; a new TabNameType member without a matching
			// entry here throws IndexOutOfRangeException, and a cast value outside 0 to 3 fails
			// the same way.
			return names[(int)tabName];
		}
	}
}
