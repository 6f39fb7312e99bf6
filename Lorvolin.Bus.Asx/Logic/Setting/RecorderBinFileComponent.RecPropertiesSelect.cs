/*
 * Builds and returns a RecProperties object that matches a recorder model name and a numeric
 * convert version. The model name is tested against a fixed series of substrings, and the first
 * family that matches is used. Inside that family the version is walked through half-open ranges
 * [lower, upper) to choose one concrete subclass. The chosen type is created by reflection and
 * InitFuncs(false) is called on it; the NV25 and NV3 families also get their maximum-channel
 * defaults written with SetValue. If no family or range matches, nothing is created and null is
 * returned, and every step is logged at Debug level under "Setting".
 */
using System;
using Lorvolin.Bus.Asx.Logic.DataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;
using Lorvolin.Bus.Asx.FW.APLogLib;
using static Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine;
using MaxChannel = Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel.DeviceEditorDefine.MaxChannel;
using AcDocument = Lorvolin.Bus.AdminConsole.AcDocument;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    public partial class RecorderBinFileComponent
    {
        /// <summary>
        /// Returns a new instance of the RecProperties subclass chosen for modelName and
        /// convertVersion, or null when no branch chooses a type. modelName must not be null,
        /// because the first Contains call dereferences it and throws NullReferenceException.
        /// Matching uses string.Contains(string), which is ordinal and case-sensitive, so "nd4"
        /// does not reach the ND4 branch. A NaN convertVersion fails every comparison below: ND4
        /// then falls to its final else type, and every other family yields null.
        /// </summary>
        private AcDocument.RecProperties GetRecPropaties(string modelName, double convertVersion)
        {
            // Logs the raw inputs before any selection, so a null result can be traced to what the
            // caller passed. A null modelName does not fail here, because string concatenation
            // treats null as empty; it fails at the first Contains. double.ToString follows the
            // current culture, so 1.2 may appear as "1,2" in the log.
            APLog.PrintEx("Setting", APLog.LogLevel.Debug, modelName + ", " + 
                convertVersion.ToString());
            // Stays null unless a type is chosen and created; it is the only value returned, so
            // any path that skips CreateInstance returns null.
            AcDocument.RecProperties 
                propRecCamSetup = null;

            // Holds the selected subclass. Null means no supported model and version pair, and it
            // is the only condition the creation step checks.
            Type
                classType = null;

            // The family tests run top to bottom and the first substring found wins, so their
            // order decides the result for a name that contains more than one tested substring.
            // Any name containing "ND4" is handled here, whatever else it contains.
            if (modelName.Contains("ND4"))
            {
                // Each ND4 test is a half-open range: a version equal to a lower bound belongs to
                // that range, and a version equal to an upper bound moves on. Exactly 1.2 fails "<
                // 1.2" here and is taken by the next test. Bounds are literal doubles up to 5.7;
                // from the Version_58_0 bound onward they come from RecVersionToDouble.
                if (convertVersion >= 1.0d && convertVersion < 1.2d)
                {
                    // Worked example: 1.15 passes ">= 1.0" and "< 1.2" and stops here, and no
                    // later test is evaluated.
                    classType = typeof(AcDocument.RecPropertiesNd4V10x);
                }
                else if (convertVersion >= 1.2d && convertVersion < 2.0d)
                {
                    // Covers 1.2 up to but not including 2.0, so 1.5 and 1.9 both choose the 1.2
                    // type; several later ranges likewise span more than one tenth.
                    classType = typeof(AcDocument.RecPropertiesNd4V12x);
                }
                else if (convertVersion >= 2.0d && convertVersion < 2.1d)
                {
                    // Only [2.0, 2.1) lands here; 2.05 does, 2.1 goes to the next test.
                    classType = typeof(AcDocument.RecPropertiesNd4V20x);
                }
                else if (convertVersion >= 2.1d && convertVersion < 2.2d)
                {
                    // Covers [2.1, 2.2); 2.15 chooses the 2.1 type.
                    classType = typeof(AcDocument.RecPropertiesNd4V21x);
                }
                else if (convertVersion >= 2.2d && convertVersion < 2.4d)
                {
                    // Spans 2.2 to below 2.4, so 2.3 chooses the 2.2 type because no separate 2.3
                    // range is tested.
                    classType = typeof(AcDocument.RecPropertiesNd4V22x);
                }
                else if (convertVersion >= 2.4d && convertVersion < 2.5d)
                {
                    // Covers [2.4, 2.5); 2.45 lands here and 2.5 moves on.
                    classType = typeof(AcDocument.RecPropertiesNd4V24x);
                }
                else if (convertVersion >= 2.5d && convertVersion < 3.0d)
                {
                    // Spans 2.5 to below 3.0, so 2.5 through 2.99 all choose the 2.5 type.
                    classType = typeof(AcDocument.RecPropertiesNd4V25x);
                }
                else if (convertVersion >= 3.0 && convertVersion < 3.1d)
                {
                    // The lower bound 3.0 has no d suffix, but an unsuffixed real literal is
                    // already a double, so the comparison is the same.
                    classType = typeof(AcDocument.RecPropertiesNd4V30x);
                }
                else if (convertVersion >= 3.1d && convertVersion < 3.2d)
                {
                    // Covers [3.1, 3.2); 3.15 lands here.
                    classType = typeof(AcDocument.RecPropertiesNd4V31x);
                }
                else if (convertVersion >= 3.2d && convertVersion < 3.3d)
                {
                    // Covers [3.2, 3.3); 3.25 lands here.
                    classType = typeof(AcDocument.RecPropertiesNd4V32x);
                }
                else if (convertVersion >= 3.3d && convertVersion < 3.4d)
                {
                    // Worked example: 3.35 fails every earlier upper bound, passes ">= 3.3" and "<
                    // 3.4", and chooses the 3.3 type.
                    classType = typeof(AcDocument.RecPropertiesNd4V33x);
                }
                else if (convertVersion >= 3.4 && convertVersion < 4.1d)
                {
                    // Spans 3.4 to below 4.1, so 3.9, 4.0 and 4.05 all choose the 3.4 type.
                    classType = typeof(AcDocument.RecPropertiesNd4V34x);
                }
                else if (convertVersion >= 4.1d && convertVersion < 4.3)
                {
                    // Spans [4.1, 4.3); the upper bound 4.3 is an unsuffixed double literal, and
                    // 4.2 chooses the 4.1 type.
                    classType = typeof(AcDocument.RecPropertiesNd4V41x);
                }
                else if (convertVersion >= 4.3d && convertVersion < 4.4d)
                {
                    // Covers [4.3, 4.4); 4.35 lands here.
                    classType = typeof(AcDocument.RecPropertiesNd4V43x);
                }
                else if (convertVersion >= 4.4d && convertVersion < 4.5d)
                {
                    // Covers [4.4, 4.5); 4.45 lands here.
                    classType = typeof(AcDocument.RecPropertiesNd4V44x);
                }
                else if (convertVersion >= 4.5d && convertVersion < 5.0d)
                {
                    // Spans 4.5 to below 5.0, so 4.6 through 4.99 reuse the 4.5 type.
                    classType = typeof(AcDocument.RecPropertiesNd4V45x);
                }
                else if (convertVersion >= 5.0d && convertVersion < 5.1d)
                {
                    // Covers [5.0, 5.1); 5.05 lands here.
                    classType = typeof(AcDocument.RecPropertiesNd4V50x);
                }
                else if (convertVersion >= 5.1d && convertVersion < 5.3d)
                {
                    // Spans 5.1 to below 5.3, so 5.2 chooses the 5.1 type.
                    classType = typeof(AcDocument.RecPropertiesNd4V51x);
                }
                else if (convertVersion >= 5.3d && convertVersion < 5.5d)
                {
                    // Spans 5.3 to below 5.5, so 5.4 chooses the 5.3 type.
                    classType = typeof(AcDocument.RecPropertiesNd4V53x);
                }
                else if (convertVersion >= 5.5d && convertVersion < 5.6d)
                {
                    // Covers [5.5, 5.6); 5.55 lands here.
                    classType = typeof(AcDocument.RecPropertiesNd4V55x);
                }
                else if (convertVersion >= 5.6d && convertVersion < 5.7d)
                {
                    // Covers [5.6, 5.7); 5.65 lands here.
                    classType = typeof(AcDocument.RecPropertiesNd4V56x);
                }
                else if (convertVersion >= 5.7d && convertVersion < 
                    DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_58_0))
                {
                    // The literal lower bound 5.7 is paired with an upper bound from
                    // RecVersionToDouble(Version_58_0), so where this range ends depends on that
                    // helper. The tests that follow take both bounds from the same helper, and
                    // each lower bound is the exact value at which the previous test stopped.
                    classType = typeof(AcDocument.RecPropertiesNd4V57x);
                }
                else if (convertVersion >=
                    DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_58_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_59_0))
                {
                    // Covers versions from the Version_58_0 value up to, but not including, the
                    // Version_59_0 value.
                    classType = typeof(AcDocument.RecPropertiesNd4V58x);
                }
                else if (convertVersion >=
                    DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_59_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_60_0))
                {
                    // Covers versions from the Version_59_0 value up to, but not including, the
                    // Version_60_0 value.
                    classType = typeof(AcDocument.RecPropertiesNd4V59x);
                }
                else if (convertVersion >=
                    DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_60_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_61_0))
                {
                    // Covers versions from the Version_60_0 value up to, but not including, the
                    // Version_61_0 value.
                    classType = typeof(AcDocument.RecPropertiesNd4V60x);
                }
                else if (convertVersion >=
                    DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_61_0))
                {
                    // Open-ended: any version at or above the Version_61_0 value chooses this
                    // type, so versions newer than every listed bound still get an object.
                    classType = typeof(AcDocument.RecPropertiesNd4V61x);
                }
                else
                {
                    // Reached when no range above matched, for example 0.9, 0, a negative value or
                    // NaN. Every ND4 path assigns a type, so an ND4 name never yields null from
                    // this method.
                    classType = typeof(AcDocument.RecPropertiesNd400);
                }
            }
            else if (modelName.Contains("NV25"))
            {
                // NV25 checks only one bound. Any version of 1.0 or more maps to
                // RecPropertiesNv3V17x, the same type NV3 uses from 1.7 upward, and the NV25
                // channel limits are written after creation. Versions below 1.0, and NaN, leave
                // the type null.
                if (convertVersion >= 1.0d)
                {
                    classType = typeof(AcDocument.RecPropertiesNv3V17x);
                }
                else
                {
                    classType = null;
                }
            }
            else if (modelName.Contains("NV3"))
            {
                // NV3 uses literal tenths starting at 1.0. A name containing "NV25" has already
                // been handled above, so only other names with "NV3" reach this chain. Worked
                // example: 1.05 chooses the 1.0 type.
                if (convertVersion >= 1.0d && convertVersion < 1.1d)
                {
                    classType = typeof(AcDocument.RecPropertiesNv3V10x);
                }
                else if (convertVersion >= 1.1d && convertVersion < 1.2d)
                {
                    // Covers [1.1, 1.2); 1.15 lands here.
                    classType = typeof(AcDocument.RecPropertiesNv3V11x);
                }
                else if (convertVersion >= 1.2d && convertVersion < 1.3d)
                {
                    // Covers [1.2, 1.3); 1.25 lands here.
                    classType = typeof(AcDocument.RecPropertiesNv3V12x);
                }
                else if (convertVersion >= 1.3d && convertVersion < 1.4d)
                {
                    // Covers [1.3, 1.4); 1.35 lands here.
                    classType = typeof(AcDocument.RecPropertiesNv3V13x);
                }
                else if (convertVersion >= 1.4d && convertVersion < 1.6d)
                {
                    // Spans 1.4 to below 1.6, so 1.5 chooses the 1.4 type because no separate 1.5
                    // range is tested.
                    classType = typeof(AcDocument.RecPropertiesNv3V14x);
                }
                else if (convertVersion >= 1.6d && convertVersion < 1.7d)
                {
                    // Covers [1.6, 1.7); 1.65 lands here.
                    classType = typeof(AcDocument.RecPropertiesNv3V16x);
                }
                else if (convertVersion >= 1.7d)
                {
                    // Open-ended from 1.7, so 1.7, 2.0 and any higher version share one type.
                    classType = typeof(AcDocument.RecPropertiesNv3V17x);
                }
                else
                {
                    // Below 1.0, or NaN: the type stays null and the method returns null for this
                    // NV3 name.
                    classType = null;
                }
            }
            else if (modelName.Contains("NX400"))
            {
                // Every NX400 bound comes from RecVersionToDouble, so which numeric versions fall
                // into which range depends on that helper's values. The lowest accepted bound is
                // the Version_10_0 value.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx4V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_20_0))
                {
                    // Spans the Version_11_0 value up to the Version_20_0 value, so any version
                    // between those two bounds chooses the 11 type.
                    classType = typeof(AcDocument.RecPropertiesNx4V11x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_20_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    // Covers versions from the Version_20_0 value up to the Version_21_0 value.
                    classType = typeof(AcDocument.RecPropertiesNx4V20x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_22_0))
                {
                    // Covers versions from the Version_21_0 value up to the Version_22_0 value.
                    classType = typeof(AcDocument.RecPropertiesNx4V21x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_22_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_23_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx4V22x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_23_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_24_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx4V23x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_24_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_30_0))
                {
                    // Spans the Version_24_0 value up to the Version_30_0 value, so everything
                    // between those bounds reuses the 24 type.
                    classType = typeof(AcDocument.RecPropertiesNx4V24x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_30_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_31_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx4V30x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_31_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_40_0))
                {
                    // Spans the Version_31_0 value up to the Version_40_0 value.
                    classType = typeof(AcDocument.RecPropertiesNx4V31x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_40_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_41_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx4V40x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_41_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_42_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx4V41x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_42_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_43_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx4V42x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_43_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_45_0))
                {
                    // Spans the Version_43_0 value up to the Version_45_0 value; no separate 44
                    // bound is tested, so such versions choose the 43 type.
                    classType = typeof(AcDocument.RecPropertiesNx4V43x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_45_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_50_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx4V45x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_50_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_56_0))
                {
                    // Spans the Version_50_0 value up to the Version_56_0 value, so every version
                    // between those bounds shares the 50 type.
                    classType = typeof(AcDocument.RecPropertiesNx4V50x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_56_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_57_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx4V56x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_57_0))
                {
                    // Open-ended from the Version_57_0 value, so newer versions keep choosing the
                    // 57 type.
                    classType = typeof(AcDocument.RecPropertiesNx4V57x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN: the type stays null and the method
                    // returns null.
                    classType = null;
                }
            }
            else if (modelName.Contains("NX200"))
            {
                // NX200 follows the NX400 bounds with one difference: the Version_20_0 to
                // Version_22_0 span maps to a single type, with no separate 21 range.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_20_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V11x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_20_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_22_0))
                {
                    // Covers the Version_20_0 value up to the Version_22_0 value, so a version at
                    // the Version_21_0 value lands here for this family.
                    classType = typeof(AcDocument.RecPropertiesNx2V20x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_22_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_23_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V22x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_23_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_24_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V23x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_24_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_30_0))
                {
                    // Spans the Version_24_0 value up to the Version_30_0 value.
                    classType = typeof(AcDocument.RecPropertiesNx2V24x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_30_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_31_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V30x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_31_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_40_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V31x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_40_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_41_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V40x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_41_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_42_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V41x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_42_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_43_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V42x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_43_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_45_0))
                {
                    // Spans the Version_43_0 value up to the Version_45_0 value, the same gap in
                    // tested bounds as NX400.
                    classType = typeof(AcDocument.RecPropertiesNx2V43x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_45_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_50_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V45x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_50_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_56_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V50x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_56_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_57_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx2V56x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_57_0))
                {
                    // Open-ended from the Version_57_0 value.
                    classType = typeof(AcDocument.RecPropertiesNx2V57x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN, yields null.
                    classType = null;
                }
            }
            else if (modelName.Contains("NX300"))
            {
                // NX300 starts with one wide range from the Version_10_0 value to the Version_20_0
                // value. From there on its bounds match the NX200 chain.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_20_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_20_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_22_0))
                {
                    // Covers the Version_20_0 value up to the Version_22_0 value, matching the
                    // NX200 layout.
                    classType = typeof(AcDocument.RecPropertiesNx3V20x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_22_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_23_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V22x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_23_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_24_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V23x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_24_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_30_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V24x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_30_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_31_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V30x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_31_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_40_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V31x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_40_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_41_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V40x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_41_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_42_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V41x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_42_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_43_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V42x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_43_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_45_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V43x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_45_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_50_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V45x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_50_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_56_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V50x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_56_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_57_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx3V56x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_57_0))
                {
                    // Open-ended from the Version_57_0 value.
                    classType = typeof(AcDocument.RecPropertiesNx3V57x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN, yields null.
                    classType = null;
                }
            }
            else if (modelName.Contains("NX1"))
            {
                // NX1 is tested only after the NX400, NX200 and NX300 checks, so those names never
                // get here. The names "NX210", "NX310", "NX410" and "NX510" do not contain "NX1"
                // and go on to their own branches.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx1V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_30_0))
                {
                    // Spans the Version_11_0 value up to the Version_30_0 value, so versions in
                    // that range, including the 20-series bounds, share the 11 type for this
                    // family.
                    classType = typeof(AcDocument.RecPropertiesNx1V11x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_30_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_31_0))
                {
                    // Covers the Version_30_0 value up to the Version_31_0 value.
                    classType = typeof(AcDocument.RecPropertiesNx1V30x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_31_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_40_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx1V31x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_40_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_41_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx1V40x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_41_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_42_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx1V41x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_42_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_43_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx1V42x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_43_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_45_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx1V43x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_45_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_50_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx1V45x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_50_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_56_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx1V50x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_56_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_57_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx1V56x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_57_0))
                {
                    // Open-ended from the Version_57_0 value.
                    classType = typeof(AcDocument.RecPropertiesNx1V57x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN, yields null.
                    classType = null;
                }
            }
            else if (modelName.Contains("NU1"))
            {
                // A name such as "NU101" contains "NU1" and is handled here. NU1, NU2, NU300 and
                // NU301 test the same six ranges: 10 to 13, 13 to 14, 14 to 15, 15 to 16, 16 to
                // 21, and open-ended from 21.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0))
                {
                    // Spans the Version_10_0 value up to the Version_13_0 value, so versions in
                    // the 11 and 12 range also choose the 10 type.
                    classType = typeof(AcDocument.RecPropertiesNu101V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu101V13x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_15_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu101V14x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_15_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_16_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu101V15x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_16_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    // Spans the Version_16_0 value up to the Version_21_0 value, so everything
                    // between those bounds shares the 16 type.
                    classType = typeof(AcDocument.RecPropertiesNu101V16x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    // Open-ended from the Version_21_0 value.
                    classType = typeof(AcDocument.RecPropertiesNu101V21x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN, yields null.
                    classType = null;
                }
            }
            else if (modelName.Contains("NU2"))
            {
                // Same range layout as NU1, mapped to the Nu201 types.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu201V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu201V13x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_15_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu201V14x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_15_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_16_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu201V15x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_16_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu201V16x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu201V21x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN, yields null.
                    classType = null;
                }
            }
            else if (modelName.Contains("NU300"))
            {
                // NU300 is tested before NU301, so a name containing "NU300" stops here. "NU301"
                // does not contain "NU300" and reaches its own branch below.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu300V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu300V13x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_15_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu300V14x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_15_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_16_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu300V15x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_16_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu300V16x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu300V21x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN, yields null.
                    classType = null;
                }
            }
            else if (modelName.Contains("NU301"))
            {
                classType = typeof(AcDocument.RecPropertiesNu301V10x);

                // Every path of this chain assigns classType, including the final else, so the
                // result for NU301 depends only on these range tests.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu301V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu301V13x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_15_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu301V14x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_15_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_16_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu301V15x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_16_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu301V16x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNu301V21x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN, yields null for NU301.
                    classType = null;
                }
            }
            else if (modelName.Contains("NX210"))
            {
                // NX210 has only two ranges and no type below the Version_14_0 value, so a version
                // between the Version_10_0 and Version_14_0 values returns null for this family.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx210V14x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    // Open-ended from the Version_21_0 value.
                    classType = typeof(AcDocument.RecPropertiesNx210V21x);
                }
                else
                {
                    // Below the Version_14_0 value, or NaN, yields null.
                    classType = null;
                }
            }
            else if (modelName.Contains("NX310"))
            {
                // NX310, NX410 and NX510 share one layout: single-step ranges 10, 11, 12 and 13, a
                // wide range from 14 to 21, and open-ended from 21.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx310V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_12_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx310V11x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_12_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx310V12x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx310V13x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    // Spans the Version_14_0 value up to the Version_21_0 value.
                    classType = typeof(AcDocument.RecPropertiesNx310V14x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx310V21x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN, yields null.
                    classType = null;
                }
            }
            else if (modelName.Contains("NX410"))
            {
                // Same layout as NX310, mapped to the Nx410 types.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx410V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_12_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx410V11x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_12_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx410V12x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx410V13x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx410V14x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx410V21x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN, yields null.
                    classType = null;
                }
            }
            else if (modelName.Contains("NX510"))
            {
                // Same layout as NX310, mapped to the Nx510 types.
                if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_10_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx510V10x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_11_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_12_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx510V11x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_12_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx510V12x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_13_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx510V13x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_14_0) && 
                    convertVersion < DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx510V14x);
                }
                else if (convertVersion >= DeviceEditorDefine.RecVersionToDouble(DeviceEditorDefine.RecVersion.Version_21_0))
                {
                    classType = typeof(AcDocument.RecPropertiesNx510V21x);
                }
                else
                {
                    // Below the Version_10_0 value, or NaN, yields null.
                    classType = null;
                }
            }

            // classType is also null here when modelName contained none of the tested substrings,
            // for example an empty string. In that case the else branch logs and the method
            // returns null.
            if (classType != null)
            {
                // Activator.CreateInstance calls the type's public parameterless constructor. The
                // cast throws InvalidCastException if the chosen type does not derive from
                // RecProperties. Exceptions from the constructor or from InitFuncs are not caught
                // here and reach the caller.
                propRecCamSetup = (AcDocument.RecProperties)Activator.CreateInstance(classType);
                // InitFuncs(false) runs on every created instance, before any SetValue call in
                // this method.
                propRecCamSetup.InitFuncs (false);
                // res holds only the latest SetValue return code and is used only in the log text.
                // A nonzero result does not stop the method from returning the object.
                int res = 0;
                // Channel defaults are written only for names containing NV25 or NV3, tested in
                // the same order as the selection above. Every other family is returned as its
                // constructor and InitFuncs left it.
                if (modelName.Contains("NV25"))
                {
                    // The property kind is cast to uint because SetValue takes its key as uint;
                    // this writes MaxChannel.NV250 as the maximum-channel default.
                    res = propRecCamSetup.SetValue((uint)AcDocument.RecProperties.PropRecKind.PROP_REC_DEF_MAX_CH, MaxChannel.NV250);
                    // Casting the enum value to its own type changes nothing, and ToString prints
                    // the member name, followed by the written channel value and SetValue's return
                    // code.
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug,
                        ((AcDocument.RecProperties.PropRecKind)AcDocument.RecProperties.PropRecKind.PROP_REC_DEF_MAX_CH).ToString() + " = "
                        + MaxChannel.NV250.ToString() + " : Result = " + res.ToString());
                    // Runs whatever the previous SetValue returned, writing the face-channel limit
                    // MaxChannel.NV250Face under a second key.
                    res = propRecCamSetup.SetValue((uint)AcDocument.RecProperties.PropRecKind.PROP_REC_DEF_MAX_CH_FACE, MaxChannel.NV250Face);
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug,
                        ((AcDocument.RecProperties.PropRecKind)AcDocument.RecProperties.PropRecKind.PROP_REC_DEF_MAX_CH_FACE).ToString() + " = "
                        + MaxChannel.NV250Face.ToString() + " : Result = " + res.ToString());
                }
                else if (modelName.Contains("NV3"))
                {
                    // NV25 and NV3 can share the Nv3V17x type, but each family gets its own
                    // channel limits here; NV3 names receive MaxChannel.NV300.
                    res = propRecCamSetup.SetValue((uint)AcDocument.RecProperties.PropRecKind.PROP_REC_DEF_MAX_CH, MaxChannel.NV300);
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug,
                        ((AcDocument.RecProperties.PropRecKind)AcDocument.RecProperties.PropRecKind.PROP_REC_DEF_MAX_CH).ToString() + " = "
                        + MaxChannel.NV300.ToString() + " : Result = " + res.ToString());
                    // Runs whatever the previous SetValue returned, writing MaxChannel.NV300Face
                    // under the face-channel key.
                    res = propRecCamSetup.SetValue((uint)AcDocument.RecProperties.PropRecKind.PROP_REC_DEF_MAX_CH_FACE, MaxChannel.NV300Face);
                    APLog.PrintEx("Setting", APLog.LogLevel.Debug,
                        ((AcDocument.RecProperties.PropRecKind)AcDocument.RecProperties.PropRecKind.PROP_REC_DEF_MAX_CH_FACE).ToString() + " = "
                        + MaxChannel.NV300Face.ToString() + " : Result = " + res.ToString());
                }


                // classType is non-null inside this block, so the null-conditional operator always
                // yields the type's full name. For ND4 at 3.35, for example, the logged name ends
                // in RecPropertiesNd4V33x.
                APLog.PrintEx("Setting", APLog.LogLevel.Debug, "RecProperties = " + classType?.ToString());

            }
            else
            {
                // Logged for any unmatched model name or out-of-range version; propRecCamSetup is
                // still null at this point.
                APLog.PrintEx("Setting", APLog.LogLevel.Debug, "Non prop type");
            }
            // Returns either the new instance or null. The method keeps no reference to the
            // object, so only the caller holds it.
            return propRecCamSetup;
        }
    }
}
