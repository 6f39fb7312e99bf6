namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V57x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V57x : RecPropertiesNd400
    {
    }
}
