/*
 * Gathers system-wide settings in one flat object. These cover auto-live switching, HDD info and
 * retention, an HTTP proxy, monitor limits, log auto-delete, alarm reception, the timeline server
 * and secure-connection checks.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel
{
    /// <summary>
    /// システム設定のデータモデルクラス
    /// </summary>
    [Serializable]
    public class SystemSettingModel
    {
        public int AutoLivePlaySwitchType { get; set; }
        public int AutoLiveScreenCount { get; set; }
        public int AutoLiveSwitchType { get; set; }
        public int AutoRetTime { get; set; }
        public int HDDGetInfo { get; set; }
        public int HDDRetentionPeriod { get; set; }
        public string HttpProxyAddress { get; set; }
        public int HttpProxyPortNo { get; set; }
        /// <summary>
        /// LiveMonitor1Max to LiveMonitor3Max sit beside LiveMonitorMax and OpeMonitorMax. No rule
        /// in this type ties any of these limits to one another.
        /// </summary>
        public int LiveMonitor1Max { get; set; }
        public int LiveMonitor2Max { get; set; }
        public int LiveMonitor3Max { get; set; }
        public int LiveMonitorMax { get; set; }
        public bool LocalTLServerEnable { get; set; }
        /// <summary>
        /// LogAutoDelFlag, LogSaveDays and the auto-live fields share names with
        /// AutoDeleteSettingModel and AlarmSettingModel. Nothing in these types keeps those values
        /// in step.
        /// </summary>
        public bool LogAutoDelFlag { get; set; }
        public int LogSaveDays { get; set; }
        public bool MonitorUseFlag { get; set; }
        public int OpeMonitorMax { get; set; }
        public bool OriginalAlarmReceptionFlag { get; set; }
        public int OriginalPortNo { get; set; }
        public int TLServerPort { get; set; }
        public bool TimelinePannelDisp { get; set; }
        /// <summary>
        /// Each Secure…Confirmation flag defaults to false when unset.
        /// </summary>
        public bool SecureCertificateConfirmation { get; set; }
        public bool SecureExpirationDateConfirmation { get; set; }
        public bool SecureFqdnConfirmation { get; set; }
        public bool SecureIpExclusionConfirmation { get; set; }
    }
}
