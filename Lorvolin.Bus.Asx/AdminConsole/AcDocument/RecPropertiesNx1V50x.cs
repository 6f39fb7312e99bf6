namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX100 V50x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx1V50x : RecPropertiesNx100
    {
    }
}
