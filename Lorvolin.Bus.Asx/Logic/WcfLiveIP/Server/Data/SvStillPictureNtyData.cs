/*
 * Data contract for the still-picture notification that carries two members, cu and saveType,
 * while PicutureType travels as a separate argument of IServer.SvStillPictureNty.
 */
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.Logic.WcfLiveIP.Server.Data
{
    /// <summary>
    /// WCF通知データ（SvStillPictureNtyData）
    /// </summary>
    [DataContract]
    public class SvStillPictureNtyData
    {
        public enum PicutureType
        {
            PRINT_PICTURE,
            PrintPreview,
            SAVE_PICTURE,
            Snapshot,
        }

        [DataMember]
        public bool cu;

        [DataMember]
        public int saveType;
    }
}
