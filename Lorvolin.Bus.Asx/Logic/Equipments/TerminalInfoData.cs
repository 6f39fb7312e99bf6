/*
 * Holds a catalog-info CGI outcome together with the terminal entries read from it. It also offers
 * a filtered view of the entries above channel 64.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Lorvolin.Bus.Asx.FW.CgiLib;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// 端子情報取得結果
    /// </summary>
    public class TerminalInfoData
    {
        private CatalogInfoCallCgiResult _result;
        private Collection<TerminalInfoItem> _items;

        public TerminalInfoData(CatalogInfoCallCgiResult result, Collection<TerminalInfoItem> items)
        {
            _result = result;
            _items = items;
        }

        public CatalogInfoCallCgiResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public Collection<TerminalInfoItem> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// 65ch以降の端子情報
        /// </summary>
        public Collection<TerminalInfoItem> ItemsOver64
        {
            // Builds a new collection on each read, so adding to it leaves Items unchanged, and
            // returns null when Items is null. For entries on channels 10, 65 and 80, it returns
            // the 65 and 80 entries.
            get { return _items == null ? null : new Collection<TerminalInfoItem>(_items.Where(item => item.Channel > 64).ToList()); }
        }
    }
}
