using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// 機器種別（カタログ名と、その機種の情報（キーと値））
    /// </summary>
    public class EquipmentType
    {
        private readonly Dictionary<string, string> _info;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="catalogName">カタログ名</param>
        /// <param name="info">機種の情報</param>
        public EquipmentType(string catalogName, IDictionary<string, string> info)
        {
            CatalogName = catalogName;
            _info = info == null ? new Dictionary<string, string>() : new Dictionary<string, string>(info);
        }

        /// <summary>
        /// カタログ名
        /// </summary>
        public string CatalogName { get; private set; }

        /// <summary>
        /// 機種の情報を取得する
        /// </summary>
        /// <param name="name">情報名</param>
        /// <returns>値（無い場合は空文字）</returns>
        public string GetInfo(string name)
        {
            string value;
            return _info.TryGetValue(name, out value) ? value : string.Empty;
        }

        public override string ToString()
        {
            return CatalogName;
        }
    }
}
