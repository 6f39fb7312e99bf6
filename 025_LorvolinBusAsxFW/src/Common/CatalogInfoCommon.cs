using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments;

namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 機種のカタログ情報(EquipmentType.xml)から機能の有無を判定する
    /// </summary>
    public static class CatalogInfoCommon
    {
        /// <summary>
        /// 選択できるストリームの一覧(カタログ情報の StreamNum から)
        /// </summary>
        public static Collection<StreamType> GetStreamTypes(string catalogName, string versionNo)
        {
            int count;
            if (!int.TryParse(EquipmentManager.Instance.GetEquipmentType(catalogName, versionNo).GetInfo("StreamNum"), out count))
            {
                count = 1;
            }
            return CapabilityInfoCommon.StreamTypes(count);
        }
    }
}
