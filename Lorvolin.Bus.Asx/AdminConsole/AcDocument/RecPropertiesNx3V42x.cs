namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V42x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V42x : RecPropertiesNx300
    {
    }
}
