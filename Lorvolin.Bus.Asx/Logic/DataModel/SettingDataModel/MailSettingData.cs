/*
 * Serializable holder of one mail recipient address, the element type of ExDeviceLinkageModel's
 * MailSettingList.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// メール送信先設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class MailSettingData
    {
        public string MailAddr { get; set; }
    }
}
