namespace Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel
{
    /// <summary>
    /// 機器検索の機種分類(EquipmentSettingType の値)
    /// </summary>
    public static class ESearchModelClassification
    {
        /// <summary>カメラ(モード付き)</summary>
        public const EquipmentSettingType CAMERAWITHMODE = EquipmentSettingType.Camera;
    }
}
