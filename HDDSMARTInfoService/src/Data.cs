using System;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace HDDSMARTInfoService
{
    /// <summary>
    /// 情報取得対象データ（1機器・1取得時刻）
    /// </summary>
    public class Data
    {
        /// <summary>
        /// 取得する情報の種類
        /// </summary>
        public enum GetInfoType
        {
            /// <summary>HDD SMART情報と録画期間情報</summary>
            Both,
            /// <summary>HDD SMART情報</summary>
            HDDSmart,
            /// <summary>録画期間情報</summary>
            RecodingInfo
        }

        /// <summary>対象機器</summary>
        public EquipmentModel TargetEqModel { get; set; }

        /// <summary>取得時刻</summary>
        public DateTime GetTime { get; set; }

        /// <summary>取得する情報の種類</summary>
        public GetInfoType InfoType { get; set; }

        /// <summary>リトライ回数</summary>
        public int RetryCount { get; set; }
    }
}
