namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX400 V42x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx4V42x : RecPropertiesNx400
    {
    }
}
