namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems.ItemContents
{
    /// <summary>
    /// 緊急録画の状態（録画機の状態 EM_REC= の値、ClGetStatusNtyData.emr。0:緊急録画なし）
    /// </summary>
    public enum EmergencyType
    {
        NonEmergency = 0,
    }
}
