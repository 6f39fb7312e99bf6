/*
 * Pairs a catalog-info CGI outcome with the parsed summer-time item. The outcome can be replaced
 * later, but the item is fixed by the constructor and stays null if null was passed.
 */
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// サマータイム情報取得結果
    /// </summary>
    public class SummerInfoData
    {
        private CatalogInfoCallCgiResult _result;
        private SummerInfoItem _item;

        public SummerInfoData(CatalogInfoCallCgiResult result, SummerInfoItem item)
        {
            _result = result;
            _item = item;
        }

        public CatalogInfoCallCgiResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public SummerInfoItem Item
        {
            get { return _item; }
        }
    }
}
