namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// アラームから開くエラーパネルの種別
    /// </summary>
    public enum AlarmType
    {
        /// <summary>ネットワーク異常</summary>
        NETWORK,
        /// <summary>機器異常</summary>
        HARDWARE,
    }
}
