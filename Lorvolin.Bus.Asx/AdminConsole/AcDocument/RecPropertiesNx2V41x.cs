namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V41x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V41x : RecPropertiesNx200
    {
    }
}
