namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V10x : RecPropertiesNx200
    {
    }
}
