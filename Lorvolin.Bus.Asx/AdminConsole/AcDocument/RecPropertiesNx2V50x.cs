namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V50x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V50x : RecPropertiesNx200
    {
    }
}
