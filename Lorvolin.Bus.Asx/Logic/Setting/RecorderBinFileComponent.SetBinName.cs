/*
 * Maps a recorder model name to the lowercase base name used for its setting .bin file, logging
 * the input and the result.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;




using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// Class to generate recorder .bin files.
    /// </summary>
    public partial class RecorderBinFileComponent
    {
        #region Methods
        /// <summary>
        /// Returns the base name from the first substring test that matches, so branch order
        /// decides ties; for example "NV250A" gives "nv250".
        /// </summary>
        private string GetSetBinName( string modelName )
        {
            APLog.PrintEx("Setting"
                        , APLog.LogLevel.InfoEx
                        , modelName);

            // Stays empty when no branch matches, so callers get an empty string for unknown
            // models.
            string setBINName = string.Empty;

            // The ordinal, case-sensitive Contains means "nd400" matches nothing, and a null
            // modelName throws here.
            if (modelName.Contains("ND4"))
            {
                setBINName = "nd400";
            }
            else if (modelName.Contains("NV25"))
            {
                setBINName = "nv250";
            }
            else if (modelName.Contains("NV3"))
            {
                setBINName = "nv300";
            }
            else if (modelName.Contains("NX400"))
            {
                setBINName = "nx400";
            }
            else if (modelName.Contains("NX200"))
            {
                setBINName = "nx200";
            }
            else if (modelName.Contains("NX300"))
            {
                setBINName = "nx300";
            }
            else if (modelName.Contains("NX1"))
            {
                setBINName = "nx100";
            }
            else if (modelName.Contains("NU1") || modelName.Contains("NU2") || modelName.Contains("NU3"))
            {
                setBINName = "nuehl";
            }
            else if (modelName.Contains("NX210") || modelName.Contains("NX310") || modelName.Contains("NX410") || modelName.Contains("NX510"))
            {
                setBINName = "nxadl";
            }
            // Logs the empty result too, which marks an unmatched model in the log.
            APLog.PrintEx("Setting"
                        , APLog.LogLevel.InfoEx
                        , "setBinName = " + setBINName);
            return setBINName;
        }
        #endregion // Methods
    }
}
