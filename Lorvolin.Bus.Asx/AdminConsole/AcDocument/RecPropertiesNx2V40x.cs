namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V40x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V40x : RecPropertiesNx200
    {
    }
}
