namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V22x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V22x : RecPropertiesNx400
    {
    }
}
