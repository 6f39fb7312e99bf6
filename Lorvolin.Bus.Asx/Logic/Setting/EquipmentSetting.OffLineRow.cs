/*
 * Builds an EquipmentModel from one row of the offline equipment table by copying the row's
 * columns onto the model's properties, as one member of the EquipmentSetting partial class. The
 * stored login password goes through DBCommon.TDesToString first. If that call throws, the stored
 * text is used unchanged, so rows holding either form can be loaded. Columns that may be DBNull
 * are tested with the row's generated Is...Null methods and become null on the model; the rest are
 * read directly. Nothing is returned: the result is the filled model the caller passed in.
 */
using System;
using System.Net;
using Lorvolin.Bus.Asx.FW;
using static Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting;

namespace Lorvolin.Bus.Asx.Logic.Setting {
    /// <summary>
    /// 装置設定ロジッククラス
    /// </summary>
    public partial class EquipmentSetting {
        /// <summary>
        /// 装置情報を生成
        /// </summary>
        /// <param name="eqRow">OffLineEquipmentSettingDataSet.T_MOFFLINE_EQUIPMENTRow</param>
        /// <param name="equipment">EquipmentModel</param>
        private void GetMOffLineEquipmentRowValues(OffLineEquipmentSettingDataSet.T_MOFFLINE_EQUIPMENTRow eqRow, EquipmentModel equipment) {
            // The password is worked out before any model property is set, so this outcome is
            // settled first. It is written to EquipmentLoginPass near the end of the method.
            string pass = null;
            // The try covers both reading the stored column and the TDesToString call, and the
            // catch has no filter. Any exception from either step falls through to the catch below
            // instead of ending the load, and the catch then reads the same column again.
            try {
                // 復号化
                DBCommon.TDesToString(eqRow.EQUIPMENT_LOGIN_PASS, out pass);
            } catch {
                // 旧データ対応
                pass = eqRow.EQUIPMENT_LOGIN_PASS;
            }

            // The identity and catalog columns are copied straight across with no null check. With
            // the default generated typed-row accessors, reading a column that holds DBNull this
            // way throws, so these columns must hold values in every row passed here.
            equipment.EquipmentId = eqRow.EQUIPMENT_ID;
            equipment.CatalogName = eqRow.CATALOG_NAME;
            equipment.DispCatalogName = eqRow.DISP_CATALOG_NAME;
            equipment.VersionNo = eqRow.VERSION_NO;
            equipment.EquipmentName = eqRow.EQUIPMENT_NAME;
            // EQUIPMENT_TYPE is narrowed by an explicit cast to the model's int property. The same
            // pattern recurs for TIME_ZONE_TYPE, the two live resolution columns and
            // AUTO_TRACKING.
            equipment.EquipmentType = (int)eqRow.EQUIPMENT_TYPE;
            // Address and port settings are copied as stored. No parsing, format or range check
            // happens here, so whatever the table holds reaches the model unchanged.
            equipment.IPAddress = eqRow.IP_ADDRESS;
            equipment.HttpPortNo = eqRow.HTTP_PORT_NO;
            equipment.FtpPortNo = eqRow.FTP_PORT_NO;
            equipment.MacAddress = eqRow.MAC_ADDRESS;
            // TIME_ZONE and its type are taken here. TIME_ZONE_AREA and TIME_SYNC are copied near
            // the end, beside the other mode settings.
            equipment.TimeZone = eqRow.TIME_ZONE;
            equipment.TimeZoneType = (int)eqRow.TIME_ZONE_TYPE;
            // Ten on/off pairs follow, numbered 1 to 10. Each column is read only after its
            // Is...Null check, so an empty column becomes null instead of throwing. The
            // (DateTime?) cast gives both branches of the conditional a common nullable type,
            // which lets null be the other branch. For example, if SUMMER_ON_DATETIME3 holds
            // DBNull, IsSUMMER_ON_DATETIME3Null() returns true and SummerOnDateTime3 is set to
            // null. A stored date is carried over as a DateTime value.
            equipment.SummerOnDateTime1 = !eqRow.IsSUMMER_ON_DATETIME1Null()
                                              ? (DateTime?)eqRow.SUMMER_ON_DATETIME1
                                              : null;
            // On and off values are checked independently, so a pair can end up with one side set
            // and the other null. Nothing here requires the two sides to match or puts the off
            // time after the on time.
            equipment.SummerOffDateTime1 = !eqRow.IsSUMMER_OFF_DATETIME1Null()
                                               ? (DateTime?)eqRow.SUMMER_OFF_DATETIME1
                                               : null;
            equipment.SummerOnDateTime2 = !eqRow.IsSUMMER_ON_DATETIME2Null()
                                              ? (DateTime?)eqRow.SUMMER_ON_DATETIME2
                                              : null;
            equipment.SummerOffDateTime2 = !eqRow.IsSUMMER_OFF_DATETIME2Null()
                                               ? (DateTime?)eqRow.SUMMER_OFF_DATETIME2
                                               : null;
            // Each number maps only to the column and property carrying the same number. A slip in
            // one digit while editing these blocks would silently copy one pair's value into
            // another pair's property.
            equipment.SummerOnDateTime3 = !eqRow.IsSUMMER_ON_DATETIME3Null()
                                              ? (DateTime?)eqRow.SUMMER_ON_DATETIME3
                                              : null;
            equipment.SummerOffDateTime3 = !eqRow.IsSUMMER_OFF_DATETIME3Null()
                                               ? (DateTime?)eqRow.SUMMER_OFF_DATETIME3
                                               : null;
            equipment.SummerOnDateTime4 = !eqRow.IsSUMMER_ON_DATETIME4Null()
                                              ? (DateTime?)eqRow.SUMMER_ON_DATETIME4
                                              : null;
            equipment.SummerOffDateTime4 = !eqRow.IsSUMMER_OFF_DATETIME4Null()
                                               ? (DateTime?)eqRow.SUMMER_OFF_DATETIME4
                                               : null;
            equipment.SummerOnDateTime5 = !eqRow.IsSUMMER_ON_DATETIME5Null()
                                              ? (DateTime?)eqRow.SUMMER_ON_DATETIME5
                                              : null;
            // Every block has the same three parts: the Is...Null method, the column accessor and
            // the model property. A new pair would need all three to exist before another block
            // like these compiles.
            equipment.SummerOffDateTime5 = !eqRow.IsSUMMER_OFF_DATETIME5Null()
                                               ? (DateTime?)eqRow.SUMMER_OFF_DATETIME5
                                               : null;
            equipment.SummerOnDateTime6 = !eqRow.IsSUMMER_ON_DATETIME6Null()
                                              ? (DateTime?)eqRow.SUMMER_ON_DATETIME6
                                              : null;
            equipment.SummerOffDateTime6 = !eqRow.IsSUMMER_OFF_DATETIME6Null()
                                               ? (DateTime?)eqRow.SUMMER_OFF_DATETIME6
                                               : null;
            equipment.SummerOnDateTime7 = !eqRow.IsSUMMER_ON_DATETIME7Null()
                                              ? (DateTime?)eqRow.SUMMER_ON_DATETIME7
                                              : null;
            equipment.SummerOffDateTime7 = !eqRow.IsSUMMER_OFF_DATETIME7Null()
                                               ? (DateTime?)eqRow.SUMMER_OFF_DATETIME7
                                               : null;
            equipment.SummerOnDateTime8 = !eqRow.IsSUMMER_ON_DATETIME8Null()
                                              ? (DateTime?)eqRow.SUMMER_ON_DATETIME8
                                              : null;
            equipment.SummerOffDateTime8 = !eqRow.IsSUMMER_OFF_DATETIME8Null()
                                               ? (DateTime?)eqRow.SUMMER_OFF_DATETIME8
                                               : null;
            equipment.SummerOnDateTime9 = !eqRow.IsSUMMER_ON_DATETIME9Null()
                                              ? (DateTime?)eqRow.SUMMER_ON_DATETIME9
                                              : null;
            equipment.SummerOffDateTime9 = !eqRow.IsSUMMER_OFF_DATETIME9Null()
                                               ? (DateTime?)eqRow.SUMMER_OFF_DATETIME9
                                               : null;
            equipment.SummerOnDateTime10 = !eqRow.IsSUMMER_ON_DATETIME10Null()
                                              ? (DateTime?)eqRow.SUMMER_ON_DATETIME10
                                              : null;
            // Pair 10 ends the summer time block. The model never receives the DBNull marker
            // itself, only null or a DateTime.
            equipment.SummerOffDateTime10 = !eqRow.IsSUMMER_OFF_DATETIME10Null()
                                               ? (DateTime?)eqRow.SUMMER_OFF_DATETIME10
                                               : null;
            // The use-HTTP, use-FTP and SSL flags are assigned with no cast, so their stored types
            // already fit the model's properties, unlike the int-typed settings around them.
            equipment.UseHttpFlag = eqRow.USE_HTTP_FLG;
            equipment.UseFtpFlag = eqRow.USE_FTP_FLG;
            equipment.SslFlag = eqRow.SSL_FLG;
            // The resolution settings for SCREEN1 and SCREEN4 are narrowed to int the same way as
            // the equipment type.
            equipment.LiveResolutionScreen1 = (int)eqRow.LIVE_RESOLUTION_SCREEN1;
            equipment.LiveResolutionScreen4 = (int)eqRow.LIVE_RESOLUTION_SCREEN4;
            // Thirty-two columns named TERMINAL{n}_CAM1_64 follow, for terminals 1 to 32, each
            // written to the Terminal{n}Camera164 property. The (Int64?) cast plays the same role
            // as the DateTime? cast above: a DBNull column yields null and a stored value is
            // converted to Int64?. For example, a value stored in TERMINAL5_CAM1_64 becomes
            // Terminal5Camera164, and an empty column leaves it null.
            equipment.Terminal1Camera164 = !eqRow.IsTERMINAL1_CAM1_64Null()
                                               ? (Int64?)eqRow.TERMINAL1_CAM1_64
                                               : null;
            equipment.Terminal2Camera164 = !eqRow.IsTERMINAL2_CAM1_64Null()
                                               ? (Int64?)eqRow.TERMINAL2_CAM1_64
                                               : null;
            equipment.Terminal3Camera164 = !eqRow.IsTERMINAL3_CAM1_64Null()
                                               ? (Int64?)eqRow.TERMINAL3_CAM1_64
                                               : null;
            equipment.Terminal4Camera164 = !eqRow.IsTERMINAL4_CAM1_64Null()
                                               ? (Int64?)eqRow.TERMINAL4_CAM1_64
                                               : null;
            // Null here means the column had no value, which is distinct from a stored zero.
            // Callers can therefore tell an unset terminal column from one set to 0.
            equipment.Terminal5Camera164 = !eqRow.IsTERMINAL5_CAM1_64Null()
                                               ? (Int64?)eqRow.TERMINAL5_CAM1_64
                                               : null;
            equipment.Terminal6Camera164 = !eqRow.IsTERMINAL6_CAM1_64Null()
                                               ? (Int64?)eqRow.TERMINAL6_CAM1_64
                                               : null;
            equipment.Terminal7Camera164 = !eqRow.IsTERMINAL7_CAM1_64Null()
                                               ? (Int64?)eqRow.TERMINAL7_CAM1_64
                                               : null;
            equipment.Terminal8Camera164 = !eqRow.IsTERMINAL8_CAM1_64Null()
                                               ? (Int64?)eqRow.TERMINAL8_CAM1_64
                                               : null;
            equipment.Terminal9Camera164 = !eqRow.IsTERMINAL9_CAM1_64Null()
                                               ? (Int64?)eqRow.TERMINAL9_CAM1_64
                                               : null;
            equipment.Terminal10Camera164 = !eqRow.IsTERMINAL10_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL10_CAM1_64
                                                : null;
            equipment.Terminal11Camera164 = !eqRow.IsTERMINAL11_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL11_CAM1_64
                                                : null;
            equipment.Terminal12Camera164 = !eqRow.IsTERMINAL12_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL12_CAM1_64
                                                : null;
            equipment.Terminal13Camera164 = !eqRow.IsTERMINAL13_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL13_CAM1_64
                                                : null;
            equipment.Terminal14Camera164 = !eqRow.IsTERMINAL14_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL14_CAM1_64
                                                : null;
            // Each assignment touches only its own property and reads only its own column, so the
            // order of these blocks does not affect the result.
            equipment.Terminal15Camera164 = !eqRow.IsTERMINAL15_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL15_CAM1_64
                                                : null;
            equipment.Terminal16Camera164 = !eqRow.IsTERMINAL16_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL16_CAM1_64
                                                : null;
            equipment.Terminal17Camera164 = !eqRow.IsTERMINAL17_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL17_CAM1_64
                                                : null;
            equipment.Terminal18Camera164 = !eqRow.IsTERMINAL18_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL18_CAM1_64
                                                : null;
            equipment.Terminal19Camera164 = !eqRow.IsTERMINAL19_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL19_CAM1_64
                                                : null;
            equipment.Terminal20Camera164 = !eqRow.IsTERMINAL20_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL20_CAM1_64
                                                : null;
            equipment.Terminal21Camera164 = !eqRow.IsTERMINAL21_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL21_CAM1_64
                                                : null;
            equipment.Terminal22Camera164 = !eqRow.IsTERMINAL22_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL22_CAM1_64
                                                : null;
            equipment.Terminal23Camera164 = !eqRow.IsTERMINAL23_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL23_CAM1_64
                                                : null;
            equipment.Terminal24Camera164 = !eqRow.IsTERMINAL24_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL24_CAM1_64
                                                : null;
            equipment.Terminal25Camera164 = !eqRow.IsTERMINAL25_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL25_CAM1_64
                                                : null;
            equipment.Terminal26Camera164 = !eqRow.IsTERMINAL26_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL26_CAM1_64
                                                : null;
            equipment.Terminal27Camera164 = !eqRow.IsTERMINAL27_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL27_CAM1_64
                                                : null;
            equipment.Terminal28Camera164 = !eqRow.IsTERMINAL28_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL28_CAM1_64
                                                : null;
            equipment.Terminal29Camera164 = !eqRow.IsTERMINAL29_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL29_CAM1_64
                                                : null;
            equipment.Terminal30Camera164 = !eqRow.IsTERMINAL30_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL30_CAM1_64
                                                : null;
            equipment.Terminal31Camera164 = !eqRow.IsTERMINAL31_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL31_CAM1_64
                                                : null;
            // Terminal 32 closes the first group. The second group repeats the same numbering, 1
            // to 32, for the CAM65_128 columns.
            equipment.Terminal32Camera164 = !eqRow.IsTERMINAL32_CAM1_64Null()
                                                ? (Int64?)eqRow.TERMINAL32_CAM1_64
                                                : null;
            // The TERMINAL{n}_CAM65_128 columns are mapped to Terminal{n}Camera65_128 with the
            // same null test and Int64? conversion. Together the two groups fill 64 nullable
            // properties, two per terminal.
            equipment.Terminal1Camera65_128 = !eqRow.IsTERMINAL1_CAM65_128Null()
                                                  ? (Int64?)eqRow.TERMINAL1_CAM65_128
                                                  : null;
            equipment.Terminal2Camera65_128 = !eqRow.IsTERMINAL2_CAM65_128Null()
                                                  ? (Int64?)eqRow.TERMINAL2_CAM65_128
                                                  : null;
            equipment.Terminal3Camera65_128 = !eqRow.IsTERMINAL3_CAM65_128Null()
                                                  ? (Int64?)eqRow.TERMINAL3_CAM65_128
                                                  : null;
            equipment.Terminal4Camera65_128 = !eqRow.IsTERMINAL4_CAM65_128Null()
                                                  ? (Int64?)eqRow.TERMINAL4_CAM65_128
                                                  : null;
            equipment.Terminal5Camera65_128 = !eqRow.IsTERMINAL5_CAM65_128Null()
                                                  ? (Int64?)eqRow.TERMINAL5_CAM65_128
                                                  : null;
            equipment.Terminal6Camera65_128 = !eqRow.IsTERMINAL6_CAM65_128Null()
                                                  ? (Int64?)eqRow.TERMINAL6_CAM65_128
                                                  : null;
            equipment.Terminal7Camera65_128 = !eqRow.IsTERMINAL7_CAM65_128Null()
                                                  ? (Int64?)eqRow.TERMINAL7_CAM65_128
                                                  : null;
            equipment.Terminal8Camera65_128 = !eqRow.IsTERMINAL8_CAM65_128Null()
                                                  ? (Int64?)eqRow.TERMINAL8_CAM65_128
                                                  : null;
            equipment.Terminal9Camera65_128 = !eqRow.IsTERMINAL9_CAM65_128Null()
                                                  ? (Int64?)eqRow.TERMINAL9_CAM65_128
                                                  : null;
            equipment.Terminal10Camera65_128 = !eqRow.IsTERMINAL10_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL10_CAM65_128
                                                   : null;
            equipment.Terminal11Camera65_128 = !eqRow.IsTERMINAL11_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL11_CAM65_128
                                                   : null;
            equipment.Terminal12Camera65_128 = !eqRow.IsTERMINAL12_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL12_CAM65_128
                                                   : null;
            // As in the first group, no value is range-checked or combined with another column.
            // Each property depends on its own column alone.
            equipment.Terminal13Camera65_128 = !eqRow.IsTERMINAL13_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL13_CAM65_128
                                                   : null;
            equipment.Terminal14Camera65_128 = !eqRow.IsTERMINAL14_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL14_CAM65_128
                                                   : null;
            equipment.Terminal15Camera65_128 = !eqRow.IsTERMINAL15_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL15_CAM65_128
                                                   : null;
            equipment.Terminal16Camera65_128 = !eqRow.IsTERMINAL16_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL16_CAM65_128
                                                   : null;
            equipment.Terminal17Camera65_128 = !eqRow.IsTERMINAL17_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL17_CAM65_128
                                                   : null;
            equipment.Terminal18Camera65_128 = !eqRow.IsTERMINAL18_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL18_CAM65_128
                                                   : null;
            equipment.Terminal19Camera65_128 = !eqRow.IsTERMINAL19_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL19_CAM65_128
                                                   : null;
            equipment.Terminal20Camera65_128 = !eqRow.IsTERMINAL20_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL20_CAM65_128
                                                   : null;
            equipment.Terminal21Camera65_128 = !eqRow.IsTERMINAL21_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL21_CAM65_128
                                                   : null;
            equipment.Terminal22Camera65_128 = !eqRow.IsTERMINAL22_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL22_CAM65_128
                                                   : null;
            equipment.Terminal23Camera65_128 = !eqRow.IsTERMINAL23_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL23_CAM65_128
                                                   : null;
            equipment.Terminal24Camera65_128 = !eqRow.IsTERMINAL24_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL24_CAM65_128
                                                   : null;
            equipment.Terminal25Camera65_128 = !eqRow.IsTERMINAL25_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL25_CAM65_128
                                                   : null;
            equipment.Terminal26Camera65_128 = !eqRow.IsTERMINAL26_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL26_CAM65_128
                                                   : null;
            equipment.Terminal27Camera65_128 = !eqRow.IsTERMINAL27_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL27_CAM65_128
                                                   : null;
            equipment.Terminal28Camera65_128 = !eqRow.IsTERMINAL28_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL28_CAM65_128
                                                   : null;
            equipment.Terminal29Camera65_128 = !eqRow.IsTERMINAL29_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL29_CAM65_128
                                                   : null;
            equipment.Terminal30Camera65_128 = !eqRow.IsTERMINAL30_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL30_CAM65_128
                                                   : null;
            equipment.Terminal31Camera65_128 = !eqRow.IsTERMINAL31_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL31_CAM65_128
                                                   : null;
            // This is the last of the terminal columns. Every assignment after this point reads
            // its column directly, with no null test.
            equipment.Terminal32Camera65_128 = !eqRow.IsTERMINAL32_CAM65_128Null()
                                                   ? (Int64?)eqRow.TERMINAL32_CAM65_128
                                                   : null;
            // The login ID is copied as stored. The password beside it comes from the decryption
            // step at the top rather than straight from the row.
            equipment.EquipmentLoginId = eqRow.EQUIPMENT_LOGIN_ID;
            // pass holds the TDesToString output when that call returned normally, or the raw
            // column text when it threw. The model gets no marker of which form it received.
            equipment.EquipmentLoginPass = pass;
            // AUTO_TRACKING is narrowed to int like the other int-typed settings.
            equipment.AutoTracking = (int)eqRow.AUTO_TRACKING;
            // FOUR_STREAM_MODE, TIME_ZONE_AREA, TIME_SYNC and FAILOVER_MODE are assigned with no
            // cast, so their stored types already fit the model's properties.
            equipment.FourStreamMode = eqRow.FOUR_STREAM_MODE;
            equipment.TimeZoneArea = eqRow.TIME_ZONE_AREA;
            equipment.TimeSync = eqRow.TIME_SYNC;
            equipment.FailoverMode = eqRow.FAILOVER_MODE;
            // Casting a number to AuthenticationType does not check that it names a defined
            // member. A stored value with no matching member is carried into the model as that
            // bare number rather than rejected.
            equipment.Authentication = (AuthenticationType)eqRow.AUTHENTICATION;
            // BASE_CATALOG_NAME is copied alongside CATALOG_NAME and DISP_CATALOG_NAME from the
            // top of the method. Each goes to its own property, with no fallback from one to
            // another when a value is empty.
            equipment.BaseCatalogName = eqRow.BASE_CATALOG_NAME;
            // SECURITY is the final column read. After this, every property set here reflects the
            // row, and any model property not named in this method keeps whatever value it held
            // before the call.
            equipment.Security = eqRow.SECURITY;
        }
    }
}
