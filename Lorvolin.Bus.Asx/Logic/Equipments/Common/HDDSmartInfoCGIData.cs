namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// HDD SMART情報CSVの1項目（項目名・SMART ID・値）
    /// </summary>
    public class HDDSmartInfoCGIData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="itemName">項目名（CSVの列名）</param>
        /// <param name="id">SMART ID（16進文字列、ID行の値）</param>
        /// <param name="itemValue">値</param>
        public HDDSmartInfoCGIData(string itemName, string id, string itemValue)
        {
            ItemName = itemName;
            ID = id;
            ItemValue = itemValue;
        }

        /// <summary>項目名</summary>
        public string ItemName { get; private set; }

        /// <summary>SMART ID</summary>
        public string ID { get; private set; }

        /// <summary>値</summary>
        public string ItemValue { get; private set; }
    }
}
