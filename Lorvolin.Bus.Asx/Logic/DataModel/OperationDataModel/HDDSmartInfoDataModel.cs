/*
 * Carries one HDD SMART-info result for an equipment ID. It holds a result code and fetch time,
 * one int per ID-numbered property, and item, model and other-ID text plus a RAID error count.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// HDD SMART情報のデータモデルクラス
    /// </summary>
    [Serializable]
    public class HDDSmartInfoDataModel
    {
        public int EquipmentID { get; set; }
        /// <summary>
        /// GetInfoResult and GetInfoTime describe the fetch itself rather than any disk value.
        /// </summary>
        public int GetInfoResult { get; set; }
        public DateTime GetInfoTime { get; set; }
        /// <summary>
        /// Each ID-numbered property is an int that defaults to 0 when unset, so a stored 0 cannot
        /// be told apart from a value that was never filled in.
        /// </summary>
        public int ID1 { get; set; }
        public int ID10 { get; set; }
        public int ID11 { get; set; }
        public int ID12 { get; set; }
        public int ID13 { get; set; }
        public int ID184 { get; set; }
        public int ID187 { get; set; }
        public int ID188 { get; set; }
        public int ID192 { get; set; }
        public int ID193 { get; set; }
        public int ID194 { get; set; }
        public int ID195 { get; set; }
        public int ID196 { get; set; }
        public int ID197 { get; set; }
        public int ID198 { get; set; }
        public int ID199 { get; set; }
        public int ID200 { get; set; }
        public int ID202 { get; set; }
        public int ID220 { get; set; }
        public int ID3 { get; set; }
        public int ID4 { get; set; }
        public int ID5 { get; set; }
        public int ID7 { get; set; }
        public int ID9 { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// RaidErrorCount is a separate int and is not one of the ID-numbered properties.
        /// </summary>
        public int RaidErrorCount { get; set; }
        public string ModelName { get; set; }
        public string OtherIdInfo { get; set; }
    }
}
