using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// MailSettingData
    /// </summary>
    [Serializable]
    public class MailSettingData
    {
        public string MailAddr { get; set; }
    }
}
