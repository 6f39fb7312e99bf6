namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU301 V15x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu301V15x : RecPropertiesNu301
    {
    }
}
