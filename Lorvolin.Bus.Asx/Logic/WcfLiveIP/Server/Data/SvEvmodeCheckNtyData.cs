/*
 * Carries one integer val and nests EvmodeCheckType. Its five members run from
 * ASM_SRV_VIRTUAL_FLUORESCEN_PEN_TYPE at 0 to Mnu at 4.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvEvmodeCheckNtyData）
    /// </summary>
    [DataContract]
    public class SvEvmodeCheckNtyData
    {
        public enum EvmodeCheckType
        {
            ASM_SRV_VIRTUAL_FLUORESCEN_PEN_TYPE,
            AutomatedExternalMonitoring,
            EXTENDED,
            EvmodeMenuHide,
            Mnu,
        }

        [DataMember]
        public int val;
    }
}
