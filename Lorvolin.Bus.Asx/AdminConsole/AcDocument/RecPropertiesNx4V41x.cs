namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V41x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V41x : RecPropertiesNx400
    {
    }
}
