namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V30x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V30x : RecPropertiesNd400
    {
    }
}
