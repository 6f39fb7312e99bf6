/*
 * Pairs the result of a catalog info CGI call with the mic items it returned. Result can be
 * replaced later. The item collection reference can't be swapped, but its contents can still
 * change through the Collection methods.
 */
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// ネットワークマイク情報取得結果
    /// </summary>
    public class NetworkMicInfoData
    {
        private CatalogInfoCallCgiResult _result;
        private Collection<NetworkMicInfoItem> _items;

        public NetworkMicInfoData(CatalogInfoCallCgiResult result, Collection<NetworkMicInfoItem> items)
        {
            _result = result;
            _items = items;
        }

        public CatalogInfoCallCgiResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public Collection<NetworkMicInfoItem> Items
        {
            get { return _items; }
        }
    }
}
