namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX310 V13x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx310V13x : RecPropertiesNx310
    {
    }
}
