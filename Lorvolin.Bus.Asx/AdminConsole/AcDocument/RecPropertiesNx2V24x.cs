namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V24x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V24x : RecPropertiesNx200
    {
    }
}
