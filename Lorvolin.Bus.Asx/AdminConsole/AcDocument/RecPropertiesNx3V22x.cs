namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX300 V22x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx3V22x : RecPropertiesNx300
    {
    }
}
