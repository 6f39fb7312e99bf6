namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU301 V14x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu301V14x : RecPropertiesNu301
    {
    }
}
