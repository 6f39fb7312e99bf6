namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V56x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V56x : RecPropertiesNx200
    {
    }
}
