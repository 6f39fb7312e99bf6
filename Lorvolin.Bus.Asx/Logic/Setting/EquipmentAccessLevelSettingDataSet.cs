using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// Provides a set of equipment access level setting data.
    /// </summary>
    internal class EquipmentAccessLevelSettingDataSet
    {
    }
}
