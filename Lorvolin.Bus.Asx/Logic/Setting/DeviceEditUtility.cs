/*
 * Classifies a recorder model ID into model groups for the device editor. One check compares the
 * ID against ConstantManager.RecorderModelID.ND400. The three group checks test membership in
 * fixed sets of SetCommandPortType values through the shared Is helper.
 */
using System;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// デバイスエディタの共通処理
    /// </summary>
    public static class DeviceEditUtility
    {
        /// <summary>
        /// 録画機の機種IDがND400か
        /// </summary>
        /// <param name="recorderModelID">録画機の機種ID（ConstantManager.RecorderModelID）</param>
        public static bool IsND400(int recorderModelID)
        {
            return recorderModelID == (int)ConstantManager.RecorderModelID.ND400;
        }

        /// <summary>NX シリーズ（NX100/200/300/400）か（機種IDは GetRecorderModelIDForSetBin の値）</summary>
        public static bool IsNxGroup(int recorderModelID)
        {
            return Is(recorderModelID, SetCommandPortType.NX100, SetCommandPortType.NX200, SetCommandPortType.NX300, SetCommandPortType.NX400);
        }

        /// <summary>NU シリーズ（NU100/200/300/301）か</summary>
        public static bool IsNuGroup(int recorderModelID)
        {
            return Is(recorderModelID, SetCommandPortType.NU100, SetCommandPortType.NU200, SetCommandPortType.NU300, SetCommandPortType.NU301);
        }

        /// <summary>NX の上位機種（NX210/310/410/510）か</summary>
        public static bool IsNxHighendGroup(int recorderModelID)
        {
            return Is(recorderModelID, SetCommandPortType.NX210, SetCommandPortType.NX310, SetCommandPortType.NX410, SetCommandPortType.NX510);
        }

        /// <summary>
        /// Casts the ID to SetCommandPortType and looks it up among the given members. An ID
        /// matching no listed member, including one with no named enum value, gives false. For
        /// example, the NU200 value gives true for IsNuGroup and false for IsNxGroup.
        /// </summary>
        private static bool Is(int recorderModelID, params SetCommandPortType[] models)
        {
            return Array.IndexOf(models, (SetCommandPortType)recorderModelID) >= 0;
        }
    }
}
