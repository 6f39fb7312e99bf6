namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// 機器の分類(EquipmentModel.EquipmentType と比べる値。4M 機器の値は製品の値ではなく、DBEquipmentType のどれにも当たらない)
    /// </summary>
    public enum DeviceCategoryType
    {
        FourM = 100,
    }
}
