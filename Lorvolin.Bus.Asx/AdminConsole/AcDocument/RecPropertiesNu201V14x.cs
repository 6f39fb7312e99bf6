namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// NU201 V14x の設定プロパティ
    /// </summary>
    public class RecPropertiesNu201V14x : RecPropertiesNu201
    {
    }
}
