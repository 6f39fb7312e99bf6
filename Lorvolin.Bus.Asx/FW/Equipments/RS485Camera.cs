/*
 * Loads the display names of RS485-connected cameras from the RS485CameraName constant and serves
 * them from one eagerly created instance. Load must run before RS485CameraCollection returns any
 * names.
 */
using System;
using System.Collections.ObjectModel;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.FW.Equipments
{
    /// <summary>
    /// RS485接続カメラの表示名(定数定義 RS485CameraName の一覧、カンマ区切り)
    /// </summary>
    public class RS485Camera
    {
        private static readonly RS485Camera _instance = new RS485Camera();

        /// <summary>
        /// 定数定義の表示名一覧のキー
        /// </summary>
        private const string RS485_CAMERA_NAME = "RS485CameraName";

        private Collection<string> _cameras = new Collection<string>();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static RS485Camera Instance
        {
            get { return _instance; }
        }

        private RS485Camera()
        {
        }

        /// <summary>
        /// 表示名の一覧を読み込む(定数定義にない場合は空)
        /// </summary>
        public void Load()
        {
            Collection<string> cameras = new Collection<string>();
            try
            {
                // Empty entries between commas are dropped before trimming, so " A ,B" gives A and
                // B, while an all-space entry becomes an empty string.
                foreach (string name in ConstantManager.Instance.GetAsString(RS485_CAMERA_NAME).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    cameras.Add(name.Trim());
                }
            }
            catch (ArgumentException)
            {
            }
            // Assigned only after the loop ends, so a reader never sees a half-built list.
            _cameras = cameras;
        }

        /// <summary>
        /// 表示名の一覧
        /// </summary>
        public Collection<string> RS485CameraCollection()
        {
            // The same collection is returned on every call until the next Load replaces it.
            return _cameras;
        }
    }
}
