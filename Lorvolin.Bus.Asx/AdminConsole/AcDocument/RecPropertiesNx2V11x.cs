namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V11x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V11x : RecPropertiesNx200
    {
    }
}
