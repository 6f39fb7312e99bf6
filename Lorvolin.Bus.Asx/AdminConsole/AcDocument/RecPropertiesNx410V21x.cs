namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NX410 V21x の設定プロパティ
    /// </summary>
    public class RecPropertiesNx410V21x : RecPropertiesNx410
    {
    }
}
