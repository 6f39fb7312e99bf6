namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V59x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V59x : RecPropertiesNd400
    {
    }
}
