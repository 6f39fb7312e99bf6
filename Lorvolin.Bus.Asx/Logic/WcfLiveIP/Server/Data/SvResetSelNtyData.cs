/*
 * Carries one integer, val, and nests ResetType, seven names from ASM_SRV_RESET_TYPE_NONE at 0 to
 * SetMuteNty at 6. Because the field is an int, it can also hold values outside that range.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvResetSelNtyData）
    /// </summary>
    [DataContract]
    public class SvResetSelNtyData
    {
        public enum ResetType
        {
            ASM_SRV_RESET_TYPE_NONE,
            PageExitExceptRec,
            ResetSelectAlarm,
            ResetSelectError,
            ResetSelectManualAlarm,
            ResetSelectMute,
            SetMuteNty,
        }

        [DataMember]
        public int val;
    }
}
