namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// HD700 v22x の設定プロパティ
    /// </summary>
    public class RecPropertiesHd700v22x : RecPropertiesHd700
    {
    }
}
