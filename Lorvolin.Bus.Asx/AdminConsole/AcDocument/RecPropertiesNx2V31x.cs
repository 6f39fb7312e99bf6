namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V31x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V31x : RecPropertiesNx200
    {
    }
}
