namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V21x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V21x : RecPropertiesNx400
    {
    }
}
