namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V30x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V30x : RecPropertiesNx200
    {
    }
}
