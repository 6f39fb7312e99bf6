namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU201 V13x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu201V13x : RecPropertiesNu201
    {
    }
}
