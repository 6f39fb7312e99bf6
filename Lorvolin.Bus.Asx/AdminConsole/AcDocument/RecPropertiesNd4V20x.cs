namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V20x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V20x : RecPropertiesNd400
    {
    }
}
