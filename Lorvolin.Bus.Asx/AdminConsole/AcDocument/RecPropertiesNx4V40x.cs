namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V40x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V40x : RecPropertiesNx400
    {
    }
}
