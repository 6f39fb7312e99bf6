/*
 * Pairs the outcome of a catalog-info CGI call with the server nodes read from it and a
 * server-info number, where 0 means none. Result can be replaced after construction. Items starts
 * empty and is filled by callers through the list itself, because it has no setter.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// サーバーノード情報取得結果
    /// </summary>
    public class ServerNodeInfoData
    {
        private CatalogInfoCallCgiResult _result;

        public ServerNodeInfoData(CatalogInfoCallCgiResult result)
        {
            _result = result;
        }

        public CatalogInfoCallCgiResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// 特定人物サーバー情報(0:なし)
        /// </summary>
        public int ParticularPersonServerInfo { get; set; }

        /// <summary>
        /// サーバーノード
        /// </summary>
        public System.Collections.Generic.List<ServerNodeInfoItem> Items { get; } = new System.Collections.Generic.List<ServerNodeInfoItem>();
    }
}
