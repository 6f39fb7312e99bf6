/*
 * Eagerly created singleton that answers whether a model name is in the DigestNotSupportCameraName
 * list, handing the lookup to MultiSensorCameraCommon.IsListed.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// Digest認証に対応しないカメラの判定(機種名は定数定義 DigestNotSupportCameraName の一覧(カンマ区切り)。定数定義にない場合はなし)
    /// </summary>
    public class DigestNotSupportCameraManager
    {
        private static readonly DigestNotSupportCameraManager _instance = new DigestNotSupportCameraManager();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static DigestNotSupportCameraManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The private constructor keeps _instance, created when the type is initialised, as the
        /// only object.
        /// </summary>
        private DigestNotSupportCameraManager()
        {
        }

        /// <summary>
        /// Digest認証に対応しないカメラか
        /// </summary>
        public bool IsDigestNotSupportCamera(string modelName)
        {
            return MultiSensorCameraCommon.IsListed("DigestNotSupportCameraName", modelName);
        }
    }
}
