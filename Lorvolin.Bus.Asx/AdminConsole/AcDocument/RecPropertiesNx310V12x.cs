namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX310 V12x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx310V12x : RecPropertiesNx310
    {
    }
}
