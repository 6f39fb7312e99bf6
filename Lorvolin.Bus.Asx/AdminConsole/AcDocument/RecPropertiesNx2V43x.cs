namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX200 V43x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx2V43x : RecPropertiesNx200
    {
    }
}
