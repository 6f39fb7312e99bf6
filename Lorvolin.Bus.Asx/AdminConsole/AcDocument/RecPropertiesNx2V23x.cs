namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V23x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V23x : RecPropertiesNx200
    {
    }
}
