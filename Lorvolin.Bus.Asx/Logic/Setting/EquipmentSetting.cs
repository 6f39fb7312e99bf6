/*
 * Copies one equipment row from the typed dataset table into an operation-data equipment model
 * that the caller passes in. The stored login password is first run through DBCommon.TDesToString,
 * and the raw column text is used if that call throws. Every other column is assigned directly,
 * and numeric codes are cast to int or to an enum. Nullable date and camera columns are checked
 * with their generated IsXxxNull methods before they are read, so a database null becomes a C#
 * null in the model. Nothing is returned: the caller reads the results from the object it
 * supplied.
 */
using System;
using Lorvolin.Bus.Asx.FW;
using Lorvolin.Bus.Asx.Logic.AsDB;
using Lorvolin.Bus.Asx.Logic.Setting.EquipmentSettingDataSetTableAdapters;

namespace Lorvolin.Bus.Asx.Logic.Setting {
	public partial class EquipmentSetting {
    /// <summary>
    /// Overwrites each model property named below with the matching column of eqRow and leaves any
    /// other properties of equipment untouched. Assignments run in order, so if reading a column
    /// throws, the properties set before that point already hold the new values and the rest keep
    /// their old ones.
    /// </summary>
    private void GetMEquipmentRowValues(EquipmentSettingDataSet.T_MEQUIPMENTRow eqRow, DataModel.OperationDataModel.EquipmentModel equipment)
    {
      string loginPass;
      // Receives the converted password through the out parameter of TDesToString and is read only
      // after that call returns normally.
      string tmpPeer = null;

      // The bare catch turns any exception from the conversion into the fallback below, so a value
      // the conversion cannot handle never stops the rest of the row from being copied.
      try
      {
        // The result is copied to loginPass only after the call returns. That way loginPass is set
        // in exactly one branch, either here or in the catch.
        DBCommon.TDesToString(eqRow.EQUIPMENT_LOGIN_PASS, out tmpPeer);
        loginPass = tmpPeer;
      }
      catch
      {
        // The model then holds the column text exactly as stored. Code reading EquipmentLoginPass
        // gets either converted or unconverted text and has no flag here to tell the two apart.
        loginPass = eqRow.EQUIPMENT_LOGIN_PASS;
      }

      // Identity, naming and network columns are copied as they are, with no null check. Whatever
      // the row accessor returns or throws for a null value passes straight to the caller.
      equipment.EquipmentId = eqRow.EQUIPMENT_ID;
      equipment.CatalogName = eqRow.CATALOG_NAME;
      equipment.DispCatalogName = eqRow.DISP_CATALOG_NAME;
      equipment.VersionNo = eqRow.VERSION_NO;
      equipment.EquipmentName = eqRow.EQUIPMENT_NAME;
      // The explicit cast converts the column's stored numeric type to the model's int property.
      // The same pattern is used for TIME_ZONE_TYPE, both live resolution columns and
      // AUTO_TRACKING.
      equipment.EquipmentType = (int)eqRow.EQUIPMENT_TYPE;
      equipment.IPAddress = eqRow.IP_ADDRESS;
      equipment.HttpPortNo = eqRow.HTTP_PORT_NO;
      equipment.FtpPortNo = eqRow.FTP_PORT_NO;
      equipment.MacAddress = eqRow.MAC_ADDRESS;
      equipment.TimeZone = eqRow.TIME_ZONE;
      equipment.TimeZoneType = (int)eqRow.TIME_ZONE_TYPE;
      // There are ten on/off pairs, numbered 1 to 10, and each follows this pattern. The IsNull
      // check comes first, so the DateTime accessor is only called when a value exists. The
      // (DateTime?) cast gives the conditional a common type, because a bare null has none. For
      // example, a null SUMMER_ON_DATETIME1 gives SummerOnDateTime1 == null, and a stored date
      // gives that date wrapped in a nullable.
      equipment.SummerOnDateTime1 = eqRow.IsSUMMER_ON_DATETIME1Null() ? null : (DateTime?)eqRow.SUMMER_ON_DATETIME1;
      equipment.SummerOffDateTime1 = eqRow.IsSUMMER_OFF_DATETIME1Null() ? null : (DateTime?)eqRow.SUMMER_OFF_DATETIME1;
      equipment.SummerOnDateTime2 = eqRow.IsSUMMER_ON_DATETIME2Null() ? null : (DateTime?)eqRow.SUMMER_ON_DATETIME2;
      equipment.SummerOffDateTime2 = eqRow.IsSUMMER_OFF_DATETIME2Null() ? null : (DateTime?)eqRow.SUMMER_OFF_DATETIME2;
      equipment.SummerOnDateTime3 = eqRow.IsSUMMER_ON_DATETIME3Null() ? null : (DateTime?)eqRow.SUMMER_ON_DATETIME3;
      equipment.SummerOffDateTime3 = eqRow.IsSUMMER_OFF_DATETIME3Null() ? null : (DateTime?)eqRow.SUMMER_OFF_DATETIME3;
      equipment.SummerOnDateTime4 = eqRow.IsSUMMER_ON_DATETIME4Null() ? null : (DateTime?)eqRow.SUMMER_ON_DATETIME4;
      equipment.SummerOffDateTime4 = eqRow.IsSUMMER_OFF_DATETIME4Null() ? null : (DateTime?)eqRow.SUMMER_OFF_DATETIME4;
      equipment.SummerOnDateTime5 = eqRow.IsSUMMER_ON_DATETIME5Null() ? null : (DateTime?)eqRow.SUMMER_ON_DATETIME5;
      equipment.SummerOffDateTime5 = eqRow.IsSUMMER_OFF_DATETIME5Null() ? null : (DateTime?)eqRow.SUMMER_OFF_DATETIME5;
      equipment.SummerOnDateTime6 = eqRow.IsSUMMER_ON_DATETIME6Null() ? null : (DateTime?)eqRow.SUMMER_ON_DATETIME6;
      equipment.SummerOffDateTime6 = eqRow.IsSUMMER_OFF_DATETIME6Null() ? null : (DateTime?)eqRow.SUMMER_OFF_DATETIME6;
      equipment.SummerOnDateTime7 = eqRow.IsSUMMER_ON_DATETIME7Null() ? null : (DateTime?)eqRow.SUMMER_ON_DATETIME7;
      equipment.SummerOffDateTime7 = eqRow.IsSUMMER_OFF_DATETIME7Null() ? null : (DateTime?)eqRow.SUMMER_OFF_DATETIME7;
      equipment.SummerOnDateTime8 = eqRow.IsSUMMER_ON_DATETIME8Null() ? null : (DateTime?)eqRow.SUMMER_ON_DATETIME8;
      equipment.SummerOffDateTime8 = eqRow.IsSUMMER_OFF_DATETIME8Null() ? null : (DateTime?)eqRow.SUMMER_OFF_DATETIME8;
      equipment.SummerOnDateTime9 = eqRow.IsSUMMER_ON_DATETIME9Null() ? null : (DateTime?)eqRow.SUMMER_ON_DATETIME9;
      equipment.SummerOffDateTime9 = eqRow.IsSUMMER_OFF_DATETIME9Null() ? null : (DateTime?)eqRow.SUMMER_OFF_DATETIME9;
      equipment.SummerOnDateTime10 = eqRow.IsSUMMER_ON_DATETIME10Null() ? null : (DateTime?)eqRow.SUMMER_ON_DATETIME10;
      equipment.SummerOffDateTime10 = eqRow.IsSUMMER_OFF_DATETIME10Null() ? null : (DateTime?)eqRow.SUMMER_OFF_DATETIME10;
      // The HTTP, FTP and SSL flags are copied without conversion, so their types must match the
      // model properties exactly.
      equipment.UseHttpFlag = eqRow.USE_HTTP_FLG;
      equipment.UseFtpFlag = eqRow.USE_FTP_FLG;
      equipment.SslFlag = eqRow.SSL_FLG;
      // Two resolution settings are copied, one for screen 1 and one for screen 4, each cast to
      // int like the other numeric codes.
      equipment.LiveResolutionScreen1 = (int)eqRow.LIVE_RESOLUTION_SCREEN1;
      equipment.LiveResolutionScreen4 = (int)eqRow.LIVE_RESOLUTION_SCREEN4;
      // These are the first of two groups of 32 terminal columns, terminals 1 to 32. Each one is
      // read only when its IsNull check is false and is stored as a nullable Int64, so a null
      // column stays distinguishable from a stored zero.
      equipment.Terminal1Camera164 = eqRow.IsTERMINAL1_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL1_CAM1_64;
      equipment.Terminal2Camera164 = eqRow.IsTERMINAL2_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL2_CAM1_64;
      equipment.Terminal3Camera164 = eqRow.IsTERMINAL3_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL3_CAM1_64;
      equipment.Terminal4Camera164 = eqRow.IsTERMINAL4_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL4_CAM1_64;
      equipment.Terminal5Camera164 = eqRow.IsTERMINAL5_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL5_CAM1_64;
      equipment.Terminal6Camera164 = eqRow.IsTERMINAL6_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL6_CAM1_64;
      equipment.Terminal7Camera164 = eqRow.IsTERMINAL7_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL7_CAM1_64;
      equipment.Terminal8Camera164 = eqRow.IsTERMINAL8_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL8_CAM1_64;
      equipment.Terminal9Camera164 = eqRow.IsTERMINAL9_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL9_CAM1_64;
      equipment.Terminal10Camera164 = eqRow.IsTERMINAL10_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL10_CAM1_64;
      equipment.Terminal11Camera164 = eqRow.IsTERMINAL11_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL11_CAM1_64;
      equipment.Terminal12Camera164 = eqRow.IsTERMINAL12_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL12_CAM1_64;
      equipment.Terminal13Camera164 = eqRow.IsTERMINAL13_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL13_CAM1_64;
      equipment.Terminal14Camera164 = eqRow.IsTERMINAL14_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL14_CAM1_64;
      equipment.Terminal15Camera164 = eqRow.IsTERMINAL15_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL15_CAM1_64;
      equipment.Terminal16Camera164 = eqRow.IsTERMINAL16_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL16_CAM1_64;
      equipment.Terminal17Camera164 = eqRow.IsTERMINAL17_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL17_CAM1_64;
      equipment.Terminal18Camera164 = eqRow.IsTERMINAL18_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL18_CAM1_64;
      equipment.Terminal19Camera164 = eqRow.IsTERMINAL19_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL19_CAM1_64;
      equipment.Terminal20Camera164 = eqRow.IsTERMINAL20_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL20_CAM1_64;
      equipment.Terminal21Camera164 = eqRow.IsTERMINAL21_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL21_CAM1_64;
      equipment.Terminal22Camera164 = eqRow.IsTERMINAL22_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL22_CAM1_64;
      equipment.Terminal23Camera164 = eqRow.IsTERMINAL23_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL23_CAM1_64;
      equipment.Terminal24Camera164 = eqRow.IsTERMINAL24_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL24_CAM1_64;
      equipment.Terminal25Camera164 = eqRow.IsTERMINAL25_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL25_CAM1_64;
      equipment.Terminal26Camera164 = eqRow.IsTERMINAL26_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL26_CAM1_64;
      equipment.Terminal27Camera164 = eqRow.IsTERMINAL27_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL27_CAM1_64;
      equipment.Terminal28Camera164 = eqRow.IsTERMINAL28_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL28_CAM1_64;
      equipment.Terminal29Camera164 = eqRow.IsTERMINAL29_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL29_CAM1_64;
      equipment.Terminal30Camera164 = eqRow.IsTERMINAL30_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL30_CAM1_64;
      equipment.Terminal31Camera164 = eqRow.IsTERMINAL31_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL31_CAM1_64;
      equipment.Terminal32Camera164 = eqRow.IsTERMINAL32_CAM1_64Null() ? null : (Int64?)eqRow.TERMINAL32_CAM1_64;
      // The second group of 32 uses the same per-terminal null handling as the first, with the
      // CAM65_128 columns feeding the Camera65_128 properties. Adding a terminal means adding a
      // line to both groups.
      equipment.Terminal1Camera65_128 = eqRow.IsTERMINAL1_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL1_CAM65_128;
      equipment.Terminal2Camera65_128 = eqRow.IsTERMINAL2_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL2_CAM65_128;
      equipment.Terminal3Camera65_128 = eqRow.IsTERMINAL3_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL3_CAM65_128;
      equipment.Terminal4Camera65_128 = eqRow.IsTERMINAL4_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL4_CAM65_128;
      equipment.Terminal5Camera65_128 = eqRow.IsTERMINAL5_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL5_CAM65_128;
      equipment.Terminal6Camera65_128 = eqRow.IsTERMINAL6_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL6_CAM65_128;
      equipment.Terminal7Camera65_128 = eqRow.IsTERMINAL7_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL7_CAM65_128;
      equipment.Terminal8Camera65_128 = eqRow.IsTERMINAL8_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL8_CAM65_128;
      equipment.Terminal9Camera65_128 = eqRow.IsTERMINAL9_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL9_CAM65_128;
      equipment.Terminal10Camera65_128 = eqRow.IsTERMINAL10_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL10_CAM65_128;
      equipment.Terminal11Camera65_128 = eqRow.IsTERMINAL11_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL11_CAM65_128;
      equipment.Terminal12Camera65_128 = eqRow.IsTERMINAL12_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL12_CAM65_128;
      equipment.Terminal13Camera65_128 = eqRow.IsTERMINAL13_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL13_CAM65_128;
      equipment.Terminal14Camera65_128 = eqRow.IsTERMINAL14_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL14_CAM65_128;
      equipment.Terminal15Camera65_128 = eqRow.IsTERMINAL15_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL15_CAM65_128;
      equipment.Terminal16Camera65_128 = eqRow.IsTERMINAL16_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL16_CAM65_128;
      equipment.Terminal17Camera65_128 = eqRow.IsTERMINAL17_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL17_CAM65_128;
      equipment.Terminal18Camera65_128 = eqRow.IsTERMINAL18_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL18_CAM65_128;
      equipment.Terminal19Camera65_128 = eqRow.IsTERMINAL19_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL19_CAM65_128;
      equipment.Terminal20Camera65_128 = eqRow.IsTERMINAL20_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL20_CAM65_128;
      equipment.Terminal21Camera65_128 = eqRow.IsTERMINAL21_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL21_CAM65_128;
      equipment.Terminal22Camera65_128 = eqRow.IsTERMINAL22_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL22_CAM65_128;
      equipment.Terminal23Camera65_128 = eqRow.IsTERMINAL23_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL23_CAM65_128;
      equipment.Terminal24Camera65_128 = eqRow.IsTERMINAL24_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL24_CAM65_128;
      equipment.Terminal25Camera65_128 = eqRow.IsTERMINAL25_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL25_CAM65_128;
      equipment.Terminal26Camera65_128 = eqRow.IsTERMINAL26_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL26_CAM65_128;
      equipment.Terminal27Camera65_128 = eqRow.IsTERMINAL27_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL27_CAM65_128;
      equipment.Terminal28Camera65_128 = eqRow.IsTERMINAL28_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL28_CAM65_128;
      equipment.Terminal29Camera65_128 = eqRow.IsTERMINAL29_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL29_CAM65_128;
      equipment.Terminal30Camera65_128 = eqRow.IsTERMINAL30_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL30_CAM65_128;
      equipment.Terminal31Camera65_128 = eqRow.IsTERMINAL31_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL31_CAM65_128;
      equipment.Terminal32Camera65_128 = eqRow.IsTERMINAL32_CAM65_128Null() ? null : (Int64?)eqRow.TERMINAL32_CAM65_128;
      // The login id is copied directly, while the password comes from the value already resolved
      // by the try/catch at the top. That is why the conversion has to run before this point.
      equipment.EquipmentLoginId = eqRow.EQUIPMENT_LOGIN_ID;
      equipment.EquipmentLoginPass = loginPass;
      // AUTO_TRACKING is cast to int like the other numeric codes. FOUR_STREAM_MODE,
      // TIME_ZONE_AREA, TIME_SYNC and FAILOVER_MODE on the following lines are assigned without
      // conversion.
      equipment.AutoTracking = (int)eqRow.AUTO_TRACKING;
      equipment.FourStreamMode = eqRow.FOUR_STREAM_MODE;
      equipment.TimeZoneArea = eqRow.TIME_ZONE_AREA;
      equipment.TimeSync = eqRow.TIME_SYNC;
      equipment.FailoverMode = eqRow.FAILOVER_MODE;
      // Casting a number to a C# enum does not check that the value is defined. A stored code with
      // no matching AuthenticationType member is carried into the model unchanged, and code that
      // switches on it must handle that.
      equipment.Authentication = (Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection.AuthenticationType) eqRow.AUTHENTICATION;
      equipment.BaseCatalogName = eqRow.BASE_CATALOG_NAME;
      // This is the last column copied, after BASE_CATALOG_NAME. The method has no return value,
      // so the filled equipment object is the only output.
      equipment.Security = eqRow.SECURITY;
    }
  }
}
