/*
 * Holds one HDD SMART item taken from CGI CSV data: its item name, item ID and value. All three
 * are set once by the constructor and cannot be changed afterwards.
 */
namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// HDD SMART情報の1項目(CSVの項目名、ID、値)
    /// </summary>
    public class HDDSmartInfoCGIData
    {
        /// <summary>
        /// Stores the three strings as given; null or empty values are kept without any check.
        /// </summary>
        public HDDSmartInfoCGIData(string itemName, string id, string itemValue)
        {
            ItemName = itemName;
            ID = id;
            ItemValue = itemValue;
        }

        /// <summary>
        /// 項目名(CSVの1行目)
        /// </summary>
        public string ItemName { get; private set; }

        /// <summary>
        /// 項目ID(CSVの2行目)
        /// </summary>
        public string ID { get; private set; }

        /// <summary>
        /// 値
        /// </summary>
        public string ItemValue { get; private set; }
    }
}
