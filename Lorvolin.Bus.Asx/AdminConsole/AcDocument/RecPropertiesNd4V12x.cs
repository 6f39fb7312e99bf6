namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// ND400 V12x の設定プロパティ
    /// </summary>
    public class RecPropertiesNd4V12x : RecPropertiesNd400
    {
    }
}
