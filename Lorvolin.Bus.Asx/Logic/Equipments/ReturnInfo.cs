using System;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ライブ専用モニタから運用クライアントへ返す処理結果
    /// (MainAPRemoteObjectWrapper.NotifyMessageReturnで渡す)
    /// </summary>
    [Serializable]
    public class ReturnInfo
    {
        /// <summary>
        /// 処理結果の種類(Typeの値)
        /// </summary>
        public enum RetInformationKind
        {
            /// <summary>Ctrlキー付きの切り出し操作を運用クライアントで実行する</summary>
            MainAP_CallFromLiveMonitor_CtrlKeyCrop = 100,
            /// <summary>PC-MORの実行結果</summary>
            MainAP_ExecPCMOR_Run,
            /// <summary>フィッシュアイ確認の結果</summary>
            MainAP_ExecFishEyeConfirm,
        }

        /// <summary>
        /// フィッシュアイ確認の結果(ReturnValueの値)
        /// </summary>
        public enum FishEyeConfirmType
        {
            /// <summary>単画角表示のフィッシュアイ</summary>
            FisheyeUnitangle = 0,
            /// <summary>その他</summary>
            FisheyeOthers,
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">処理結果の種類</param>
        /// <param name="returnValue">結果値</param>
        /// <param name="liveIP">ライブ専用モニタの番号</param>
        public ReturnInfo(int type, int returnValue, int liveIP)
            : this(type, returnValue, liveIP, null, null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">処理結果の種類</param>
        /// <param name="returnValue">結果値</param>
        /// <param name="liveIP">ライブ専用モニタの番号</param>
        /// <param name="equipment">対象の機器</param>
        public ReturnInfo(int type, int returnValue, int liveIP, EquipmentModel equipment)
            : this(type, returnValue, liveIP, equipment, null)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type">処理結果の種類</param>
        /// <param name="returnValue">結果値</param>
        /// <param name="liveIP">ライブ専用モニタの番号</param>
        /// <param name="equipment">対象の機器</param>
        /// <param name="areaNo">対象のエリア番号</param>
        public ReturnInfo(int type, int returnValue, int liveIP, EquipmentModel equipment, int[] areaNo)
        {
            Type = type;
            ReturnValue = returnValue;
            LiveIP = liveIP;
            Equipment = equipment;
            AreaNo = areaNo;
        }

        /// <summary> 処理結果の種類 </summary>
        public int Type { get; private set; }

        /// <summary> 結果値 </summary>
        public int ReturnValue { get; private set; }

        /// <summary> ライブ専用モニタの番号 </summary>
        public int LiveIP { get; private set; }

        /// <summary> 対象の機器 </summary>
        public EquipmentModel Equipment { get; private set; }

        /// <summary> 対象のエリア番号 </summary>
        public int[] AreaNo { get; private set; }
    }
}
