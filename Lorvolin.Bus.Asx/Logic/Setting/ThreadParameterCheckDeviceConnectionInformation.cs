/*
 * Bundles everything one device-connection check thread needs into a single object, for thread
 * entry points that take one parameter. The semaphore is passed in, so objects built with the same
 * instance share its limit on concurrent checks.
 */
using System.Threading;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 機器接続確認スレッドに渡すパラメータ
    /// </summary>
    internal class ThreadParameterCheckDeviceConnectionInformation
    {
        /// <summary>同時判定スレッド数を制限するセマフォ</summary>
        public Semaphore _semaphoreCheckDeviceConnection;

        /// <summary>確認対象の機器</summary>
        public EquipmentSettingDataModel _dataModel;

        /// <summary>プロキシホスト名</summary>
        public string _httpProxyHostName;

        /// <summary>プロキシポート</summary>
        public int _httpProxyPort;

        /// <summary>再試行回数</summary>
        public int _retryCount;

        /// <summary>再試行待ち時間</summary>
        public int _retryWaitTime;

        /// <summary>1台分の進捗％</summary>
        public int _averagePercentage;

        /// <summary>
        /// Stores each argument unchanged in its public field; nothing is validated or copied, so
        /// the data model and semaphore stay the caller's objects.
        /// </summary>
        public ThreadParameterCheckDeviceConnectionInformation(Semaphore semaphoreCheckDeviceConnection, EquipmentSettingDataModel dataModel,
            string httpProxyHostName, int httpProxyPort, int retryCount, int retryWaitTime, int averagePercentage)
        {
            _semaphoreCheckDeviceConnection = semaphoreCheckDeviceConnection;
            _dataModel = dataModel;
            _httpProxyHostName = httpProxyHostName;
            _httpProxyPort = httpProxyPort;
            _retryCount = retryCount;
            _retryWaitTime = retryWaitTime;
            _averagePercentage = averagePercentage;
        }
    }
}
