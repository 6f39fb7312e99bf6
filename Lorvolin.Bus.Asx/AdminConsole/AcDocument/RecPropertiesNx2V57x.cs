namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V57x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V57x : RecPropertiesNx200
    {
    }
}
