using System.Net;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.FW.CgiLib
{
    //-------------------------------
    // Module
    //-------------------------------
    /// <summary>
    /// CGIの結果を解析するI/F
    /// </summary>
    public interface ICgiRetAnalyzer
    {
        //---------------------------
        // Method
        //---------------------------
        /// <summary>
        /// CGIの結果を解析する
        /// </summary>
        /// <param name="cgi">返信があった場合のCGIの値</param>
        /// <param name="statusCode">HTTP応答コード</param>
        /// <param name="authenticationErr">認証エラーが発生しているか？</param>
        object Analyze(string cgi, HttpStatusCode statusCode, bool authenticationErr);
    }
}
