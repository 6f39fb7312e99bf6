namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX310 V11x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx310V11x : RecPropertiesNx310
    {
    }
}
