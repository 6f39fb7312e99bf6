namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU301 V10x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu301V10x : RecPropertiesNu301
    {
    }
}
