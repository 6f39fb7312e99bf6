/*
 * Picks the DataFileCtrl subclass that handles a recorder data file of a given model and version,
 * as part of the partial RecorderBinFileComponent class. GetDataFileCtrl matches the model name
 * against a fixed list of substrings, in order, and the first family that matches decides the
 * branch. Inside that family the version is tested against ascending half-open ranges. ND4 and NV
 * families write their bounds as double literals, while NX and NU families take bounds from
 * RecVersion members through RecVersionToDouble. Every call builds a new instance, and a name
 * matching no family yields null.
 */
using System;
using Lorvolin.Bus.AdminConsole.AcFileIO;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using static Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class RecorderBinFileComponent
    {
        /// <summary>
        /// DataFileCtrlを取得する
        /// </summary>
        /// <param name="modelName">変換元のモデル名</param>
        /// <param name="convertVersion">変換元のバージョン</param>
        /// <returns>変換を行うクラス</returns>
        private DataFileCtrl GetDataFileCtrl(string modelName, double convertVersion)
        {
            // Logs the raw inputs before any choice is made, so a wrong pick can be traced back to
            // the name and version that caused it. The version is turned into text with the
            // parameterless double.ToString, so the decimal separator follows the current culture.
            // A null modelName still logs, because string concatenation treats null as empty.
            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, modelName + ", " + convertVersion.ToString());
            // Starts as null and stays null when the model name contains none of the family
            // substrings below. In that case the method returns null rather than throwing, so
            // every caller has to check the result before using it.
            DataFileCtrl dfc = null;
            // The family checks run top to bottom and the first substring found wins, so their
            // order matters. string.Contains with a string argument is ordinal and case-sensitive,
            // so "nd4" in lower case would not match here. A null modelName throws
            // NullReferenceException at this first Contains call.
            if (modelName.Contains("ND4"))
            {
                // ND100/ND200/ND400
                if ((1d <= convertVersion) && (convertVersion < 1.2))
                {
                    // The range is 1.0 up to but not including 1.2, so both 1.0 and 1.15 land
                    // here. A version such as 1.1 has no class of its own in this family and is
                    // handled by this one.
                    dfc = new DataFileNd4V10x();//バージョン1.0.x.xの全員に対応している
                }
                else if ((1.2 <= convertVersion) && (convertVersion < 2d))
                {
                    // This range runs from 1.2 up to just below 2.0, so 1.5 and 1.9 both use this
                    // class. The comparisons are exact on doubles, so a version that is a hair
                    // below 1.2 still falls into the previous branch.
                    dfc = new DataFileNd4V12x();
                }
                else if ((2d <= convertVersion) && (convertVersion < 2.1))
                {
                    // Only versions from 2.0 up to just below 2.1 reach this branch; 2.05, for
                    // example, lands here.
                    dfc = new DataFileNd4V20x();
                }
                else if ((2.1 <= convertVersion) && (convertVersion < 2.2))
                {
                    // This range is one tenth wide, from 2.1 up to just below 2.2.
                    dfc = new DataFileNd4V21x();
                }
                else if ((2.2 <= convertVersion) && (convertVersion < 2.4))
                {
                    // This range spans two tenths, from 2.2 up to just below 2.4, so a 2.3 version
                    // is also handled by this class.
                    dfc = new DataFileNd4V22x();
                }
                else if ((2.4 <= convertVersion) && (convertVersion < 2.5))
                {
                    // Covers 2.4 up to just below 2.5; 2.45, for example, lands here.
                    dfc = new DataFileNd4V24x();
                }
                else if ((2.5 <= convertVersion) && (convertVersion < 3d))
                {
                    // Covers 2.5 up to just below 3.0, so 2.7 and 2.9 also use this class.
                    dfc = new DataFileNd4V25x();
                }
                else if ((3d <= convertVersion) && (convertVersion < 3.1))
                {
                    // Covers 3.0 up to just below 3.1.
                    dfc = new DataFileNd4V30x();
                }
                else if ((3.1 <= convertVersion) && (convertVersion < 3.2))
                {
                    // Covers 3.1 up to just below 3.2.
                    dfc = new DataFileNd4V31x();
                }
                else if ((3.2 <= convertVersion) && (convertVersion < 3.3))
                {
                    // Covers 3.2 up to just below 3.3.
                    dfc = new DataFileNd4V32x();
                }
                else if ((3.3 <= convertVersion) && (convertVersion < 4.1))
                {
                    // This is the widest closed range in the family: from 3.3 up to just below
                    // 4.1. It therefore includes every 3.x from 3.3 on and also 4.0, which has no
                    // class of its own.
                    dfc = new DataFileNd4V33x();
                }
                else if ((4.1 <= convertVersion) && (convertVersion < 4.3))
                {
                    // Covers 4.1 up to just below 4.3, so 4.2 is handled here too.
                    dfc = new DataFileNd4V41x();
                }
                else if ((4.3 <= convertVersion) && (convertVersion < 5d))
                {
                    // Covers 4.3 up to just below 5.0; 4.9, for example, uses this class.
                    dfc = new DataFileNd4V43x();
                }
                else if (5d <= convertVersion)
                {
                    // The last versioned branch has no upper bound, so any version of 5.0 or more,
                    // such as 5.1 or 7.0, gets this class.
                    dfc = new DataFileNd4V51x();
                }
                else
                {
                    // Reached only when the version is below 1.0, or NaN, because every comparison
                    // with NaN is false. Here the family falls back to a class whose name carries
                    // no version, rather than to the lowest versioned one.
                    dfc = new DataFileNd400();
                }
            }
            else if (modelName.Contains("NV25"))
            {
                // NV200
                if ((1d <= convertVersion) && (convertVersion < 1.1))
                {
                    // The NV25 check runs only after ND4 failed, so a name containing both
                    // substrings would be treated as ND4. This first range covers 1.0 up to just
                    // below 1.1.
                    dfc = new DataFileNv25v10x();
                }
                else if ((1.1 <= convertVersion) && (convertVersion < 1.2))
                {
                    // Covers 1.1 up to just below 1.2; 1.15, for example, lands here.
                    dfc = new DataFileNv25v11x();
                }
                else if ((1.2 <= convertVersion) && (convertVersion < 1.3))
                {
                    // Covers 1.2 up to just below 1.3.
                    dfc = new DataFileNv25v12x();
                }
                else if ((1.3 <= convertVersion) && (convertVersion < 1.4))
                {
                    // Covers 1.3 up to just below 1.4.
                    dfc = new DataFileNv25v13x();
                }
                else if (1.4 <= convertVersion)
                {
                    // Open-ended, so every version of 1.4 or above, such as 1.4, 1.9 or 2.0, uses
                    // this class.
                    dfc = new DataFileNv25v14x();
                }
                else
                {
                    // Only versions below 1.0, or NaN, reach this branch. It falls back to the
                    // family class without a version in its name, as the ND4 branch does.
                    dfc = new DataFileNv200();
                }
            }
            else if (modelName.Contains("NV3"))
            {
                // NV300
                if ((1d <= convertVersion) && (convertVersion < 1.1))
                {
                    // This branch is reached only by names without ND4 or NV25, so "NV25" names
                    // never arrive here. This first range covers 1.0 up to just below 1.1.
                    dfc = new DataFileNv30v10x();
                }
                else if ((1.1 <= convertVersion) && (convertVersion < 1.2))
                {
                    // Covers 1.1 up to just below 1.2.
                    dfc = new DataFileNv30v11x();
                }
                else if ((1.2 <= convertVersion) && (convertVersion < 1.3))
                {
                    // Covers 1.2 up to just below 1.3.
                    dfc = new DataFileNv30v12x();
                }
                else if ((1.3 <= convertVersion) && (convertVersion < 1.4))
                {
                    // Covers 1.3 up to just below 1.4.
                    dfc = new DataFileNv30v13x();
                }
                else if (1.4 <= convertVersion)
                {
                    // Open-ended: 1.4 and every higher version land here.
                    dfc = new DataFileNv30v14x();
                }
                else
                {
                    // A version below 1.0, or NaN, falls back to the unversioned family class.
                    dfc = new DataFileNv300();
                }

            }
            else if (modelName.Contains("NX400"))
            {
                // NX400G1/NX450G1
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_110.RecVersionToDouble()))
                {
                    // From here on the bounds come from RecVersion members converted by
                    // RecVersionToDouble, and they are converted again for every comparison that
                    // runs. Each range starts at one member and ends just below the next one
                    // named, so the order of the else-if chain follows the order of those
                    // converted values.
                    dfc = new DataFileNx40v10x();
                }
                else if ((RecVersion.REC_VERSION_110.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_200.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_110 up to just below REC_VERSION_200.
                    dfc = new DataFileNx40v11x();
                }
                else if ((RecVersion.REC_VERSION_200.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_210.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_200 up to just below REC_VERSION_210.
                    dfc = new DataFileNx40v20x();
                }
                else if ((RecVersion.REC_VERSION_210.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_220.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_210 up to just below REC_VERSION_220. NX400 is the only
                    // one of the NX400, NX200 and NX300 families with a separate class at this
                    // step.
                    dfc = new DataFileNx40v21x();
                }
                else if ((RecVersion.REC_VERSION_220.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_230.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_220 up to just below REC_VERSION_230.
                    dfc = new DataFileNx40v22x();
                }
                else if ((RecVersion.REC_VERSION_230.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_240.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_230 up to just below REC_VERSION_240.
                    dfc = new DataFileNx40v23x();
                }
                else if ((RecVersion.REC_VERSION_240.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_300.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_240 up to just below REC_VERSION_300.
                    dfc = new DataFileNx40v24x();
                }
                else if ((RecVersion.REC_VERSION_300.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_310.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_300 up to just below REC_VERSION_310.
                    dfc = new DataFileNx40v30x();
                }
                else if ((RecVersion.REC_VERSION_310.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_400.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_310 up to just below REC_VERSION_400.
                    dfc = new DataFileNx40v31x();
                }
                else if ((RecVersion.REC_VERSION_400.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_410.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_400 up to just below REC_VERSION_410.
                    dfc = new DataFileNx40v40x();
                }
                else if ((RecVersion.REC_VERSION_410.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_420.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_410 up to just below REC_VERSION_420.
                    dfc = new DataFileNx40v41x();
                }
                else if ((RecVersion.REC_VERSION_420.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_430.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_420 up to just below REC_VERSION_430.
                    dfc = new DataFileNx40v42x();
                }
                else if ((RecVersion.REC_VERSION_430.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_500.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_430 up to just below REC_VERSION_500.
                    dfc = new DataFileNx40v43x();
                }
                else if ((RecVersion.REC_VERSION_500.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_560.RecVersionToDouble()))
                {
                    // The upper bound jumps from REC_VERSION_500 straight to REC_VERSION_560. Any
                    // version between them is handled by this class.
                    dfc = new DataFileNx40v50x();
                }
                else if ((RecVersion.REC_VERSION_560.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_570.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_560 up to just below REC_VERSION_570.
                    dfc = new DataFileNx40v56x();
                }
                else if (RecVersion.REC_VERSION_570.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended, so every version at or above REC_VERSION_570 uses this class.
                    dfc = new DataFileNx40v57x();
                }
                else
                {
                    // Below REC_VERSION_100, or NaN, the NX families reuse their lowest versioned
                    // class instead of an unversioned one. This means these families still return
                    // an instance for such input.
                    dfc = new DataFileNx40v10x();
                }
            }
            else if (modelName.Contains("NX200"))
            {
                // NX200G1/NX250G1
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_110.RecVersionToDouble()))
                {
                    // Reached only when the name lacks the ND4, NV25, NV3 and NX400 substrings.
                    // This range covers REC_VERSION_100 up to just below REC_VERSION_110.
                    dfc = new DataFileNx20v10x();
                }
                else if ((RecVersion.REC_VERSION_110.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_200.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_110 up to just below REC_VERSION_200.
                    dfc = new DataFileNx20v11x();
                }
                else if ((RecVersion.REC_VERSION_200.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_220.RecVersionToDouble()))
                {
                    // This range runs up to REC_VERSION_220 with no stop at REC_VERSION_210. A
                    // version in that step therefore uses this class, unlike in the NX400 family.
                    dfc = new DataFileNx20v20x();
                }
                else if ((RecVersion.REC_VERSION_220.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_230.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_220 up to just below REC_VERSION_230.
                    dfc = new DataFileNx20v22x();
                }
                else if ((RecVersion.REC_VERSION_230.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_240.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_230 up to just below REC_VERSION_240.
                    dfc = new DataFileNx20v23x();
                }
                else if ((RecVersion.REC_VERSION_240.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_300.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_240 up to just below REC_VERSION_300.
                    dfc = new DataFileNx20v24x();
                }
                else if ((RecVersion.REC_VERSION_300.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_310.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_300 up to just below REC_VERSION_310.
                    dfc = new DataFileNx20v30x();
                }
                else if ((RecVersion.REC_VERSION_310.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_400.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_310 up to just below REC_VERSION_400.
                    dfc = new DataFileNx20v31x();
                }
                else if ((RecVersion.REC_VERSION_400.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_410.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_400 up to just below REC_VERSION_410.
                    dfc = new DataFileNx20v40x();
                }
                else if ((RecVersion.REC_VERSION_410.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_420.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_410 up to just below REC_VERSION_420.
                    dfc = new DataFileNx20v41x();
                }
                else if ((RecVersion.REC_VERSION_420.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_430.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_420 up to just below REC_VERSION_430.
                    dfc = new DataFileNx20v42x();
                }
                else if ((RecVersion.REC_VERSION_430.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_500.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_430 up to just below REC_VERSION_500.
                    dfc = new DataFileNx20v43x();
                }
                else if ((RecVersion.REC_VERSION_500.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_560.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_500 up to just below REC_VERSION_560.
                    dfc = new DataFileNx20v50x();
                }
                else if ((RecVersion.REC_VERSION_560.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_570.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_560 up to just below REC_VERSION_570.
                    dfc = new DataFileNx20v56x();
                }
                else if (RecVersion.REC_VERSION_570.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended at REC_VERSION_570.
                    dfc = new DataFileNx20v57x();
                }
                else
                {
                    // A version below REC_VERSION_100, or NaN, falls back to the lowest NX200
                    // class.
                    dfc = new DataFileNx20v10x();
                }
            }
            else if (modelName.Contains("NX300"))
            {
                // NX300G1/NX350G1
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_200.RecVersionToDouble()))
                {
                    // Unlike the NX400 and NX200 families, the first NX300 range runs to
                    // REC_VERSION_200 without a stop at REC_VERSION_110. That whole span uses this
                    // class.
                    dfc = new DataFileNx30v10x();
                }
                else if ((RecVersion.REC_VERSION_200.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_220.RecVersionToDouble()))
                {
                    // This range also skips REC_VERSION_210 and runs to REC_VERSION_220.
                    dfc = new DataFileNx30v20x();
                }
                else if ((RecVersion.REC_VERSION_220.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_230.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_220 up to just below REC_VERSION_230.
                    dfc = new DataFileNx30v22x();
                }
                else if ((RecVersion.REC_VERSION_230.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_240.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_230 up to just below REC_VERSION_240.
                    dfc = new DataFileNx30v23x();
                }
                else if ((RecVersion.REC_VERSION_240.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_300.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_240 up to just below REC_VERSION_300.
                    dfc = new DataFileNx30v24x();
                }
                else if ((RecVersion.REC_VERSION_300.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_310.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_300 up to just below REC_VERSION_310.
                    dfc = new DataFileNx30v30x();
                }
                else if ((RecVersion.REC_VERSION_310.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_400.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_310 up to just below REC_VERSION_400.
                    dfc = new DataFileNx30v31x();
                }
                else if ((RecVersion.REC_VERSION_400.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_410.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_400 up to just below REC_VERSION_410.
                    dfc = new DataFileNx30v40x();
                }
                else if ((RecVersion.REC_VERSION_410.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_420.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_410 up to just below REC_VERSION_420.
                    dfc = new DataFileNx30v41x();
                }
                else if ((RecVersion.REC_VERSION_420.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_430.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_420 up to just below REC_VERSION_430.
                    dfc = new DataFileNx30v42x();
                }
                else if ((RecVersion.REC_VERSION_430.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_500.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_430 up to just below REC_VERSION_500.
                    dfc = new DataFileNx30v43x();
                }
                else if ((RecVersion.REC_VERSION_500.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_560.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_500 up to just below REC_VERSION_560.
                    dfc = new DataFileNx30v50x();
                }
                else if ((RecVersion.REC_VERSION_560.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_570.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_560 up to just below REC_VERSION_570.
                    dfc = new DataFileNx30v56x();
                }
                else if (RecVersion.REC_VERSION_570.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended at REC_VERSION_570.
                    dfc = new DataFileNx30v57x();
                }
                else
                {
                    // A version below REC_VERSION_100, or NaN, falls back to the lowest NX300
                    // class.
                    dfc = new DataFileNx30v10x();
                }

            }
            else if (modelName.Contains("NX1"))
            {
                // NX100G1/NX150G1
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_110.RecVersionToDouble()))
                {
                    // The short NX1 substring is tested only after the NX400, NX200 and NX300
                    // checks. The NX210, NX310, NX410 and NX510 substrings do not contain it, so
                    // those names pass by here and reach their own branches. This range covers
                    // REC_VERSION_100 up to just below REC_VERSION_110.
                    dfc = new DataFileNx10v10x();
                }
                else if ((RecVersion.REC_VERSION_110.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_300.RecVersionToDouble()))
                {
                    // One class spans everything from REC_VERSION_110 up to just below
                    // REC_VERSION_300. No separate 2.x ranges exist in this family.
                    dfc = new DataFileNx10v11x();
                }
                else if ((RecVersion.REC_VERSION_300.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_310.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_300 up to just below REC_VERSION_310.
                    dfc = new DataFileNx10v30x();
                }
                else if ((RecVersion.REC_VERSION_310.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_400.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_310 up to just below REC_VERSION_400.
                    dfc = new DataFileNx10v31x();
                }
                else if ((RecVersion.REC_VERSION_400.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_410.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_400 up to just below REC_VERSION_410.
                    dfc = new DataFileNx10v40x();
                }
                else if ((RecVersion.REC_VERSION_410.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_420.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_410 up to just below REC_VERSION_420.
                    dfc = new DataFileNx10v41x();
                }
                else if ((RecVersion.REC_VERSION_420.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_430.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_420 up to just below REC_VERSION_430.
                    dfc = new DataFileNx10v42x();
                }
                else if ((RecVersion.REC_VERSION_430.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_500.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_430 up to just below REC_VERSION_500.
                    dfc = new DataFileNx10v43x();
                }
                else if ((RecVersion.REC_VERSION_500.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_560.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_500 up to just below REC_VERSION_560.
                    dfc = new DataFileNx10v50x();
                }
                else if ((RecVersion.REC_VERSION_560.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_570.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_560 up to just below REC_VERSION_570.
                    dfc = new DataFileNx10v56x();
                }
                else if (RecVersion.REC_VERSION_570.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended at REC_VERSION_570.
                    dfc = new DataFileNx10v57x();
                }
                else
                {
                    // A version below REC_VERSION_100, or NaN, falls back to the lowest NX1 class.
                    dfc = new DataFileNx10v10x();
                }
            }
            else if (modelName.Contains("NU1"))
            {
                // NU101
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_130.RecVersionToDouble()))
                {
                    // The four NU families share one layout. The first range runs from
                    // REC_VERSION_100 up to just below REC_VERSION_130, with no stops at
                    // REC_VERSION_110 or REC_VERSION_120.
                    dfc = new DataFileNu101v10x();
                }
                else if ((RecVersion.REC_VERSION_130.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_140.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_130 up to just below REC_VERSION_140.
                    dfc = new DataFileNu101v13x();
                }
                else if ((RecVersion.REC_VERSION_140.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_150.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_140 up to just below REC_VERSION_150.
                    dfc = new DataFileNu101v14x();
                }
                else if ((RecVersion.REC_VERSION_150.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_160.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_150 up to just below REC_VERSION_160.
                    dfc = new DataFileNu101v15x();
                }
                else if ((RecVersion.REC_VERSION_160.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_210.RecVersionToDouble()))
                {
                    // This range stretches from REC_VERSION_160 up to just below REC_VERSION_210.
                    dfc = new DataFileNu101v16x();
                }
                else if (RecVersion.REC_VERSION_210.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended at REC_VERSION_210.
                    dfc = new DataFileNu101v21x();
                }
                else
                {
                    // A version below REC_VERSION_100, or NaN, reuses the lowest NU1 class.
                    dfc = new DataFileNu101v10x();
                }
            }
            else if (modelName.Contains("NU2"))
            {
                // NU201
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_130.RecVersionToDouble()))
                {
                    // Same ranges as the NU1 branch; this first range covers REC_VERSION_100 up to
                    // just below REC_VERSION_130.
                    dfc = new DataFileNu201v10x();
                }
                else if ((RecVersion.REC_VERSION_130.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_140.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_130 up to just below REC_VERSION_140.
                    dfc = new DataFileNu201v13x();
                }
                else if ((RecVersion.REC_VERSION_140.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_150.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_140 up to just below REC_VERSION_150.
                    dfc = new DataFileNu201v14x();
                }
                else if ((RecVersion.REC_VERSION_150.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_160.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_150 up to just below REC_VERSION_160.
                    dfc = new DataFileNu201v15x();
                }
                else if ((RecVersion.REC_VERSION_160.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_210.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_160 up to just below REC_VERSION_210.
                    dfc = new DataFileNu201v16x();
                }
                else if (RecVersion.REC_VERSION_210.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended at REC_VERSION_210.
                    dfc = new DataFileNu201v21x();
                }
                else
                {
                    // A version below REC_VERSION_100, or NaN, falls back to the lowest NU2 class.
                    dfc = new DataFileNu201v10x();
                }
            }
            else if (modelName.Contains("NU300"))
            {
                // NU300
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_130.RecVersionToDouble()))
                {
                    // NU300 names do not contain NU1 or NU2, so they reach this branch. This first
                    // range covers REC_VERSION_100 up to just below REC_VERSION_130.
                    dfc = new DataFileNu300v10x();
                }
                else if ((RecVersion.REC_VERSION_130.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_140.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_130 up to just below REC_VERSION_140.
                    dfc = new DataFileNu300v13x();
                }
                else if ((RecVersion.REC_VERSION_140.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_150.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_140 up to just below REC_VERSION_150.
                    dfc = new DataFileNu300v14x();
                }
                else if ((RecVersion.REC_VERSION_150.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_160.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_150 up to just below REC_VERSION_160.
                    dfc = new DataFileNu300v15x();
                }
                else if ((RecVersion.REC_VERSION_160.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_210.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_160 up to just below REC_VERSION_210.
                    dfc = new DataFileNu300v16x();
                }
                else if (RecVersion.REC_VERSION_210.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended at REC_VERSION_210.
                    dfc = new DataFileNu300v21x();
                }
                else
                {
                    // A version below REC_VERSION_100, or NaN, falls back to the lowest NU300
                    // class.
                    dfc = new DataFileNu300v10x();
                }
            }
            else if (modelName.Contains("NU301"))
            {
                // NU301
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_130.RecVersionToDouble()))
                {
                    // The substring NU301 does not contain NU300, so the earlier check does not
                    // capture NU301 names and they arrive here. This first range covers
                    // REC_VERSION_100 up to just below REC_VERSION_130.
                    dfc = new DataFileNu301v10x();
                }
                else if ((RecVersion.REC_VERSION_130.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_140.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_130 up to just below REC_VERSION_140.
                    dfc = new DataFileNu301v13x();
                }
                else if ((RecVersion.REC_VERSION_140.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_150.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_140 up to just below REC_VERSION_150.
                    dfc = new DataFileNu301v14x();
                }
                else if ((RecVersion.REC_VERSION_150.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_160.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_150 up to just below REC_VERSION_160.
                    dfc = new DataFileNu301v15x();
                }
                else if ((RecVersion.REC_VERSION_160.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_210.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_160 up to just below REC_VERSION_210.
                    dfc = new DataFileNu301v16x();
                }
                else if (RecVersion.REC_VERSION_210.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended at REC_VERSION_210.
                    dfc = new DataFileNu301v21x();
                }
                else
                {
                    // A version below REC_VERSION_100, or NaN, falls back to the lowest NU301
                    // class.
                    dfc = new DataFileNu301v10x();
                }
            }
            else if (modelName.Contains("NX210"))
            {
                // NX210G1
                if ((RecVersion.REC_VERSION_140.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_210.RecVersionToDouble()))
                {
                    // The lowest NX210 range starts at REC_VERSION_140, not REC_VERSION_100.
                    dfc = new DataFileNx210v14x();
                }
                else if (RecVersion.REC_VERSION_210.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended, so every version at or above REC_VERSION_210 uses the v21x
                    // class.
                    dfc = new DataFileNx210v21x();
                }
                else
                {
                    // Anything below REC_VERSION_140, or NaN, gets the same class as the first
                    // range. In effect, every version below REC_VERSION_210 is handled by v14x.
                    dfc = new DataFileNx210v14x();
                }
            }
            else if (modelName.Contains("NX310"))
            {
                // NX310G1
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_110.RecVersionToDouble()))
                {
                    // NX310 has finer early steps than NX1: each of 100, 110, 120, 130 and 140
                    // starts its own range. This first range covers REC_VERSION_100 up to just
                    // below REC_VERSION_110.
                    dfc = new DataFileNx310v10x();
                }
                else if ((RecVersion.REC_VERSION_110.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_120.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_110 up to just below REC_VERSION_120.
                    dfc = new DataFileNx310v11x();
                }
                else if ((RecVersion.REC_VERSION_120.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_130.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_120 up to just below REC_VERSION_130.
                    dfc = new DataFileNx310v12x();
                }
                else if ((RecVersion.REC_VERSION_130.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_140.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_130 up to just below REC_VERSION_140.
                    dfc = new DataFileNx310v13x();
                }
                else if ((RecVersion.REC_VERSION_140.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_210.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_140 up to just below REC_VERSION_210.
                    dfc = new DataFileNx310v14x();
                }
                else if (RecVersion.REC_VERSION_210.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended at REC_VERSION_210.
                    dfc = new DataFileNx310v21x();
                }
                else
                {
                    // A version below REC_VERSION_100, or NaN, falls back to the lowest NX310
                    // class.
                    dfc = new DataFileNx310v10x();
                }
            }
            else if (modelName.Contains("NX410"))
            {
                // NX410G1
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_110.RecVersionToDouble()))
                {
                    // NX410 uses the same six steps as NX310. This first range covers
                    // REC_VERSION_100 up to just below REC_VERSION_110.
                    dfc = new DataFileNx410v10x();
                }
                else if ((RecVersion.REC_VERSION_110.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_120.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_110 up to just below REC_VERSION_120.
                    dfc = new DataFileNx410v11x();
                }
                else if ((RecVersion.REC_VERSION_120.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_130.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_120 up to just below REC_VERSION_130.
                    dfc = new DataFileNx410v12x();
                }
                else if ((RecVersion.REC_VERSION_130.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_140.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_130 up to just below REC_VERSION_140.
                    dfc = new DataFileNx410v13x();
                }
                else if ((RecVersion.REC_VERSION_140.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_210.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_140 up to just below REC_VERSION_210.
                    dfc = new DataFileNx410v14x();
                }
                else if (RecVersion.REC_VERSION_210.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended at REC_VERSION_210.
                    dfc = new DataFileNx410v21x();
                }
                else
                {
                    // A version below REC_VERSION_100, or NaN, falls back to the lowest NX410
                    // class.
                    dfc = new DataFileNx410v10x();
                }
            }
            else if (modelName.Contains("NX510"))
            {
                // NX510G1
                if ((RecVersion.REC_VERSION_100.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_110.RecVersionToDouble()))
                {
                    // NX510 is the last family checked. A name that does not match here leaves the
                    // result null. This first range covers REC_VERSION_100 up to just below
                    // REC_VERSION_110.
                    dfc = new DataFileNx510v10x();
                }
                else if ((RecVersion.REC_VERSION_110.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_120.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_110 up to just below REC_VERSION_120.
                    dfc = new DataFileNx510v11x();
                }
                else if ((RecVersion.REC_VERSION_120.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_130.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_120 up to just below REC_VERSION_130.
                    dfc = new DataFileNx510v12x();
                }
                else if ((RecVersion.REC_VERSION_130.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_140.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_130 up to just below REC_VERSION_140.
                    dfc = new DataFileNx510v13x();
                }
                else if ((RecVersion.REC_VERSION_140.RecVersionToDouble() <= convertVersion) && (convertVersion < RecVersion.REC_VERSION_210.RecVersionToDouble()))
                {
                    // Covers REC_VERSION_140 up to just below REC_VERSION_210.
                    dfc = new DataFileNx510v14x();
                }
                else if (RecVersion.REC_VERSION_210.RecVersionToDouble() <= convertVersion)
                {
                    // Open-ended at REC_VERSION_210.
                    dfc = new DataFileNx510v21x();
                }
                else
                {
                    // A version below REC_VERSION_100, or NaN, falls back to the lowest NX510
                    // class.
                    dfc = new DataFileNx510v10x();
                }
            }
            // The null-conditional call keeps this log line from throwing when no family matched.
            // In that case the concatenation writes only the prefix with nothing after it.
            APLog.PrintEx("Setting", APLog.LogLevel.DEBUG, "DataFileCtrl = " + dfc?.ToString());
            // Returns either a new instance for the matched family and version range, or null when
            // no model substring matched. Callers decide what to do with a null result.
            return dfc;
        }
    }
}
