/*
 * Maps equipment model strings, pan-tilt codes, folder kinds, screen-group counts and fixed names
 * to Brush icons and font sizes stored in the WPF application resource dictionary. Every lookup
 * goes through GetResources, which returns null for a missing key. The Brush getters then apply an
 * as-cast, so a missing key or a resource of another type gives a null icon rather than an
 * exception, while the font-size getters unbox the value and so throw. The four equipment methods
 * share one switch layout and differ only in two ways: whether the model string is read from
 * EquipmentManager by ID or passed in, and whether the "_SELECTED" form of each key is used.
 * NX-series recorders go through GetFailoverBrush or GetFailoverSelectBrush, which combine the
 * caller's failover status with a live status from FailOverManager to pick a model, standby,
 * active or not-obtained image.
 */
using System.Windows.Media;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    /// <summary>
    /// リソース用
    /// </summary>
    public static class ResourceAssistant
    {
        #region リソース取得用キー

        // アイコン種類
        public const string ICON_TYPE = "IconType";
        // HD300
        public const string ICON_TYPE_HD300 = "HD300";
        // HD350
        public const string ICON_TYPE_HD350 = "HD350";
        // ND300
        public const string ICON_TYPE_ND300 = "ND300";
        // ND300A
        public const string ICON_TYPE_ND300A = "ND300A";
        // ND200
        public const string ICON_TYPE_ND200 = "ND200";
        // NT304
        public const string ICON_TYPE_NT304 = "NT304";
        // ND400
        public const string ICON_TYPE_ND400 = "ND400";
        // NX400
        public const string ICON_TYPE_NX400 = "NX400";
        // NX200
        public const string ICON_TYPE_NX200 = "NX200";
        // NX300
        public const string ICON_TYPE_NX300 = "NX300";
        // HD600
        public const string ICON_TYPE_HD600 = "HD600";
        // NV200
        public const string ICON_TYPE_NV200 = "NV200";
        // GXD400
        public const string ICON_TYPE_GXD400 = "GXD400";
        // Fish Eye Camera
        public const string ICON_TYPE_FISHEYE_CAMERA = "FishEyeCamera";
        // 4K camera
        public const string ICON_TYPE_CAMERA_4K2K = "Camera4K2K";
        // GXE100
        public const string ICON_TYPE_GXE100 = "GXE100";
        // TALVATO DVR機器アイコンタイプ定義
        public const string ICON_TYPE_TALVATO_DVR = "SANYODVR";
        // ASR500
        public const string ICON_TYPE_ASR500 = "ASR500";
        // ASF900
        public const string ICON_TYPE_ASF900 = "ASF900";
        // 仮想VI機器
        public const string ICON_TYPE_VI_SERVER = "VI";
        // NX400 Stb
        public const string ICON_TYPE_NX400_STB = "NX400STB";
        // NX400 Act
        public const string ICON_TYPE_NX400_ACT = "NX400ACT";
        // Multi-sensor Camera
        public const string ICON_TYPE_MULTISENSOR_CAMERA = "MultisensorCamera";
        // Radar
        public const string ICON_TYPE_RADAR = "Radar";
        // NX100
        public const string ICON_TYPE_NX100 = "NX100";
        //GXD300
        public const string ICON_TYPE_GXD300 = "GXD300";
        //NU101 ユニバーサルレジストレーション端末（ネットワークチェッカーNU101)
        public const string ICON_TYPE_NU101 = "NU101";
        //NU301 ユニバーサルレジストレーション端末（ネットワークチェッカーNU301)
        public const string ICON_TYPE_NU301 = "NU301";
        //NU201 ソリューションカメラ
        public const string ICON_TYPE_NU201 = "NU201";
        //NU300 ソリューションユニット
        public const string ICON_TYPE_NU300 = "NU300";
        // NX210
        public const string ICON_TYPE_NX210 = "NX210";
        // NX310
        public const string ICON_TYPE_NX310 = "NX310";
        // NX410
        public const string ICON_TYPE_NX410 = "NX410";
        // NX510
        public const string ICON_TYPE_NX510 = "NX510";

        #endregion リソース取得用キー

        #region 定義

        // Pan Tilt Typeアイコンコード
        // DOME CAMERA２
        public const int PAN_TILT_TYPE_DOME_CAMERA_01 = 1;
        // DOME CAMERA INDOOR
        public const int PAN_TILT_TYPE_DOME_CAMERA_02 = 9;
        // DOME CAMERA OUTDOOR
        public const int PAN_TILT_TYPE_DOME_CAMERA_03 = 10;
        // DOME CAMERA INDOOR FIX
        public const int PAN_TILT_TYPE_DOME_CAMERA_04 = 11;
        // DOME CAMERA CEILING MOUNT
        public const int PAN_TILT_TYPE_DOME_CAMERA_05 = 6;
        // DOME CAMERA CEILING RECESSED MOUNT
        public const int PAN_TILT_TYPE_DOME_CAMERA_06 = 8;
        // DOME CAMERA OUTDOOR FIX WW8(Old Multi-sensor Camera)
        public const int PAN_TILT_TYPE_DOME_CAMERA_07 = 13;
        // DOME CAMERA OUTDOOR FIX
        public const int PAN_TILT_TYPE_DOME_CAMERA_08 = 12;
        // DOME CAMERA INDOOR VANDAL FIX(W/O NR)
        public const int PAN_TILT_TYPE_DOME_CAMERA_09 = 17;
        // DOME CAMERA INDOOR VANDAL FIX(W/NR)
        public const int PAN_TILT_TYPE_DOME_CAMERA_10 = 18;
        // DOME CAMERA NIGHT PRO FIX
        public const int PAN_TILT_TYPE_DOME_CAMERA_11 = 24;
        // DOME CAMERA INDOOR 4K FIX
        public const int PAN_TILT_TYPE_DOME_CAMERA_12_FIX = 30;
        // DOME CAMERA INDOOR 4K PTZ
        public const int PAN_TILT_TYPE_DOME_CAMERA_12_PTZ = 31;
        // DOME CAMERA INDOOR 4K PTZ FIX(KG101)
        public const int PAN_TILT_TYPE_DOME_CAMERA_13 = 32;
        // Aero PTZ Camera
        public const int PAN_TILT_TYPE_AEROPTZ_CAMERA = 25;
        // Compact Camera
        public const int PAN_TILT_TYPE_COMPACT_CAMERA = 33;
        // DOME CAMERA ONVIF(KG100)
        public const int PAN_TILT_TYPE_DOME_CAMERA_14 = 34;
        // DOME CAMERA Fisheye(KF198IP)
        public const int PAN_TILT_TYPE_DOME_CAMERA_15 = 27;
        // DOME CAMERA Fisheye PTZ(KF199IP)
        public const int PAN_TILT_TYPE_DOME_CAMERA_16 = 28;
        // (Current)Multi-sensor Camera
        public const int PAN_TILT_TYPE_DOME_CAMERA_17 = 37;
        // Multi-PTZ Camera(New Amera)
        public const int PAN_TILT_TYPE_DOME_CAMERA_18 = 40;
        // BOX CAMERA
        public const int PAN_TILT_TYPE_BOX_CAMERA_01 = 2;
        // BOX CAMERA FIX
        public const int PAN_TILT_TYPE_BOX_CAMERA_02 = 4;
        // BOX CAMERA MPEG4
        public const int PAN_TILT_TYPE_BOX_CAMERA_03 = 5;
        // Network Box Camera
        public const int PAN_TILT_TYPE_BOX_CAMERA_04 = 19;
        // Network Fish Eye Camera
        public const int PAN_TILT_TYPE_FISHEYE_CAMERA_01 = 20;
        // Network Fish Eye Camera 4K
        public const int PAN_TILT_TYPE_FISHEYE_CAMERA_02 = 200;
        // Network Fish Eye Camera VGA HEMI spherical (Under Rule Generic)
        public const int PAN_TILT_TYPE_FISHEYE_CAMERA_03 = 201;
        // Corner Camera
        public const int PAN_TILT_TYPE_CORNER_CAMERA = 41;
        // スピーカ付きネットワークカメラ(KS100IP)
        public const int PAN_TILT_TYPE_SPEAKER_CAMERA = 43;
        // Radar
        public const int PAN_TILT_TYPE_RADAR = 45;
        // Network Microphone
        public const int PAN_TILT_TYPE_NETWORK_MIC = 23;

        #endregion

        #region リソースから取得

        /// <summary>
        /// Looks up a key in Application.Current.Resources and returns the stored object, or null
        /// when Contains reports the key as absent, so the indexer is never reached for an unknown
        /// name. The key is the resource name as written in the resources, which is why the icon
        /// methods pass literal strings such as "ICON_TYPE_HD300" instead of the values of the
        /// ICON_TYPE constants.
        /// </summary>
        public static object GetResources(string name)
        {
            // Null is the not-found result. Every caller in this class either applies an as-cast
            // to Brush, which keeps the null, or unboxes the value to double, which throws on
            // null.
            object data = null;

            // Calling Contains first means the indexer is only read for names known to exist. The
            // cost is two dictionary lookups on each successful call, and the class never caches a
            // result.
            if (System.Windows.Application.Current.Resources.Contains(name))
            {
                data = System.Windows.Application.Current.Resources[name];
            }

            // The value is returned as object, so the caller must cast it to the expected type.
            return data;
        }

        /// <summary>
        /// Resolves the unselected icon for an equipment ID. The model string comes from
        /// EquipmentManager.Instance.GetInfo with the ICON_TYPE key and null as the third argument,
        /// and is then matched against the ICON_TYPE constants. statusDb and equipmentID matter
        /// only for the NX400, NX210, NX310, NX410 and NX510 cases, and dispCalogName only for the
        /// multi-sensor case.
        /// </summary>
        public static Brush GetEquipmentIcon(int equipmentID, Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus statusDb, string dispCalogName)
        {
            // Stays null for any model string with no case below. This includes a null result from
            // GetInfo and the NX400STB and NX400ACT constants, for which no case exists.
            Brush retType = null;

            // アイコン取得
            switch (FW.Equipments.EquipmentManager.Instance.GetInfo(equipmentID, ICON_TYPE, null))
            {
                // HD350 falls through to the HD300 label, so both model strings draw the same
                // resource. A separate HD350 image would need its own case and its own resource
                // key.
                case ICON_TYPE_HD300:
                case ICON_TYPE_HD350:
                    // HD300
                    retType = GetResources("ICON_TYPE_HD300") as Brush;
                    break;

                // ND300A shares the ND300 image through fall-through. The key passed on is the
                // constant's name, not the model string "ND300A".
                case ICON_TYPE_ND300:
                case ICON_TYPE_ND300A:
                    // ND300
                    retType = GetResources("ICON_TYPE_ND300") as Brush;
                    break;

                // A single-model case; the string comparison is ordinal and case-sensitive, so
                // "nd200" would not match and would return null.
                case ICON_TYPE_ND200:
                    // ND200
                    retType = GetResources("ICON_TYPE_ND200") as Brush;
                    break;

                case ICON_TYPE_NT304:
                    // NT304
                    retType = GetResources("ICON_TYPE_NT304") as Brush;
                    break;

                case ICON_TYPE_ND400:
                    // ND400
                    retType = GetResources("ICON_TYPE_ND400") as Brush;
                    break;

                // NX400 does not use a fixed key. GetFailoverBrush picks among the model image and
                // the NX400 standby, active or not-obtained images, using statusDb, equipmentID
                // and the live failover status. For example, equipmentID 0 with statusDb
                // EmbeddedWorking gives "ICON_TYPE_NX400_ACT".
                case ICON_TYPE_NX400:
                    // NX400
                    retType = GetFailoverBrush(statusDb, equipmentID, ICON_TYPE_NX400);
                    break;

                case ICON_TYPE_HD600:
                    // HD600
                    retType = GetResources("ICON_TYPE_HD600") as Brush;
                    break;

                // Three model strings, NV200, NX200 and NX300, share one resource through stacked
                // case labels, so all three always look the same in this view.
                case ICON_TYPE_NV200:
                case ICON_TYPE_NX200:
                case ICON_TYPE_NX300:
                    // NV200
                    retType = GetResources("ICON_TYPE_NV200") as Brush;
                    break;

                // The key is still requested even though the existing note says this model has no
                // icon. If the resources lack "ICON_TYPE_NX100", GetResources returns null and so
                // does this method.
                case ICON_TYPE_NX100:
                    // NX100(アイコンなし)
                    retType = GetResources("ICON_TYPE_NX100") as Brush;
                    break;

                case ICON_TYPE_GXD400:
                    // GXD400
                    retType = GetResources("ICON_TYPE_GXD400") as Brush;
                    break;

                // The resource key repeats the constant's name, while the matched model string is
                // "FishEyeCamera".
                case ICON_TYPE_FISHEYE_CAMERA:
                    // Fish Eye Camera
                    retType = GetResources("ICON_TYPE_FISHEYE_CAMERA") as Brush;
                    break;

                case ICON_TYPE_CAMERA_4K2K:
                    // 4K2K camera
                    retType = GetResources("ICON_TYPE_CAMERA_4K2K") as Brush;
                    break;

                case ICON_TYPE_GXE100:
                    // GXE100
                    retType = GetResources("ICON_TYPE_GXE100") as Brush;
                    break;

                // The matched model string differs from the constant's name, but the resource key
                // follows the constant's name, "ICON_TYPE_TALVATO_DVR".
                case ICON_TYPE_TALVATO_DVR:
                    // 三洋電機DVR
                    retType = GetResources("ICON_TYPE_TALVATO_DVR") as Brush;
                    break;

                case ICON_TYPE_ASR500:
                    // ASR500
                    retType = GetResources("ICON_TYPE_ASR500") as Brush;
                    break;

                case ICON_TYPE_ASF900:
                    // ASF900
                    retType = GetResources("ICON_TYPE_ASF900") as Brush;
                    break;
                // Matches the exact string "VI". A lower-case value would fall past every label
                // and return null.
                case ICON_TYPE_VI_SERVER:
                    // 仮想VI
                    retType = GetResources("ICON_TYPE_VI_SERVER") as Brush;
                    break;

                // The multi-sensor model string alone does not pick the image. dispCalogName is
                // tested in this order: IsMultiPtzCameraLongName, then IsOldMultiSensorCamera,
                // then IsMultiSensorCamera2Eyes. The first true test wins, and
                // "ICON_TYPE_AI_MULTISENSOR_CAMERA" is the fallback when none match. Because of
                // the order, a name passing both the first and a later test always gets
                // "PAN_TILT_TYPE_DOME_CAMERA_07", which GetCameraIcon also uses for pan-tilt code
                // 13.
                case ICON_TYPE_MULTISENSOR_CAMERA:
                    // Multi-Ptz Camera
                    if (FW.Common.MultiSensorCameraCommon.IsMultiPtzCameraLongName(dispCalogName))
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_07") as Brush;

                    // Multi-sensor Camera(old)
                    else if (FW.Common.MultiSensorCameraCommon.IsOldMultiSensorCamera(dispCalogName))
                        retType = GetResources("ICON_TYPE_MULTISENSOR_CAMERA") as Brush; //WXGA/FullHD Multi sensor camera
                    // Multi-sensor Camera(IP Dome Camera(2 Eyes))
                    else if (FW.Common.MultiSensorCameraCommon.IsMultiSensorCamera2Eyes(dispCalogName))
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_17") as Brush;
                    else
                        retType = GetResources("ICON_TYPE_AI_MULTISENSOR_CAMERA") as Brush; //WXGA/FullHD Multi sensor camera    
                    // Every branch of the if chain assigns retType. This case gives null only if
                    // the chosen resource is missing or is not a Brush.
                    break;

                // Radar equipment reuses the pan-tilt key "PAN_TILT_TYPE_RADAR", the same image
                // GetCameraIcon returns for code 45 with AI Privacy Guard off, so changing that
                // resource changes both places.
                case ICON_TYPE_RADAR:
                    // Radar Camera
                    retType = GetResources("PAN_TILT_TYPE_RADAR") as Brush;
                    break;

                // Only the exact model string "GXD300" reaches this resource; no other label maps
                // to it.
                case ICON_TYPE_GXD300:
                    // GXD301 モニターデコーダー
                    retType = GetResources("ICON_TYPE_GXD300") as Brush;
                    break;

                // NU101 and NU301 each have their own key, so changing one image does not affect
                // the other.
                case ICON_TYPE_NU101:
                    // NU101 ユニバーサルレジストレーション端末（ネットワークチェッカーNU101)
                    retType = GetResources("ICON_TYPE_NU101") as Brush;
                    break;


                // Blank lines between cases have no effect; each label still ends with its own
                // break.
                case ICON_TYPE_NU201:
                    // NU201 ソリューションカメラ（ネットワークチェッカーNU201)
                    retType = GetResources("ICON_TYPE_NU201") as Brush;
                    break;


                // Matches "NU300" only, which is distinct from the "NU301" label below despite the
                // near-identical value.
                case ICON_TYPE_NU300:
                    // NU300 ソリューションユニット（ネットワークチェッカーNU300)
                    retType = GetResources("ICON_TYPE_NU300") as Brush;
                    break;

                // NU301 comes after NU300 here, in a different order from the constant
                // declarations. Order does not affect matching in a string switch, since C#
                // requires every label to be distinct.
                case ICON_TYPE_NU301:
                    // NU301 ユニバーサルレジストレーション端末（ネットワークチェッカーNU301)
                    retType = GetResources("ICON_TYPE_NU301") as Brush;
                    break;

                // NX210, like NX310, NX410 and NX510 below, goes through GetFailoverBrush with its
                // own constant. The constant only changes the image in the paired-unit and
                // no-failover branches; the standby, active and not-obtained states use NX400
                // images for all five models.
                case ICON_TYPE_NX210:
                    // NX210
                    retType = GetFailoverBrush(statusDb, equipmentID, ICON_TYPE_NX210);
                    break;

                case ICON_TYPE_NX310:
                    // NX310
                    retType = GetFailoverBrush(statusDb, equipmentID, ICON_TYPE_NX310);
                    break;

                case ICON_TYPE_NX410:
                    // NX410
                    retType = GetFailoverBrush(statusDb, equipmentID, ICON_TYPE_NX410);
                    break;

                case ICON_TYPE_NX510:
                    // NX510
                    retType = GetFailoverBrush(statusDb, equipmentID, ICON_TYPE_NX510);
                    break;
            }

            // Callers must handle null. Null means an unlisted model, a missing resource, a
            // non-Brush resource, or a failover status that GetFailoverBrush does not handle.
            return retType;
        }

        /// <summary>
        /// Selected-state counterpart of GetEquipmentIcon(int, ...). It reads the same model string
        /// from EquipmentManager and uses the same case groups, adds "_SELECTED" to each fixed key,
        /// and routes the NX models to GetFailoverSelectBrush. A model added to only one of the two
        /// methods would get an image in one state and null in the other.
        /// </summary>
        public static Brush GetEquipmentSelectedIcon(int equipmentID, Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus statusDb, string dispCalogName)
        {
            // Same null default as the unselected method; unmatched model strings give null here
            // as well.
            Brush retType = null;

            // アイコン取得
            switch (FW.Equipments.EquipmentManager.Instance.GetInfo(equipmentID, ICON_TYPE, null))
            {
                // HD350 again shares the HD300 image, here through the selected resource key.
                case ICON_TYPE_HD300:
                case ICON_TYPE_HD350:
                    // HD300
                    retType = GetResources("ICON_TYPE_HD300_SELECTED") as Brush;
                    break;

                // ND300A falls through to the ND300 selected image, as in the unselected method.
                case ICON_TYPE_ND300:
                case ICON_TYPE_ND300A:
                    // ND300
                    retType = GetResources("ICON_TYPE_ND300_SELECTED") as Brush;
                    break;

                case ICON_TYPE_ND200:
                    // ND200
                    retType = GetResources("ICON_TYPE_ND200_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NT304:
                    // NT304
                    retType = GetResources("ICON_TYPE_NT304_SELECTED") as Brush;
                    break;

                case ICON_TYPE_ND400:
                    // ND400
                    retType = GetResources("ICON_TYPE_ND400_SELECTED") as Brush;
                    break;

                // Delegates to GetFailoverSelectBrush, whose decision tree matches
                // GetFailoverBrush but returns the _SELECTED form of each key, for example
                // "ICON_TYPE_NX400_STB_SELECTED" for a standby unit.
                case ICON_TYPE_NX400:
                    // NX400
                    retType = GetFailoverSelectBrush(statusDb, equipmentID, ICON_TYPE_NX400);
                    break;

                case ICON_TYPE_HD600:
                    // HD600
                    retType = GetResources("ICON_TYPE_HD600_SELECTED") as Brush;
                    break;

                // The same three model strings as in the unselected method share the NV200
                // selected image.
                case ICON_TYPE_NV200:
                case ICON_TYPE_NX200:
                case ICON_TYPE_NX300:
                    // NV200
                    retType = GetResources("ICON_TYPE_NV200_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NX100:
                    // NX100(アイコンなし)
                    retType = GetResources("ICON_TYPE_NX100_SELECTED") as Brush;
                    break;

                // Requests the selected GXD400 resource whatever the existing note says; an absent
                // key yields null.
                case ICON_TYPE_GXD400:
                    // GXD400(アイコンなし)
                    retType = GetResources("ICON_TYPE_GXD400_SELECTED") as Brush;
                    break;

                case ICON_TYPE_FISHEYE_CAMERA:
                    // Fish Eye Camera
                    retType = GetResources("ICON_TYPE_FISHEYE_CAMERA_SELECTED") as Brush;
                    break;

                case ICON_TYPE_CAMERA_4K2K:
                    // 4K2K camera
                    retType = GetResources("ICON_TYPE_CAMERA_4K2K_SELECTED") as Brush;
                    break;

                case ICON_TYPE_GXE100:
                    // GXE100(アイコンなし)
                    retType = GetResources("ICON_TYPE_GXE100_SELECTED") as Brush;
                    break;

                // The resource key follows the constant's name with "_SELECTED" appended, not the
                // model string.
                case ICON_TYPE_TALVATO_DVR:
                    // 三洋電機DVR
                    retType = GetResources("ICON_TYPE_TALVATO_DVR_SELECTED") as Brush;
                    break;

                case ICON_TYPE_ASR500:
                    // ASR500
                    retType = GetResources("ICON_TYPE_ASR500_SELECTED") as Brush;
                    break;

                case ICON_TYPE_ASF900:
                    // ASF900
                    retType = GetResources("ICON_TYPE_ASF900_SELECTED") as Brush;
                    break;

                case ICON_TYPE_VI_SERVER:
                    // 仮想VI
                    retType = GetResources("ICON_TYPE_VI_SERVER_SELECTED") as Brush;
                    break;

                // Same ordered dispCalogName tests as the unselected method, each ending in a
                // "_SELECTED" key. For example, a name for which only IsMultiSensorCamera2Eyes is
                // true gives "PAN_TILT_TYPE_DOME_CAMERA_17_SELECTED".
                case ICON_TYPE_MULTISENSOR_CAMERA:
                    // Multi-Ptz Camera
                    if (FW.Common.MultiSensorCameraCommon.IsMultiPtzCameraLongName(dispCalogName))
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_07_SELECTED") as Brush;

                    // Multi-sensor Camera(old)
                    else if (FW.Common.MultiSensorCameraCommon.IsOldMultiSensorCamera(dispCalogName))
                        retType = GetResources("ICON_TYPE_MULTISENSOR_CAMERA_SELECTED") as Brush; //WXGA/FullHD Multi sensor camera

                    // Multi-sensor Camera(IP Dome Camera(2 Eyes))
                    else if (FW.Common.MultiSensorCameraCommon.IsMultiSensorCamera2Eyes(dispCalogName))
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_17_SELECTED") as Brush;
                    else
                        retType = GetResources("ICON_TYPE_AI_MULTISENSOR_CAMERA_SELECTED") as Brush; //WXGA/FullHD Multi sensor camera     
                    // All four branches assign retType before this break.
                    break;

                // Shares "PAN_TILT_TYPE_RADAR_SELECTED" with GetCameraSelectedIcon for code 45
                // when AI Privacy Guard is off.
                case ICON_TYPE_RADAR:
                    // Radar Camera
                    retType = GetResources("PAN_TILT_TYPE_RADAR_SELECTED") as Brush;
                    break;

                case ICON_TYPE_GXD300:
                    // GXD301 モニターデコーダー
                    retType = GetResources("ICON_TYPE_GXD300_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NU101:
                    // NU101 ユニバーサルレジストレーション端末（ネットワークチェッカーNU101)
                    retType = GetResources("ICON_TYPE_NU101_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NU201:
                    // NU201 ソリューションカメラ（ネットワークチェッカーNU201)
                    retType = GetResources("ICON_TYPE_NU201_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NU300:
                    // NU300 ソリューションユニット（ネットワークチェッカーNU300)
                    retType = GetResources("ICON_TYPE_NU300_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NU301:
                    // NU301 ユニバーサルレジストレーション端末（ネットワークチェッカーNU301)
                    retType = GetResources("ICON_TYPE_NU301_SELECTED") as Brush;
                    break;

                // Passing ICON_TYPE_NX210 makes the paired-unit and no-failover branches pick the
                // NX210 selected image; the other failover branches use the NX400 selected images.
                case ICON_TYPE_NX210:
                    // NX210
                    retType = GetFailoverSelectBrush(statusDb, equipmentID, ICON_TYPE_NX210);
                    break;

                case ICON_TYPE_NX310:
                    // NX310
                    retType = GetFailoverSelectBrush(statusDb, equipmentID, ICON_TYPE_NX310);
                    break;

                case ICON_TYPE_NX410:
                    // NX410
                    retType = GetFailoverSelectBrush(statusDb, equipmentID, ICON_TYPE_NX410);
                    break;

                // The last NX case; any NX model string not listed here, such as "NX400STB", has
                // no label and returns null.
                case ICON_TYPE_NX510:
                    // NX510
                    retType = GetFailoverSelectBrush(statusDb, equipmentID, ICON_TYPE_NX510);
                    break;
            }

            // Null follows the same rules as in the unselected method.
            return retType;
        }

        /// <summary>
        /// Same mapping as GetEquipmentIcon(int, ...), but the model string arrives as modelName
        /// instead of coming from EquipmentManager, so non-failover models need no equipment
        /// lookup. equipmentID is still needed because the NX cases pass it to GetFailoverBrush,
        /// where a value above zero triggers a FailOverManager query. The parameter order differs
        /// from the int overload: modelName, statusDb, equipmentID, dispCalogName.
        /// </summary>
        public static Brush GetEquipmentIcon(string modelName, Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus statusDb, int equipmentID, string dispCalogName)
        {
            // Null default for an unknown or null modelName.
            Brush retType = null;

            // アイコン取得
            switch (modelName)
            {
                // A null modelName matches none of these labels; a string switch on null takes no
                // case and does not throw, so the method returns null.
                case ICON_TYPE_HD300:
                case ICON_TYPE_HD350:
                    // HD300
                    retType = GetResources("ICON_TYPE_HD300") as Brush;
                    break;

                // The stacked labels match those in the int overload so both entry points show the
                // same image for a model.
                case ICON_TYPE_ND300:
                case ICON_TYPE_ND300A:
                    // ND300
                    retType = GetResources("ICON_TYPE_ND300") as Brush;
                    break;

                case ICON_TYPE_ND200:
                    // ND200
                    retType = GetResources("ICON_TYPE_ND200") as Brush;
                    break;

                case ICON_TYPE_NT304:
                    // NT304
                    retType = GetResources("ICON_TYPE_NT304") as Brush;
                    break;

                case ICON_TYPE_ND400:
                    // ND400
                    retType = GetResources("ICON_TYPE_ND400") as Brush;
                    break;

                // equipmentID here is the caller's argument, not an ID used to look up the model.
                // A zero or negative value sends GetFailoverBrush down its branches that need no
                // lookup, decided by statusDb alone.
                case ICON_TYPE_NX400:
                    // NX400
                    retType = GetFailoverBrush(statusDb, equipmentID, ICON_TYPE_NX400);
                    break;

                case ICON_TYPE_HD600:
                    // HD600
                    retType = GetResources("ICON_TYPE_HD600") as Brush;
                    break;

                // Three model strings share the NV200 image, as in the int overload.
                case ICON_TYPE_NV200:
                case ICON_TYPE_NX200:
                case ICON_TYPE_NX300:
                    // NV200
                    retType = GetResources("ICON_TYPE_NV200") as Brush;
                    break;

                case ICON_TYPE_NX100:
                    // NX100(アイコンなし)
                    retType = GetResources("ICON_TYPE_NX100") as Brush;
                    break;

                case ICON_TYPE_GXD400:
                    // GXD400
                    retType = GetResources("ICON_TYPE_GXD400") as Brush;
                    break;

                case ICON_TYPE_FISHEYE_CAMERA:
                    // Fish Eye Camera
                    retType = GetResources("ICON_TYPE_FISHEYE_CAMERA") as Brush;
                    break;

                case ICON_TYPE_CAMERA_4K2K:
                    // 4K2K camera
                    retType = GetResources("ICON_TYPE_CAMERA_4K2K") as Brush;
                    break;

                case ICON_TYPE_GXE100:
                    // GXE100
                    retType = GetResources("ICON_TYPE_GXE100") as Brush;
                    break;

                case ICON_TYPE_TALVATO_DVR:
                    // 三洋電機DVR
                    retType = GetResources("ICON_TYPE_TALVATO_DVR") as Brush;
                    break;

                case ICON_TYPE_ASR500:
                    // ASR500
                    retType = GetResources("ICON_TYPE_ASR500") as Brush;
                    break;

                case ICON_TYPE_ASF900:
                    // ASF900
                    retType = GetResources("ICON_TYPE_ASF900") as Brush;
                    break;

                case ICON_TYPE_VI_SERVER:
                    // 仮想VI
                    retType = GetResources("ICON_TYPE_VI_SERVER") as Brush;
                    break;

                // Once this case is reached, the choice depends only on dispCalogName, so two
                // cameras with the same model string can get different icons.
                case ICON_TYPE_MULTISENSOR_CAMERA:
                    // Multi-Ptz Camera
                    if (FW.Common.MultiSensorCameraCommon.IsMultiPtzCameraLongName(dispCalogName))
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_07") as Brush;

                    // Multi-sensor Camera(old)
                    else if (FW.Common.MultiSensorCameraCommon.IsOldMultiSensorCamera(dispCalogName))
                        retType = GetResources("ICON_TYPE_MULTISENSOR_CAMERA") as Brush; //WXGA/FullHD Multi sensor camera

                    // Multi-sensor Camera(IP Dome Camera(2 Eyes))
                    else if (FW.Common.MultiSensorCameraCommon.IsMultiSensorCamera2Eyes(dispCalogName))
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_17") as Brush;    
                    else
                        retType = GetResources("ICON_TYPE_AI_MULTISENSOR_CAMERA") as Brush; //WXGA/FullHD Multi sensor camera

                    // All four branches assign retType before this break.
                    break;

                case ICON_TYPE_RADAR:
                    // Radar Camera
                    retType = GetResources("PAN_TILT_TYPE_RADAR") as Brush;
                    break;

                case ICON_TYPE_GXD300:
                    // GXD301 モニターデコーダー
                    retType = GetResources("ICON_TYPE_GXD300") as Brush;
                    break;

                case ICON_TYPE_NU101:
                    // NU101 ユニバーサルレジストレーション端末（ネットワークチェッカーNU101)
                    retType = GetResources("ICON_TYPE_NU101") as Brush;
                    break;

                case ICON_TYPE_NU201:
                    // NU201 ソリューションカメラ（ネットワークチェッカーNU201)
                    retType = GetResources("ICON_TYPE_NU201") as Brush;
                    break;


                case ICON_TYPE_NU300:
                    // NU300 ソリューションユニット（ネットワークチェッカーNU300)
                    retType = GetResources("ICON_TYPE_NU300") as Brush;
                    break;

                case ICON_TYPE_NU301:
                    // NU301 ユニバーサルレジストレーション端末（ネットワークチェッカーNU301)
                    retType = GetResources("ICON_TYPE_NU301") as Brush;
                    break;

                // As in the int overload, NX210 through NX510 share one failover path and differ
                // only in their plain image.
                case ICON_TYPE_NX210:
                    // NX210
                    retType = GetFailoverBrush(statusDb, equipmentID, ICON_TYPE_NX210);
                    break;

                case ICON_TYPE_NX310:
                    // NX310
                    retType = GetFailoverBrush(statusDb, equipmentID, ICON_TYPE_NX310);
                    break;

                case ICON_TYPE_NX410:
                    // NX410
                    retType = GetFailoverBrush(statusDb, equipmentID, ICON_TYPE_NX410);
                    break;

                case ICON_TYPE_NX510:
                    // NX510
                    retType = GetFailoverBrush(statusDb, equipmentID, ICON_TYPE_NX510);
                    break;
            }

            // Returns whatever the matched case assigned, or null.
            return retType;
        }

        /// <summary>
        /// Selected-state counterpart of GetEquipmentIcon(string, ...), with the same parameter
        /// order and case list. Fixed keys gain "_SELECTED" and the NX cases call
        /// GetFailoverSelectBrush. A change to any case here normally needs the same change in the
        /// other three equipment methods, because their case lists are kept in step by hand.
        /// </summary>
        public static Brush GetEquipmentSelectedIcon(string modelName, Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus statusDb, int equipmentID, string dispCalogName)
        {
            // Null default for an unknown or null modelName.
            Brush retType = null;

            // アイコン取得
            switch (modelName)
            {
                case ICON_TYPE_HD300:
                case ICON_TYPE_HD350:
                    // HD300
                    retType = GetResources("ICON_TYPE_HD300_SELECTED") as Brush;
                    break;

                case ICON_TYPE_ND300:
                case ICON_TYPE_ND300A:
                    // ND300
                    retType = GetResources("ICON_TYPE_ND300_SELECTED") as Brush;
                    break;

                case ICON_TYPE_ND200:
                    // ND200
                    retType = GetResources("ICON_TYPE_ND200_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NT304:
                    // NT304
                    retType = GetResources("ICON_TYPE_NT304_SELECTED") as Brush;
                    break;

                case ICON_TYPE_ND400:
                    // ND400
                    retType = GetResources("ICON_TYPE_ND400_SELECTED") as Brush;
                    break;

                // equipmentID comes from the caller. A value above zero makes
                // GetFailoverSelectBrush query FailOverManager; otherwise statusDb alone decides.
                case ICON_TYPE_NX400:
                    // NX400
                    retType = GetFailoverSelectBrush(statusDb, equipmentID, ICON_TYPE_NX400);
                    break;

                case ICON_TYPE_HD600:
                    // HD600
                    retType = GetResources("ICON_TYPE_HD600_SELECTED") as Brush;
                    break;

                // Three model strings share the NV200 selected image.
                case ICON_TYPE_NV200:
                case ICON_TYPE_NX200:
                case ICON_TYPE_NX300:
                    // NV200
                    retType = GetResources("ICON_TYPE_NV200_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NX100:
                    // NX100(アイコンなし)
                    retType = GetResources("ICON_TYPE_NX100_SELECTED") as Brush;
                    break;

                case ICON_TYPE_GXD400:
                    // GXD400(アイコンなし)
                    retType = GetResources("ICON_TYPE_GXD400_SELECTED") as Brush;
                    break;

                case ICON_TYPE_FISHEYE_CAMERA:
                    // Fish Eye Camera
                    retType = GetResources("ICON_TYPE_FISHEYE_CAMERA_SELECTED") as Brush;
                    break;

                case ICON_TYPE_CAMERA_4K2K:
                    // 4K2K camera
                    retType = GetResources("ICON_TYPE_CAMERA_4K2K_SELECTED") as Brush;
                    break;

                case ICON_TYPE_GXE100:
                    // GXE100(アイコンなし)
                    retType = GetResources("ICON_TYPE_GXE100_SELECTED") as Brush;
                    break;

                case ICON_TYPE_TALVATO_DVR:
                    // 三洋電機DVR
                    retType = GetResources("ICON_TYPE_TALVATO_DVR_SELECTED") as Brush;
                    break;

                case ICON_TYPE_ASR500:
                    // ASR500
                    retType = GetResources("ICON_TYPE_ASR500_SELECTED") as Brush;
                    break;

                case ICON_TYPE_ASF900:
                    // ASF900
                    retType = GetResources("ICON_TYPE_ASF900_SELECTED") as Brush;
                    break;

                case ICON_TYPE_VI_SERVER:
                    // 仮想VI
                    retType = GetResources("ICON_TYPE_VI_SERVER_SELECTED") as Brush;
                    break;

                // Uses the same ordered tests on dispCalogName, so the selected and unselected
                // icons always come from the same branch for a given name.
                case ICON_TYPE_MULTISENSOR_CAMERA:
                    // Multi-Ptz Camera
                    if (FW.Common.MultiSensorCameraCommon.IsMultiPtzCameraLongName(dispCalogName))
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_07_SELECTED") as Brush;

                    // Multi-sensor Camera(old)
                    else if (FW.Common.MultiSensorCameraCommon.IsOldMultiSensorCamera(dispCalogName))
                        retType = GetResources("ICON_TYPE_MULTISENSOR_CAMERA_SELECTED") as Brush; //WXGA/FullHD Multi sensor camera

                    // Multi-sensor Camera(IP Dome Camera(2 Eyes))
                    else if (FW.Common.MultiSensorCameraCommon.IsMultiSensorCamera2Eyes(dispCalogName))
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_17_SELECTED") as Brush;
                    else
                        retType = GetResources("ICON_TYPE_AI_MULTISENSOR_CAMERA_SELECTED") as Brush; //WXGA/FullHD Multi sensor camera  
                    break;

                // Reuses the pan-tilt radar selected key, as in the int overload.
                case ICON_TYPE_RADAR:
                    // Radar Camera
                    retType = GetResources("PAN_TILT_TYPE_RADAR_SELECTED") as Brush;
                    break;

                case ICON_TYPE_GXD300:
                    // GXD301 モニターデコーダー
                    retType = GetResources("ICON_TYPE_GXD300_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NU101:
                    // NU101 ユニバーサルレジストレーション端末（ネットワークチェッカーNU101)
                    retType = GetResources("ICON_TYPE_NU101_SELECTED") as Brush;
                    break;


                case ICON_TYPE_NU201:
                    // NU201 ソリューションカメラ（ネットワークチェッカーNU201)
                    retType = GetResources("ICON_TYPE_NU201_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NU300:
                    // NU300 ソリューションユニット（ネットワークチェッカーNU300)
                    retType = GetResources("ICON_TYPE_NU300_SELECTED") as Brush;
                    break;

                case ICON_TYPE_NU301:
                    // NU301 ユニバーサルレジストレーション端末（ネットワークチェッカーNU301)
                    retType = GetResources("ICON_TYPE_NU301_SELECTED") as Brush;
                    break;

                // Passing ICON_TYPE_NX210 only changes the image in the paired-unit and
                // no-failover branches of GetFailoverSelectBrush.
                case ICON_TYPE_NX210:
                    // NX210
                    retType = GetFailoverSelectBrush(statusDb, equipmentID, ICON_TYPE_NX210);
                    break;

                case ICON_TYPE_NX310:
                    // NX310
                    retType = GetFailoverSelectBrush(statusDb, equipmentID, ICON_TYPE_NX310);
                    break;

                case ICON_TYPE_NX410:
                    // NX410
                    retType = GetFailoverSelectBrush(statusDb, equipmentID, ICON_TYPE_NX410);
                    break;

                case ICON_TYPE_NX510:
                    // NX510
                    retType = GetFailoverSelectBrush(statusDb, equipmentID, ICON_TYPE_NX510);
                    break;
            }

            // Returns the assigned brush or null.
            return retType;
        }

        /// <summary>
        /// フォルダーのアイコンを取得する。(new)
        /// </summary>
        public static Brush GetFolderIcon(int type)
        {
            // Null for any type value that is not one of the four FolderType members listed below.
            Brush retType = null;

            // type is compared with FolderType members cast to int, so callers pass the enum's
            // underlying value. Any other integer falls past every label.
            switch (type)
            {
                // Folder and FolderSelected map to the closed-folder keys, and FolderOpen and
                // FolderOpenSelected to the open ones; each pair differs only by the "_SELECTED"
                // suffix.
                case (int)FolderType.Folder:
                    retType = GetResources("ICON_TYPE_FOLDER") as Brush;
                    break;
                case (int)FolderType.FolderSelected:
                    retType = GetResources("ICON_TYPE_FOLDER_SELECTED") as Brush;
                    break;
                case (int)FolderType.FolderOpen:
                    retType = GetResources("ICON_TYPE_FOLDER_OPEN") as Brush;
                    break;
                case (int)FolderType.FolderOpenSelected:
                    retType = GetResources("ICON_TYPE_FOLDER_OPEN_SELECTED") as Brush;
                    break;
            }

            // Null when type matched none of the four members or the resource is not a Brush.
            return retType;
        }

        /// <summary>
        /// CAMERAアイコンを取得する。(AI Privacy Guard対応version)
        /// </summary>
        /// <param name="ptType">パンチルトタイプ</param>
        /// <param name="aiPrivacyGuard">AI Privacy Guardの有効設定（1：無効、2：有効）</param>
        public static Brush GetCameraIcon(int ptType, int aiPrivacyGuard = 1)
        {
            // Null is the result both for unlisted codes and for the explicit list of codes near
            // the end of the switch.
            Brush retType = null;

            // ptType is one of the PAN_TILT_TYPE codes. The codes are not contiguous (1, 2, 4, 5,
            // 6, 8 and so on up to 201), so the switch lists each code separately.
            switch (ptType)
            {
                case PAN_TILT_TYPE_DOME_CAMERA_01:      // DOME CAMERA２
                    // Only the value 2 selects the "_AIPG" key. The default 1 and any other value,
                    // such as 0 or 3, fall to the plain key. For code 1 with aiPrivacyGuard 2 the
                    // key is "PAN_TILT_TYPE_DOME_CAMERA_01_AIPG".
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_01_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_01") as Brush;
                    break;

                // Code 9 maps to the "_02" keys; the resource number follows the constant's
                // suffix, not the code value.
                case PAN_TILT_TYPE_DOME_CAMERA_02:      // DOME CAMERA(WV-CW596SX)INDOOR
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_02_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_02") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_03:      // DOME CAMERA OUTDOOR
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_03_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_03") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_04:      // DOME CAMERA INDOOR FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_04_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_04") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_05:      // DOME CAMERA CEILING MOUNT
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_05_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_05") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_06:      // DOME CAMERA CEILING RECESSED MOUNT
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_06_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_06") as Brush;
                    break;

                // Code 13 shares its plain key "PAN_TILT_TYPE_DOME_CAMERA_07" with the multi-PTZ
                // branch of the equipment icon methods, so both show one image.
                case PAN_TILT_TYPE_DOME_CAMERA_07:      // DOME CAMERA OUTDOOR FIX WW8
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_07_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_07") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_08:      // DOME CAMERA OUTDOOR FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_08_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_08") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_09:      // DOME CAMERA INDOOR VANDAR FIX(W/O NR)
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_09_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_09") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_10:      // DOME CAMERA INDOOR VANDAL FIX (W/NR)
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_10_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_10") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_11:      // DOME CAMERA NIGHT PRO FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_11_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_11") as Brush;
                    break;

                // Codes 30 and 31 use keys ending in FIX and PTZ instead of a plain number, so
                // their guarded keys are "PAN_TILT_TYPE_DOME_CAMERA_12_FIX_AIPG" and
                // "PAN_TILT_TYPE_DOME_CAMERA_12_PTZ_AIPG".
                case PAN_TILT_TYPE_DOME_CAMERA_12_FIX:  // DOME CAMERA INDOOR 4K FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_12_FIX_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_12_FIX") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_12_PTZ:  // DOME CAMERA INDOOR 4K PTZ
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_12_PTZ_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_12_PTZ") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_13:      // DOME CAMERA INDOOR 4K PTZ FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_13_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_13") as Brush;
                    break;

                case PAN_TILT_TYPE_AEROPTZ_CAMERA:      // Aero PTZ Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_AEROPTZ_CAMERA_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_AEROPTZ_CAMERA") as Brush;
                    break;

                case PAN_TILT_TYPE_COMPACT_CAMERA:      // Compact Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_COMPACT_CAMERA_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_COMPACT_CAMERA") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_14:      // DOME CAMERA ONVIF
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_14_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_14") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_15:      // DOME CAMERA Fisheye
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_15_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_15") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_16:      // DOME CAMERA Fisheye PTZ
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_16_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_16") as Brush;
                    break;

                // Code 37's plain key is also what the equipment icon methods return for a two-eye
                // multi-sensor name.
                case PAN_TILT_TYPE_DOME_CAMERA_17:      // (Current)Multi-sensor Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_17_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_17") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_18:      // Multi-PTZ Camera(New Camera)
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_18_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_18") as Brush;
                    break;

                case PAN_TILT_TYPE_BOX_CAMERA_01:       // BOX CAMERA
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_01_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_01") as Brush;
                    break;

                case PAN_TILT_TYPE_BOX_CAMERA_02:       // BOX CAMERA FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_02_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_02") as Brush;
                    break;

                case PAN_TILT_TYPE_BOX_CAMERA_03:       // BOX CAMERA MPEG4
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_03_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_03") as Brush;
                    break;

                case PAN_TILT_TYPE_BOX_CAMERA_04:       // Network Box Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_04_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_04") as Brush;
                    break;

                case PAN_TILT_TYPE_FISHEYE_CAMERA_01:   // Network Fish Eye Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_01_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_01") as Brush;
                    break;

                // Codes 200 and 201 lie well above the rest but are matched like any other case,
                // since an int switch does not need contiguous values.
                case PAN_TILT_TYPE_FISHEYE_CAMERA_02:   // Network Fish Eye Camera 4K
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_02_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_02") as Brush;
                    break;

                case PAN_TILT_TYPE_FISHEYE_CAMERA_03:   // Network Fish Eye Camera VGA HEMI spherical (Under Rule Generic)
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_03_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_03") as Brush;
                    break;

                case PAN_TILT_TYPE_CORNER_CAMERA:       // Corner Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_CORNER_CAMERA_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_CORNER_CAMERA") as Brush;
                    break;

                // スピーカ付きネットワークカメラ(KS100IP)
                case PAN_TILT_TYPE_SPEAKER_CAMERA:
                    // The speaker camera's keys do not repeat its constant's name: they are
                    // "PAN_TILT_TYPE_SPEAKER" and "PAN_TILT_TYPE_SPEAKER_AIPG", so a resource
                    // named after the constant would not be found.
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_SPEAKER_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_SPEAKER") as Brush;
                    break;

                case PAN_TILT_TYPE_RADAR:               // Radar
                    // Code 45 gives the same plain image that the equipment methods use for radar
                    // equipment.
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_RADAR_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_RADAR") as Brush;
                    break;

                // AフォルダとBフォルダのアイコン用
                case 3:
                // These literal codes, with 3 on the label above, break with retType still null,
                // the same result as any unlisted code. 23 here equals PAN_TILT_TYPE_NETWORK_MIC,
                // so a case using that constant cannot be added while 23 stays in this list,
                // because C# rejects duplicate case labels.
                case 7:
                case 14:
                case 15:
                case 16:
                case 21:
                case 22:
                case 23:
                case 26:
                case 29:
                case 35:
                case 36:
                case 38:
                case 39:
                case 42:
                case 44:
                    break;
            }

            // Null for the listed codes, unlisted codes and missing resources alike.
            return retType;
        }

        /// <summary>
        /// CAMERAアイコンを取得する。(AI Privacy Guard対応version)
        /// </summary>
        public static Brush GetCameraSelectedIcon(int ptType, int aiPrivacyGuard = 1)
        {
            // Null default, with the same null cases as GetCameraIcon.
            Brush retType = null;

            // Same code list as GetCameraIcon. Each key gains "_SELECTED" before the optional
            // "_AIPG"; for example, code 24 with aiPrivacyGuard 2 gives
            // "PAN_TILT_TYPE_DOME_CAMERA_11_SELECTED_AIPG".
            switch (ptType)
            {
                case PAN_TILT_TYPE_DOME_CAMERA_01:      // DOME CAMERA２
                    // As in GetCameraIcon, only 2 selects the guarded image; the default 1 and
                    // every other value give the plain selected key.
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_01_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_01_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_02:      // DOME CAMERA(WV-CW596SX)INDOOR
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_02_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_02_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_03:      // DOME CAMERA OUTDOOR
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_03_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_03_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_04:      // DOME CAMERA INDOOR FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_04_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_04_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_05:      // DOME CAMERA CEILING MOUNT
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_05_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_05_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_06:      // DOME CAMERA CEILING RECESSED MOUNT
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_06_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_06_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_07:      // DOME CAMERA OUTDOOR FIX WW8
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_07_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_07_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_08:      // DOME CAMERA OUTDOOR FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_08_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_08_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_09:      // DOME CAMERA INDOOR VANDAR FIX(W/O NR)
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_09_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_09_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_10:      // DOME CAMERA INDOOR VANDAL FIX (W/NR)
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_10_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_10_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_11:      // DOME CAMERA NIGHT PRO FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_11_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_11_SELECTED") as Brush;
                    break;

                // Selected keys for codes 30 and 31 keep the FIX or PTZ part before "_SELECTED".
                case PAN_TILT_TYPE_DOME_CAMERA_12_FIX:  // DOME CAMERA INDOOR 4K FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_12_FIX_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_12_FIX_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_12_PTZ:  // DOME CAMERA INDOOR 4K PTZ
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_12_PTZ_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_12_PTZ_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_13:      // DOME CAMERA INDOOR 4K PTZ FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_13_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_13_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_AEROPTZ_CAMERA:      // Aero PTZ Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_AEROPTZ_CAMERA_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_AEROPTZ_CAMERA_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_COMPACT_CAMERA:      // Compact Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_COMPACT_CAMERA_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_COMPACT_CAMERA_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_14:      // DOME CAMERA ONVIF
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_14_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_14_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_15:      // DOME CAMERA Fisheye
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_15_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_15_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_16:      // DOME CAMERA Fisheye PTZ
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_16_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_16_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_17:      // (Current)Multi-sensor Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_17_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_17_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_DOME_CAMERA_18:      // Multi-PTZ Camera(New Camera)
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_18_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_DOME_CAMERA_18_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_BOX_CAMERA_01:       // BOX CAMERA
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_01_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_01_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_BOX_CAMERA_02:       // BOX CAMERA FIX
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_02_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_02_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_BOX_CAMERA_03:       // BOX CAMERA MPEG4
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_03_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_03_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_BOX_CAMERA_04:       // Network Box Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_04_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_BOX_CAMERA_04_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_FISHEYE_CAMERA_01:   // Network Fish Eye Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_01_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_01_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_FISHEYE_CAMERA_02:   // Network Fish Eye Camera 4K
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_02_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_02_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_FISHEYE_CAMERA_03:   // Network Fish Eye Camera VGA HEMI spherical (Under Rule Generic)
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_03_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_FISHEYE_CAMERA_03_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_CORNER_CAMERA:       // Corner Camera
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_CORNER_CAMERA_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_CORNER_CAMERA_SELECTED") as Brush;
                    break;

                // スピーカ付きネットワークカメラ(KS100IP)
                case PAN_TILT_TYPE_SPEAKER_CAMERA:
                    // Uses the shortened speaker key base, giving "PAN_TILT_TYPE_SPEAKER_SELECTED"
                    // and "PAN_TILT_TYPE_SPEAKER_SELECTED_AIPG".
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_SPEAKER_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_SPEAKER_SELECTED") as Brush;
                    break;

                case PAN_TILT_TYPE_RADAR:               // Radar
                    // Code 45's plain selected key is the one the equipment selected-icon methods
                    // return for radar equipment.
                    if (aiPrivacyGuard == 2)    // AI Privacy Guardが有効
                        retType = GetResources("PAN_TILT_TYPE_RADAR_SELECTED_AIPG") as Brush;
                    else                        // AI Privacy Guardが無効
                        retType = GetResources("PAN_TILT_TYPE_RADAR_SELECTED") as Brush;
                    break;

                // AフォルダとBフォルダのアイコン用
                case 3:
                // Same literal list as GetCameraIcon, including 23, so both methods return null
                // for these codes.
                case 7:
                case 14:
                case 15:
                case 16:
                case 21:
                case 22:
                case 23:
                case 26:
                case 29:
                case 35:
                case 36:
                case 38:
                case 39:
                case 42:
                case 44:
                    break;
            }

            // Null follows the same rules as GetCameraIcon.
            return retType;
        }

        /// <summary>
        /// MultiScreenGroupのDB.[ScreenCount]に対応するアイコンを取得する
        ///     （DBの値はMultiScreenGroup.cs/ClayoutGroup/Add()にて対応している）
        /// </summary>
        public static Brush GetGroupIcon(int dbScreenCount)
        {
            // Null for any dbScreenCount not listed below.
            Brush retType = null;

            // dbScreenCount mixes plain counts (1, 4, 5, 6, 7, 9, 10, 13, 16, 25, 36, 49, 64) with
            // three-digit layout codes whose hundreds digit gives the group number. For example,
            // 202 maps to "GROUP_02B" and 302 to "GROUP_03B". Counts such as 2, 3 or 8 have no
            // plain case and give null.
            switch (dbScreenCount)
            {
                // A single-screen count has only this one key and no lettered variant.
                case 1:
                    retType = GetResources("GROUP_01") as Brush;
                    break;

                // Codes 201 and 202 have no plain count 2 beside them, so a stored value of 2 gets
                // no icon.
                case 201:                                       // 自由設計（1画面）
                    retType = GetResources("GROUP_02A") as Brush;
                    break;
                case 202:
                    retType = GetResources("GROUP_02B") as Brush;
                    break;

                // Codes 301 to 303 take the letters A to C in order: 301 gives "GROUP_03A" and 303
                // gives "GROUP_03C".
                case 301:                                       // 自由設計（2画面）
                    retType = GetResources("GROUP_03A") as Brush;
                    break;
                case 302:
                    retType = GetResources("GROUP_03B") as Brush;
                    break;
                case 303:
                    retType = GetResources("GROUP_03C") as Brush;
                    break;

                // The plain count 4 sits beside codes 401 to 406. Codes 401 to 405 take the
                // letters A to E in order, while 406 maps to "GROUP_04M".
                case 4:
                    retType = GetResources("GROUP_04") as Brush;
                    break;
                case 401:                                       // 自由設計（3画面）
                    retType = GetResources("GROUP_04A") as Brush;
                    break;
                case 402:
                    retType = GetResources("GROUP_04B") as Brush;
                    break;
                case 403:
                    retType = GetResources("GROUP_04C") as Brush;
                    break;
                case 404:
                    retType = GetResources("GROUP_04D") as Brush;
                    break;
                case 405:
                    retType = GetResources("GROUP_04E") as Brush;
                    break;
                case 406:                                       // 自由設計（4画面）
                    retType = GetResources("GROUP_04M") as Brush;
                    break;

                case 5:
                    retType = GetResources("GROUP_05") as Brush;
                    break;
                case 6:
                    retType = GetResources("GROUP_06") as Brush;
                    break;
                // 603 is the only code for six screens and maps to letter A, so the last digits
                // are not a letter index here: 603 gives "GROUP_06A", not "GROUP_06C".
                case 603:
                    retType = GetResources("GROUP_06A") as Brush;
                    break;
                case 7:
                    retType = GetResources("GROUP_07") as Brush;
                    break;
                // 701 gives "GROUP_07A" beside the plain count 7.
                case 701:
                    retType = GetResources("GROUP_07A") as Brush;
                    break;

                case 9:
                    retType = GetResources("GROUP_09") as Brush;
                    break;

                case 10:
                    retType = GetResources("GROUP_10") as Brush;
                    break;

                case 13:
                    retType = GetResources("GROUP_13") as Brush;
                    break;

                case 16:
                    retType = GetResources("GROUP_16") as Brush;
                    break;

                case 25:
                    retType = GetResources("GROUP_25") as Brush;
                    break;

                case 36:
                    retType = GetResources("GROUP_36") as Brush;
                    break;

                case 49:
                    retType = GetResources("GROUP_49") as Brush;
                    break;

                // 64 is the largest count handled; any larger value returns null.
                case 64:
                    retType = GetResources("GROUP_64") as Brush;
                    break;
            }

            // Null when the count or code is unlisted or the resource is not a Brush.
            return retType;
        }

        /// <summary>
        /// Takes no parameters and reads a fixed key; it returns null if the resource is missing or
        /// not a Brush.
        /// </summary>
        public static Brush GetMapIcon()
        {
            return GetResources("ICON_TYPE_MAP") as Brush;
        }

        /// <summary>
        /// Selected counterpart of GetMapIcon; the two differ only by the "_SELECTED" suffix.
        /// </summary>
        public static Brush GetMapSelectedIcon()
        {
            return GetResources("ICON_TYPE_MAP_SELECTED") as Brush;
        }

        /// <summary>
        /// Reads the resource again on each call, with no caching, so a replaced resource entry
        /// takes effect on the next call.
        /// </summary>
        public static Brush GetAllDevicesIcon()
        {
            return GetResources("ALL_DEVICES_ICON") as Brush;
        }

        /// <summary>
        /// Same null rule as the other fixed getters.
        /// </summary>
        public static Brush GetAllDevicesSelectedIcon()
        {
            return GetResources("ALL_DEVICES_ICON_SELECTED") as Brush;
        }

        /// <summary>
        /// Fixed key; null when the resource is absent or is not a Brush.
        /// </summary>
        public static Brush GetAllRecoredersIcon()
        {
            return GetResources("ALL_RECORDERS_ICON") as Brush;
        }

        /// <summary>
        /// Selected counterpart of the recorders icon, paired with it by the "_SELECTED" suffix.
        /// </summary>
        public static Brush GetAllRecoredersSelectedIcon()
        {
            return GetResources("ALL_RECORDERS_ICON_SELECTED") as Brush;
        }

        /// <summary>
        /// Fixed key with the same null behaviour as the other getters.
        /// </summary>
        public static Brush GetAllCamerasIcon()
        {
            return GetResources("ALL_CAMERAS_ICON") as Brush;
        }

        /// <summary>
        /// Selected counterpart, paired with it by the "_SELECTED" suffix.
        /// </summary>
        public static Brush GetAllCamerasSelectedIcon()
        {
            return GetResources("ALL_CAMERAS_ICON_SELECTED") as Brush;
        }

        /// <summary>
        /// Unlike the Brush getters, the font sizes are unboxed with a (double) cast. A missing key
        /// makes GetResources return null, and unboxing null throws NullReferenceException. A
        /// resource stored as another type, such as an int or a string, throws
        /// InvalidCastException, so the resource must be defined as a double.
        /// </summary>
        public static double GetLargeFontSize()
        {
            return (double)GetResources("ApplicationFontSize_L");
        }

        /// <summary>
        /// Same unboxing rule: the medium size must exist and be stored as a double, or this call
        /// throws.
        /// </summary>
        public static double GetMiddleFontSize()
        {
            return (double)GetResources("ApplicationFontSize_M");
        }

        /// <summary>
        /// Same unboxing rule for the small size.
        /// </summary>
        public static double GetSmallFontSize()
        {
            return (double)GetResources("ApplicationFontSize_S");
        }

        #endregion リソースから取得

        /// <summary>
        /// ボタンアイコンを取得
        /// </summary>
        private static Brush GetFailoverBrush(Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus statusDb, int equipmentID, string iconType)
        {
            // Chooses the unselected icon for failover-capable recorders. With equipmentID above
            // zero, statusDb decides: PairUnitWorkingConfirmed or PairUnitNonWorking gives the
            // model's own image, EmbeddedUnit gives standby or not-obtained depending on
            // FailOverManager's live status, EmbeddedWorking gives active, and any other statusDb
            // leaves null. With equipmentID zero or below, EmbeddedUnit and EmbeddedWorking still
            // give standby and active, and every other status gives the model's own image.
            Brush retType = null;

            // This check decides whether FailOverManager is consulted at all. For example,
            // equipmentID 0 with statusDb PairUnitNonWorking skips the query and reaches the final
            // else, which returns the plain model image.
            if (equipmentID > 0)    //Fo対象あり
            {
                // Fetched for every positive ID, although only the EmbeddedUnit branch below reads
                // it.
                Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus statusCom = Lorvolin.Bus.Asx.Logic.Equipments.Common.FailOverManager.Instance.GetStatus(equipmentID);

                //レコーダーから取得
                if (statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.PairUnitWorkingConfirmed || statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.PairUnitNonWorking)
                {
                    // iconType only matters in this branch and the final else; the standby, active
                    // and not-obtained branches ignore it.
                    switch (iconType)
                    {
                        // default shares the NX400 label, so an iconType outside the five NX
                        // constants, or null, gets the NX400 image here rather than null.
                        case ResourceAssistant.ICON_TYPE_NX400:
                        default:
                            retType = GetResources("ICON_TYPE_NX400") as Brush;
                            break;

                        case ResourceAssistant.ICON_TYPE_NX210:
                            retType = GetResources("ICON_TYPE_NX210") as Brush;
                            break;

                        case ResourceAssistant.ICON_TYPE_NX310:
                            retType = GetResources("ICON_TYPE_NX310") as Brush;
                            break;

                        case ResourceAssistant.ICON_TYPE_NX410:
                            retType = GetResources("ICON_TYPE_NX410") as Brush;
                            break;

                        case ResourceAssistant.ICON_TYPE_NX510:
                            retType = GetResources("ICON_TYPE_NX510") as Brush;
                            break;
                    }
                }

                //連携ユニットから取得
                else if (statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.EmbeddedUnit)
                {
                    // A standby unit whose live status is PairUnitNonWorking or EmbeddedWorking
                    // gets the not-obtained image; any other live status gets standby. For
                    // example, ID 7 with statusDb EmbeddedUnit and a live EmbeddedWorking gives
                    // "ICON_TYPE_NX400_NOT_GET". These keys are NX400 images for all five NX
                    // models.
                    if (statusCom == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.PairUnitNonWorking || statusCom == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.EmbeddedWorking)
                        retType = GetResources("ICON_TYPE_NX400_NOT_GET") as Brush;
                    else
                        retType = GetResources("ICON_TYPE_NX400_STB") as Brush;
                }

                //FOアクティブ
                else if (statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.EmbeddedWorking)
                {
                    // The active state ignores both the live status and iconType.
                    retType = GetResources("ICON_TYPE_NX400_ACT") as Brush;
                }
            }

            else if (statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.EmbeddedUnit)
            {
                // Without a positive ID there is no live status, so EmbeddedUnit always gives
                // standby here, never not-obtained.
                retType = GetResources("ICON_TYPE_NX400_STB") as Brush;
            }

            //FOアクティブ
            else if (statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.EmbeddedWorking)
            {
                // The active image for a non-positive ID, also chosen from statusDb alone.
                retType = GetResources("ICON_TYPE_NX400_ACT") as Brush;
            }

            //FO対象なし
            else
            {
                // Reached for an ID of zero or below with any statusDb other than EmbeddedUnit and
                // EmbeddedWorking, including both PairUnit values. It mirrors the paired-unit
                // switch above.
                switch (iconType)
                {
                    // The default again falls to the NX400 image, so unknown model strings still
                    // get an icon on this path.
                    case ResourceAssistant.ICON_TYPE_NX400:
                    default:
                        retType = GetResources("ICON_TYPE_NX400") as Brush;
                        break;

                    case ResourceAssistant.ICON_TYPE_NX210:
                        retType = GetResources("ICON_TYPE_NX210") as Brush;
                        break;

                    case ResourceAssistant.ICON_TYPE_NX310:
                        retType = GetResources("ICON_TYPE_NX310") as Brush;
                        break;

                    case ResourceAssistant.ICON_TYPE_NX410:
                        retType = GetResources("ICON_TYPE_NX410") as Brush;
                        break;

                    case ResourceAssistant.ICON_TYPE_NX510:
                        retType = GetResources("ICON_TYPE_NX510") as Brush;
                        break;

                }
            }

            // Null only when a positive ID meets a statusDb outside the four handled values, or
            // when the chosen resource is missing or not a Brush.
            return retType;
        }

        /// <summary>
        /// ボタンアイコンを取得
        /// </summary>
        private static Brush GetFailoverSelectBrush(Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus statusDb, int equipmentID, string iconType)
        {
            // Same decision tree as GetFailoverBrush, returning the "_SELECTED" form of every key.
            // An edit to one tree normally needs the same edit in the other, so that selecting a
            // node does not change which failover state it shows.
            Brush retType = null;

            // As in the unselected method, only a positive ID triggers the FailOverManager query.
            // For example, ID 0 with statusDb EmbeddedUnit gives "ICON_TYPE_NX400_STB_SELECTED".
            if (equipmentID > 0)    //Fo対象あり
            {
                // Read only by the EmbeddedUnit branch, though fetched for every positive ID.
                Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus statusCom = Lorvolin.Bus.Asx.Logic.Equipments.Common.FailOverManager.Instance.GetStatus(equipmentID);

                //レコーダーから取得
                if (statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.PairUnitWorkingConfirmed || statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.PairUnitNonWorking)
                {

                    // default shares the NX400 label, so unknown or null iconType values get
                    // "ICON_TYPE_NX400_SELECTED".
                    switch (iconType)
                    {
                        case ResourceAssistant.ICON_TYPE_NX400:
                        default:
                            retType = GetResources("ICON_TYPE_NX400_SELECTED") as Brush;
                            break;

                        case ResourceAssistant.ICON_TYPE_NX210:
                            retType = GetResources("ICON_TYPE_NX210_SELECTED") as Brush;
                            break;

                        case ResourceAssistant.ICON_TYPE_NX310:
                            retType = GetResources("ICON_TYPE_NX310_SELECTED") as Brush;
                            break;

                        case ResourceAssistant.ICON_TYPE_NX410:
                            retType = GetResources("ICON_TYPE_NX410_SELECTED") as Brush;
                            break;

                        case ResourceAssistant.ICON_TYPE_NX510:
                            retType = GetResources("ICON_TYPE_NX510_SELECTED") as Brush;
                            break;
                    }
                }

                //連携ユニットから取得
                else if (statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.EmbeddedUnit)
                {
                    // The same live-status test as the unselected method, returning the selected
                    // not-obtained image for PairUnitNonWorking or EmbeddedWorking and the
                    // selected standby image otherwise.
                    if (statusCom == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.PairUnitNonWorking || statusCom == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.EmbeddedWorking)
                        retType = GetResources("ICON_TYPE_NX400_NOT_GET_SELECTED") as Brush;
                    else
                        retType = GetResources("ICON_TYPE_NX400_STB_SELECTED") as Brush;
                }

                //FOアクティブ
                else if (statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.EmbeddedWorking)
                {
                    // Selected active image, chosen regardless of live status and iconType.
                    retType = GetResources("ICON_TYPE_NX400_ACT_SELECTED") as Brush;
                }
            }

            else if (statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.EmbeddedUnit)
            {
                // A non-positive ID with EmbeddedUnit always gives the selected standby image.
                retType = GetResources("ICON_TYPE_NX400_STB_SELECTED") as Brush;
            }

            //FOアクティブ
            else if (statusDb == Lorvolin.Bus.Asx.Logic.Equipments.FailOverStatus.EmbeddedWorking)
            {
                // A non-positive ID with EmbeddedWorking gives the selected active image.
                retType = GetResources("ICON_TYPE_NX400_ACT_SELECTED") as Brush;
            }

            //FO対象なし
            else
            {
                // Covers a non-positive ID with any other statusDb; unknown iconType values fall
                // to the NX400 selected image.
                switch (iconType)
                {
                    case ResourceAssistant.ICON_TYPE_NX400:
                    default:
                        retType = GetResources("ICON_TYPE_NX400_SELECTED") as Brush;
                        break;

                    case ResourceAssistant.ICON_TYPE_NX210:
                        retType = GetResources("ICON_TYPE_NX210_SELECTED") as Brush;
                        break;

                    case ResourceAssistant.ICON_TYPE_NX310:
                        retType = GetResources("ICON_TYPE_NX310_SELECTED") as Brush;
                        break;

                    case ResourceAssistant.ICON_TYPE_NX410:
                        retType = GetResources("ICON_TYPE_NX410_SELECTED") as Brush;
                        break;

                    case ResourceAssistant.ICON_TYPE_NX510:
                        retType = GetResources("ICON_TYPE_NX510_SELECTED") as Brush;
                        break;
                }
            }

            // Null under the same conditions as GetFailoverBrush.
            return retType;
        }

    }
}
