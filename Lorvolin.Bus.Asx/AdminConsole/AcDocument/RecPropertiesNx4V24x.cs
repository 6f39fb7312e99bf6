namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V24x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V24x : RecPropertiesNx400
    {
    }
}
