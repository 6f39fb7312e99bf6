namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX310 V21x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx310V21x : RecPropertiesNx310
    {
    }
}
