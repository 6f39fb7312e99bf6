namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V43x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V43x : RecPropertiesNx400
    {
    }
}
