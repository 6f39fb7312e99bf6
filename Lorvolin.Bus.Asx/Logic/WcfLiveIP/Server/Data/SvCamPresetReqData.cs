/*
 * Carries a preset request over WCF: an integer presetId, a presetName string and a returnFlag
 * boolean, added to the members inherited from BaseData. The nested PresetType numbers COMMON as 0
 * and RESIST as 1.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvCamPresetReqData）
    /// </summary>
    [DataContract]
    public class SvCamPresetReqData : BaseData
    {
        public enum PresetType
        {
            COMMON,
            RESIST,
        }

        [DataMember]
        public int presetId;

        [DataMember]
        public string presetName;

        [DataMember]
        public bool returnFlag;
    }
}
