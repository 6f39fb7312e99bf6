namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V56x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V56x : RecPropertiesNd400
    {
    }
}
