/*
 * Groups one device's setting data. Each property has a namesake of the same type in
 * EquipmentSettingDataModel, except IsChangeImpactCamera. The four SortedLists start empty and
 * keep entries in ascending int key order; the other references start null.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 装置設定情報のデータモデルクラス
    /// </summary>
    public class EquipmentSettingDataInfo
    {
        public CipherInfoData CipherInfoData { get; set; }
        public SortedList<int, NetworkMicModel> DicChMicModel { get; set; } = new SortedList<int, NetworkMicModel>();
        public SortedList<int, int> DicMicChannelCh { get; set; } = new SortedList<int, int>();
        public EquipmentSettingType EquipmentType { get; set; }
        public bool IsChangeEquipment { get; set; }
        public bool IsChangeImpactCamera { get; set; }
        public bool IsRecorderSecMode { get; set; }
        public int OnLineEquipmentId { get; set; }
        /// <summary>
        /// PcMORInfoList and SetDataList map an int key to a list or a name-value dictionary. The
        /// inner collections are not created here, so each entry is added with its own instance.
        /// </summary>
        public SortedList<int, List<PCMORSettingModel>> PcMORInfoList { get; set; } = new SortedList<int, List<PCMORSettingModel>>();
        public EquipmentModel RecorderInfo { get; set; }
        public SecureInfoData SecureInfoData { get; set; }
        public SortedList<int, Dictionary<string, string>> SetDataList { get; set; } = new SortedList<int, Dictionary<string, string>>();
        public NetworkMicInfoItemData NetworkMicInfoItemData { get; set; }
    }
}
