namespace Lorvolin.Bus.Asx.Logic.AsServices
{
    /// <summary>
    /// 受信したアラームデータを処理するプロセッサ
    /// </summary>
    public interface IAlarmProcessor
    {
        /// <summary>
        /// 受信データを処理します。
        /// </summary>
        /// <param name="receivedDataInfo">処理に必要なデータ</param>
        /// <param name="map">マップを表示するかどうかを決定するフラグ</param>
        void Process(ReceivedDataInfo receivedDataInfo, bool map);

        /// <summary>
        /// 受信データを処理出来るかどうかをチェックします。
        /// </summary>
        /// <param name="receivedDataInfo">判別を行うための受信データ</param>
        /// <returns>true 処理可能 / false 処理不可能</returns>
        bool CanProcess(ReceivedDataInfo receivedDataInfo);
    }
}
