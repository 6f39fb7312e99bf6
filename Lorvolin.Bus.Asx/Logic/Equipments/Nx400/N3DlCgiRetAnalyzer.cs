/*
 * Wraps an HTTP response body in an N3DlData result that always holds exactly one N3DlItem. A 200
 * response gives an ok result whose item is built from the body. A 204 response also wraps the
 * body but leaves the result at othersError. Any other status gives one item built from null.
 */
using System.Collections.ObjectModel;
using System.Net;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Nx400
{
    /// <summary>
    /// オートインストールリビジョンCGIレスポンス解析クラス
    /// </summary>
    public class N3DlCgiRetAnalyzer : ICgiDlRetAnalyzer
    {
        /// <summary>
        /// オートインストールリビジョンCGIレスポンス(Body)の解析
        /// </summary>
        /// <param name="cgi">cgi番号</param>
        /// <param name="httpBody">CGIの一式情報</param>
        /// <param name="statusCode">HTTP Status Code</param>
        /// <param name="authenticationErr">認証エラー</param>
        public object Analyze(string cgi, 
                              byte[] httpBody, 
                              HttpStatusCode statusCode, 
                              bool authenticationErr)
        {
            // Starting at othersError means every status except 200 reports failure, 204 included.
            CatalogInfoCallCgiResult catalogInfoCallCgiResult = CatalogInfoCallCgiResult.othersError;
            Collection<N3DlItem> n3Items = null;
            if (statusCode == HttpStatusCode.OK)
            {
                n3Items = new Collection<N3DlItem>();
                N3DlItem n3DlItem = new N3DlItem(httpBody);
                n3Items.Add(n3DlItem);
                //Status Code:200 Body設定あり。
                catalogInfoCallCgiResult = CatalogInfoCallCgiResult.ok;
            }
            // The body is wrapped here, but the result code is not raised, so callers get
            // othersError together with a one-item collection.
            if (statusCode == HttpStatusCode.NoContent)
            {
                n3Items = new Collection<N3DlItem>();
                N3DlItem n3DlItem = new N3DlItem(httpBody);
                n3Items.Add(n3DlItem);
            }
            // Reached for every status other than 200 and 204; the item built from null keeps the
            // list at exactly one entry, so it is never empty or null.
            if (n3Items == null)
            {
                n3Items = new Collection<N3DlItem>();
                N3DlItem n3DlItem = new N3DlItem(null);
                n3Items.Add(n3DlItem);
            }

            return new N3DlData(catalogInfoCallCgiResult, n3Items);
        }
    }
}
