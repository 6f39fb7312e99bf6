namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V51x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V51x : RecPropertiesNd400
    {
    }
}
