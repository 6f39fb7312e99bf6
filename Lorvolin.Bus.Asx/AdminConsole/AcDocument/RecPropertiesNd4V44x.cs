namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V44x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V44x : RecPropertiesNd400
    {
    }
}
