namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V50x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V50x : RecPropertiesNd400
    {
    }
}
