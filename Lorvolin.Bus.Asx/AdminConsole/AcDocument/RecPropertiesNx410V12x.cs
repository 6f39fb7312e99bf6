namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX410 V12x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx410V12x : RecPropertiesNx410
    {
    }
}
