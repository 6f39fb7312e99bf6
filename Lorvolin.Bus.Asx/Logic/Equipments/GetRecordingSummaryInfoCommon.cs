using System.Net;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// SD録画の期間(カメラのCGI応答)
    /// </summary>
    public class GetRecordingSummaryInfoCommon
    {
        /// <summary>応答のステータス</summary>
        public HttpStatusCode StatusCode { get; set; }

        /// <summary>録画開始日時(yyyyMMddTHHmmss)</summary>
        public string DataFrom { get; set; }

        /// <summary>録画終了日時(yyyyMMddTHHmmss)</summary>
        public string DataTo { get; set; }
    }
}
