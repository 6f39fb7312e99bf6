namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX310 V14x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx310V14x : RecPropertiesNx310
    {
    }
}
