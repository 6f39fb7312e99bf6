using System.Collections.ObjectModel;

namespace ASM300PluginSDK
{
    /// <summary>
    /// 利用可能なカメラ
    /// </summary>
    public class AvailableCamera
    {
        /// <summary> 全カメラ利用可能 </summary>
        public bool all;

        /// <summary> 利用可能なカメラIDリスト </summary>
        public Collection<int> cameras;
    }
}
