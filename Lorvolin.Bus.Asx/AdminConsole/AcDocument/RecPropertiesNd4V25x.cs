namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V25x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V25x : RecPropertiesNd400
    {
    }
}
