using Lorvolin.Bus.Asx.DataModel.Setting;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// Provides a set of equipment access level setting data.
    /// </summary>
    internal class EquipmentAccessLevelSettingDataSet
    {
    }
}
