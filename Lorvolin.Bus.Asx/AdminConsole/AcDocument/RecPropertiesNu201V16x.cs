namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU201 V16x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu201V16x : RecPropertiesNu201
    {
    }
}
