namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V45x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V45x : RecPropertiesNx200
    {
    }
}
