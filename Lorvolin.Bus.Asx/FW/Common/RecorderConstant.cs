/*
 * Holds compile-time constants for recorders in four groups: catalog names, numeric recorder IDs,
 * destination codes and version names. There is no logic. Because the values are const, each one
 * is copied into every assembly that uses it at build time, so a change here takes effect only
 * after those callers are rebuilt.
 */
namespace Lorvolin.Bus.Asx.FW.Common
{
    /// <summary>
    /// 録画機の定数: カタログ名（RecorderInfo.CatalogName の値、EquipmentType.xml の機種）、
    /// PropEditor に渡すバージョン（MngDeviceInfo.ModelVerCode の名前）、仕向け（PropEditor の仕向け引数）、
    /// BIN ファイル用の録画機ID（DeviceSettingAssistant.GetRecorderModelIDForSetBin の値）。
    /// </summary>
    public static class RecorderConstant
    {
        #region カタログ名

        /// <summary>
        /// Catalog names are upper-case model strings without a maker prefix, which is the form
        /// NxSeriesCommon.ModelName produces. ND4_LT_MODEL's "ND400" is neither NX nor NU, so all
        /// NxSeriesCommon checks are false for it. NV2_MODEL matches the NV two-port table, but
        /// NV3_MODEL does not.
        /// </summary>
        public const string ND4_LT_MODEL = "ND400";
        public const string NV2_MODEL = "NV200";
        public const string NV3_MODEL = "NV300";
        /// <summary>
        /// NX4_40, NX4_80 and NX4_120 hold the same string. So do NX2_120/NX2_192 and
        /// NX3_80/NX3_160. Comparing a catalog name with them cannot tell the group members apart,
        /// and a switch using more than one as case labels will not compile.
        /// </summary>
        public const string NX4_40 = "NX400";
        public const string NX4_80 = "NX400";
        public const string NX4_120 = "NX400";
        public const string NX2_120 = "NX200";
        public const string NX2_192 = "NX200";
        public const string NX3_80 = "NX300";
        public const string NX3_160 = "NX300";
        /// <summary>
        /// NX3_12, NX3_24 and NX3_40 all hold "NX100", so they are equal to each other and not to
        /// NX3_80.
        /// </summary>
        public const string NX3_12 = "NX100";
        public const string NX3_24 = "NX100";
        public const string NX3_40 = "NX100";
        public const string NU101 = "NU101";
        /// <summary>
        /// ND201, ND300 and ND301 hold NU-series strings, so IsNuSeries is true for them. ND300 and
        /// ND301 are also in the NxSeriesCommon two-port table.
        /// </summary>
        public const string ND201 = "NU201";
        public const string ND300 = "NU300";
        public const string ND301 = "NU301";
        /// <summary>
        /// Of these four, NX_410 and NX_510 are high-end and two-port, NX_310 is two-port only, and
        /// NX_210 is in neither NxSeriesCommon table.
        /// </summary>
        public const string NX_210 = "NX210";
        public const string NX_310 = "NX310";
        public const string NX_410 = "NX410";
        public const string NX_510 = "NX510";

        #endregion

        #region 録画機ID（NX301～NX304 は GetRecorderModelIDForSetBin が返さない値）

        /// <summary>
        /// These IDs are ints, unrelated in type to the catalog strings. NX310Ctlg to NX304Ctlg run
        /// consecutively from 20019 to 20026, while NU201Ctlg stands apart at 20016. All nine are
        /// distinct, so a switch over them compiles.
        /// </summary>
        public const int NU201Ctlg = 20016;
        public const int NX310Ctlg = 20019;
        public const int NX410Ctlg = 20020;
        public const int NX510Ctlg = 20021;
        public const int NX210Ctlg = 20022;
        public const int NX301Ctlg = 20023;
        public const int NX302Ctlg = 20024;
        public const int NX303Ctlg = 20025;
        public const int NX304Ctlg = 20026;

        #endregion

        #region 仕向け（NTSC_ME と 184 は製品の値ではない）

        /// <summary>
        /// Three codes are one letter long and DESTINATION_184 is two letters, so code comparing
        /// them must not assume a single character.
        /// </summary>
        public const string DESTINATION_JAPANESE = "J";
        public const string DESTINATION_PAL = "P";
        public const string DESTINATION_NTSC_ME = "G";
        public const string DESTINATION_184 = "CH";

        #endregion

        #region PropEditor のバージョン

        /// <summary>
        /// Version names join a mixed-case model part with a V-number; for example ND101V100 is
        /// "Nu101V100", while the catalog name NU101 is "NU101". The ND101, ND201, ND300 and ND301
        /// groups share eight versions: V100 to V160 in steps of 10, then V210.
        /// </summary>
        public const string ND101V100 = "Nu101V100";
        public const string ND101V110 = "Nu101V110";
        public const string ND101V120 = "Nu101V120";
        public const string ND101V130 = "Nu101V130";
        public const string ND101V140 = "Nu101V140";
        public const string ND101V150 = "Nu101V150";
        public const string ND101V160 = "Nu101V160";
        public const string ND101V210 = "Nu101V210";

        public const string ND201V100 = "Nu201V100";
        public const string ND201V110 = "Nu201V110";
        public const string ND201V120 = "Nu201V120";
        public const string ND201V130 = "Nu201V130";
        public const string ND201V140 = "Nu201V140";
        public const string ND201V150 = "Nu201V150";
        public const string ND201V160 = "Nu201V160";
        public const string ND201V210 = "Nu201V210";

        public const string ND300V100 = "Nu300V100";
        public const string ND300V110 = "Nu300V110";
        public const string ND300V120 = "Nu300V120";
        public const string ND300V130 = "Nu300V130";
        public const string ND300V140 = "Nu300V140";
        public const string ND300V150 = "Nu300V150";
        public const string ND300V160 = "Nu300V160";
        public const string ND300V210 = "Nu300V210";

        public const string ND301V100 = "Nu301V100";
        public const string ND301V110 = "Nu301V110";
        public const string ND301V120 = "Nu301V120";
        public const string ND301V130 = "Nu301V130";
        public const string ND301V140 = "Nu301V140";
        public const string ND301V150 = "Nu301V150";
        public const string ND301V160 = "Nu301V160";
        public const string ND301V210 = "Nu301V210";

        /// <summary>
        /// These end in a literal "x" instead of a final digit, so they do not follow the
        /// three-digit V-number pattern of the other groups.
        /// </summary>
        public const string ND4V56x = "Nd4V56x";
        public const string ND4V57x = "Nd4V57x";
        public const string ND4V58x = "Nd4V58x";
        public const string ND4V59x = "Nd4V59x";
        public const string ND4V60x = "Nd4V60x";
        public const string ND4V61x = "Nd4V61x";

        /// <summary>
        /// NV2 and NV3 share the same six versions, V180 to V230 in steps of 10.
        /// </summary>
        public const string NV2V180 = "Nv2V180";
        public const string NV2V190 = "Nv2V190";
        public const string NV2V200 = "Nv2V200";
        public const string NV2V210 = "Nv2V210";
        public const string NV2V220 = "Nv2V220";
        public const string NV2V230 = "Nv2V230";

        public const string NV3V180 = "Nv3V180";
        public const string NV3V190 = "Nv3V190";
        public const string NV3V200 = "Nv3V200";
        public const string NV3V210 = "Nv3V210";
        public const string NV3V220 = "Nv3V220";
        public const string NV3V230 = "Nv3V230";

        /// <summary>
        /// NX1 jumps from V110 to V300 with no V2xx entries. Like NX2, NX3 and NX4, it ends at
        /// V580.
        /// </summary>
        public const string NX1V100 = "Nx1V100";
        public const string NX1V110 = "Nx1V110";
        public const string NX1V300 = "Nx1V300";
        public const string NX1V310 = "Nx1V310";
        public const string NX1V320 = "Nx1V320";
        public const string NX1V400 = "Nx1V400";
        public const string NX1V410 = "Nx1V410";
        public const string NX1V420 = "Nx1V420";
        public const string NX1V430 = "Nx1V430";
        public const string NX1V440 = "Nx1V440";
        public const string NX1V450 = "Nx1V450";
        public const string NX1V460 = "Nx1V460";
        public const string NX1V500 = "Nx1V500";
        public const string NX1V510 = "Nx1V510";
        public const string NX1V520 = "Nx1V520";
        public const string NX1V530 = "Nx1V530";
        public const string NX1V540 = "Nx1V540";
        public const string NX1V550 = "Nx1V550";
        public const string NX1V560 = "Nx1V560";
        public const string NX1V570 = "Nx1V570";
        public const string NX1V580 = "Nx1V580";

        /// <summary>
        /// NX2 has no V210 entry; it goes from V200 straight to V220.
        /// </summary>
        public const string NX2V100 = "Nx2V100";
        public const string NX2V110 = "Nx2V110";
        public const string NX2V200 = "Nx2V200";
        public const string NX2V220 = "Nx2V220";
        public const string NX2V230 = "Nx2V230";
        public const string NX2V240 = "Nx2V240";
        public const string NX2V250 = "Nx2V250";
        public const string NX2V300 = "Nx2V300";
        public const string NX2V310 = "Nx2V310";
        public const string NX2V320 = "Nx2V320";
        public const string NX2V400 = "Nx2V400";
        public const string NX2V410 = "Nx2V410";
        public const string NX2V420 = "Nx2V420";
        public const string NX2V430 = "Nx2V430";
        public const string NX2V440 = "Nx2V440";
        public const string NX2V450 = "Nx2V450";
        public const string NX2V460 = "Nx2V460";
        public const string NX2V500 = "Nx2V500";
        public const string NX2V510 = "Nx2V510";
        public const string NX2V520 = "Nx2V520";
        public const string NX2V530 = "Nx2V530";
        public const string NX2V540 = "Nx2V540";
        public const string NX2V550 = "Nx2V550";
        public const string NX2V560 = "Nx2V560";
        public const string NX2V570 = "Nx2V570";
        public const string NX2V580 = "Nx2V580";

        /// <summary>
        /// NX210 has only two versions, V140 and V210.
        /// </summary>
        public const string NX210V140 = "Nx210V140";
        public const string NX210V210 = "Nx210V210";

        /// <summary>
        /// NX3 has no V110 or V210 entries; V100 is followed by V200 and then V220.
        /// </summary>
        public const string NX3V100 = "Nx3V100";
        public const string NX3V200 = "Nx3V200";
        public const string NX3V220 = "Nx3V220";
        public const string NX3V230 = "Nx3V230";
        public const string NX3V240 = "Nx3V240";
        public const string NX3V250 = "Nx3V250";
        public const string NX3V300 = "Nx3V300";
        public const string NX3V310 = "Nx3V310";
        public const string NX3V320 = "Nx3V320";
        public const string NX3V400 = "Nx3V400";
        public const string NX3V410 = "Nx3V410";
        public const string NX3V420 = "Nx3V420";
        public const string NX3V430 = "Nx3V430";
        public const string NX3V440 = "Nx3V440";
        public const string NX3V450 = "Nx3V450";
        public const string NX3V460 = "Nx3V460";
        public const string NX3V500 = "Nx3V500";
        public const string NX3V510 = "Nx3V510";
        public const string NX3V520 = "Nx3V520";
        public const string NX3V530 = "Nx3V530";
        public const string NX3V540 = "Nx3V540";
        public const string NX3V550 = "Nx3V550";
        public const string NX3V560 = "Nx3V560";
        public const string NX3V570 = "Nx3V570";
        public const string NX3V580 = "Nx3V580";

        /// <summary>
        /// NX310, NX410 and NX510 share the same six versions: V100 to V140 in steps of 10, then
        /// V210. The NU-valued groups also have V150 and V160.
        /// </summary>
        public const string NX310V100 = "Nx310V100";
        public const string NX310V110 = "Nx310V110";
        public const string NX310V120 = "Nx310V120";
        public const string NX310V130 = "Nx310V130";
        public const string NX310V140 = "Nx310V140";
        public const string NX310V210 = "Nx310V210";

        /// <summary>
        /// Of the NX1 to NX4 lists, only NX4 has both V110 and V210; otherwise it follows NX2's
        /// V2xx to V5xx steps.
        /// </summary>
        public const string NX4V100 = "Nx4V100";
        public const string NX4V110 = "Nx4V110";
        public const string NX4V200 = "Nx4V200";
        public const string NX4V210 = "Nx4V210";
        public const string NX4V220 = "Nx4V220";
        public const string NX4V230 = "Nx4V230";
        public const string NX4V240 = "Nx4V240";
        public const string NX4V250 = "Nx4V250";
        public const string NX4V300 = "Nx4V300";
        public const string NX4V310 = "Nx4V310";
        public const string NX4V320 = "Nx4V320";
        public const string NX4V400 = "Nx4V400";
        public const string NX4V410 = "Nx4V410";
        public const string NX4V420 = "Nx4V420";
        public const string NX4V430 = "Nx4V430";
        public const string NX4V440 = "Nx4V440";
        public const string NX4V450 = "Nx4V450";
        public const string NX4V460 = "Nx4V460";
        public const string NX4V500 = "Nx4V500";
        public const string NX4V510 = "Nx4V510";
        public const string NX4V520 = "Nx4V520";
        public const string NX4V530 = "Nx4V530";
        public const string NX4V540 = "Nx4V540";
        public const string NX4V550 = "Nx4V550";
        public const string NX4V560 = "Nx4V560";
        public const string NX4V570 = "Nx4V570";
        public const string NX4V580 = "Nx4V580";

        /// <summary>
        /// Same six versions as NX310, with the model part "Nx410".
        /// </summary>
        public const string NX410V100 = "Nx410V100";
        public const string NX410V110 = "Nx410V110";
        public const string NX410V120 = "Nx410V120";
        public const string NX410V130 = "Nx410V130";
        public const string NX410V140 = "Nx410V140";
        public const string NX410V210 = "Nx410V210";

        public const string NX510V100 = "Nx510V100";
        public const string NX510V110 = "Nx510V110";
        public const string NX510V120 = "Nx510V120";
        public const string NX510V130 = "Nx510V130";
        public const string NX510V140 = "Nx510V140";
        /// <summary>
        /// This is the last constant. Nothing in this class lists or enumerates the version
        /// strings, so adding a version only means adding one more constant.
        /// </summary>
        public const string NX510V210 = "Nx510V210";

        #endregion
    }
}
