namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX310 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx310V10x : RecPropertiesNx310
    {
    }
}
