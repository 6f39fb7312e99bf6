namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V53x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V53x : RecPropertiesNd400
    {
    }
}
