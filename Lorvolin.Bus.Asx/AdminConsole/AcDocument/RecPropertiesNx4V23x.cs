namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V23x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V23x : RecPropertiesNx400
    {
    }
}
