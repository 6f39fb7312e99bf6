namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V22x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V22x : RecPropertiesNx200
    {
    }
}
