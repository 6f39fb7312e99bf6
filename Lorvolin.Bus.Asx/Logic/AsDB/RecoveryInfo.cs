namespace Lorvolin.Bus.Asx.Logic.AsDB
{
    /// <summary>
    /// データベースのリカバリ情報
    /// </summary>
    public class RecoveryInfo
    {
        /// <summary>
        /// ASDBサービス起動時のデータベースリカバリ結果を返す
        /// </summary>
        /// <returns>0:リカバリ不要 1:リカバリ実施 -1:リカバリ失敗</returns>
        public int GetASDBRecoveryInfo()
        {
            return (int)DBDatafileRecovery.LastASDBState;
        }
    }
}
