/*
 * Sends an integer, displayColor, and a type drawn from the nested two-member enum.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvSetImageInfoDisplayNtyData）
    /// </summary>
    [DataContract]
    public class SvSetImageInfoDisplayNtyData
    {
        public enum ImageInfoDisplayType
        {
            NoDisplay,
            RegionDisplay,
        }

        [DataMember]
        public int displayColor;

        /// <summary>
        /// Defaults to NoDisplay (0). DataContractSerializer cannot write a number outside 0 and 1
        /// cast into this field, because it is not a named member.
        /// </summary>
        [DataMember]
        public SvSetImageInfoDisplayNtyData.ImageInfoDisplayType type;
    }
}
