namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V20x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V20x : RecPropertiesNx200
    {
    }
}
