namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX410 V14x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx410V14x : RecPropertiesNx410
    {
    }
}
