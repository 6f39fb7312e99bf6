/*
 * Serializable outgoing-mail server settings: server address and port, sender address and name,
 * login credentials, and integer codes for server authentication, STARTTLS, transmission method
 * and image attachment. No field is checked here.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel
{
    /// <summary>
    /// メールサーバー設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class MailServerSettingModel
    {
        public int AttachedImage { get; set; }
        public int MailServerPort { get; set; }
        public int ServerAuthentication { get; set; }
        public int Starttls { get; set; }
        public int TransmissionMethod { get; set; }
        public string LoginName { get; set; }
        public string LoginPass { get; set; }
        public string MailServerIpAddress { get; set; }
        public string SendMailAddress { get; set; }
        public string SendMailName { get; set; }
    }
}
