/*
 * Answers yes/no questions about which features, screens and panels apply to the connected
 * recorder, based on the model in RecType, the integer value of RecVersion and, in a few methods,
 * the process-wide country destination setting or ActMode. Each method only reads that state and
 * returns a flag, so the methods can be called in any order, and each answer reflects the state at
 * the moment of the call. Most follow one shape: a switch over the model with a per-model minimum
 * version, where any model not matched falls through to a fixed default. The nested PropKindId
 * enum lists property key IDs, ending in a count marker.
 */
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.PropEditorNX
{
    /// <summary>
    /// PropEditorNXメインアプリケーション
    /// </summary>
    public partial class PropEditorNXMainModel
    {
        #region プロパティのキーID
        /// <summary>
        /// プロパティのキーID
        /// </summary>
        enum PropKindId
        {
            /// <summary>
            /// ユーザー登録　ユーザー名
            /// </summary>
            USRAddUserUserName = 0,
            /// <summary>
            /// ユーザー登録　パスワード
            /// </summary>
            USRAddUserPassword,
            /// <summary>
            /// ユーザー登録　登録区分
            /// </summary>
            USRAddUserReg,
            /// <summary>
            /// ユーザー登録　レベル
            /// </summary>
            USRAddUserLevel,
            /// <summary>
            /// ユーザー登録　監視開始
            /// </summary>
            USRAddUserStartMoni,
            /// <summary>
            /// カメラ分割モード
            /// </summary>
            USRUserCamPartitionMode,
            /// <summary>
            /// 個別カメラグループ
            /// </summary>
            USRUserCamPartitionCam,

            /// <summary>
            /// Members count up from 0 without gaps, so Max evaluates to 7, the number of keys
            /// above it. It stays equal to the key count only if new keys are inserted before it.
            /// </summary>
            Max,
        }
        #endregion

        /// <summary>
        /// 認証(DST)サポート確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedAuthentication()
        {
            // The minimum version value is 5 for NX400, 3 for NX300 and 4 for NX200, while NX100
            // qualifies at any version. For example, NX300 with version value 2 fails its check,
            // breaks out of the switch and gets false.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    // A failed check breaks out of the switch rather than returning, so it reaches
                    // the shared false at the end. Any RecType without a case also ends up there.
                    if ((int)RecVersion >= 5) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 3) { return true; }
                    break;

                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 4) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    // NX100 returns true without reading RecVersion.
                    return true;

            }

            // Reached by every failed version check and by any RecType not listed above.
            return false;
        }

        /// <summary>
        /// 内蔵音声(AAC)サポート確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedAacLc()
        {
            // NX300 and NX100 are supported at any version, NX200 from version value 2 and NX400
            // from 3. Is_SupportShortTimePray, Is_SupportCorridorPanel and IsDisp_SubStreamRecView
            // use the same table, but each keeps its own copy, so changing one leaves the others
            // as they are.
            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 2) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    return true;

                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 3) { return true; }
                    break;
                case Define.NvRecType.NX100:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 緊急録画サポート確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        private bool IsSupportedEmergencyRec()
        {
            // Private, so only code in this class can call it. The minimum version values are 6
            // for NX200, 5 for NX300, 7 for NX400 and 2 for NX100. IsSupportedMntOthMaintainAspect
            // uses the same four values.
            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 6) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 5) { return true; }
                    break;

                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 7) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 2) { return true; }
                    break;
            }

            return false;
        }

        /// <summary>
        /// 疑似録画最長追加対応確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        private bool IsSupportedEveRecExtend()
        {
            // Private like IsSupportedEmergencyRec. The minimum version values are 14 for NX200,
            // 13 for NX300, 15 for NX400 and 9 for NX100. For example, NX100 at value 9 passes and
            // NX100 at 8 fails.
            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 14) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 13) { return true; }
                    break;

                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 15) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 9) { return true; }
                    break;
            }

            return false;
        }

        /// <summary>
        /// 短時間帯パレットサポート有無
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool Is_SupportShortTimePray()
        {
            // Same model and version table as IsSupportedAacLc. Any RecType without a case gets
            // false.
            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 2) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    return true;

                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 3) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 他機種　NX100パネル表示
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool Is_MntOthPanel_NX100()
        {
            // Only the model is checked and RecVersion is ignored, so every NX100 version gets
            // true and every other RecType gets false.
            if (RecType == Define.NvRecType.NX100)
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// 廊下サポート　サポート有無
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool Is_SupportCorridorPanel()
        {
            // Same table as IsSupportedAacLc: NX200 from 2, NX400 from 3, and NX300 and NX100 at
            // any version.
            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 2) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    return true;

                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 3) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Tパネルサポート有無
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool Is_SupportTPanel()
        {
            // Collects the result in ret and returns once at the end, which gives the same outcome
            // as the early-return style used elsewhere.
            bool ret = false;

            // The minimum version values are 5 for NX200, 4 for NX300, 6 for NX400 and 2 for
            // NX100. IsDisp_CamPartition uses the same values except that it accepts every NX100
            // version.
            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 5) { ret = true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 4) { ret = true; }
                    break;

                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 6) { ret = true; }
                    break;

                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 2) { ret = true; }
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 他機種の他切り替えビューパネルの24本　非表示
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool IsMntOthSelPanel24_Visible()
        {
            // Visibility defaults to true, the opposite of most methods here. So any RecType
            // without a case, including NX300 and NX400, shows the 24-channel panel.
            bool isVisible = true;

            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    // Reads the shared country destination on every call. NX200 hides the panel
                    // only for the JPN destination and shows it for all others.
                    if ((AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.JPN))
                    {//国内
                        isVisible = false;
                    }
                    break;

                case Define.NvRecType.NX100:
                    // NX100 hides the panel whatever its destination or version.
                    isVisible = false;
                    break;
            }

            return isVisible;
        }

        /// <summary>
        /// 他機種の他切り替えビューパネルの32本　非表示
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool IsMntOthSelPanel32_Visible()
        {
            // Like the 24-channel check, visibility defaults to true and only NX200 and NX100 can
            // hide the panel.
            bool isVisible = true;

            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    // Here NX200 hides the panel for both the JPN and IP destinations. Any other
                    // destination keeps it visible.
                    if ((AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.JPN)
                        || (AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.IP))
                    {//国内　IP
                        isVisible = false;
                    }
                    break;

                case Define.NvRecType.NX100:
                    isVisible = false;
                    break;
            }

            return isVisible;
        }

        /// <summary>
        /// 他機種の他切り替えビューパネルの64本　非表示
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool IsMntOthSelPanel64_Visible()
        {
            // Starts as visible but is cleared for every RecType other than NX400, so in effect
            // only NX400 shows the 64-channel panel, at any version.
            bool isVisible = true;

            if (RecType != Define.NvRecType.NX400)
            {
                isVisible = false;
            }

            return isVisible;
        }

        /// <summary>
        /// モニタWebブラウザ表示対応
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedMonitorWebBrowserView()
        {
            // Only NX100 is excluded. Every other RecType, including any without a case elsewhere,
            // gets true. IsSupportedDetectPowerOff, IsSupportedNetSetPCPort and
            // IsSupportedPortForwarding make the same split.
            if (RecType == Define.NvRecType.NX100)
            {// NX100
                return false;
            }

            return true;
        }

        /// <summary>
        /// PAL/NTSCサポート
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedVideoFormat()
        {
            // Both conditions must hold to refuse: NX100 with a version value of 8 or lower gets
            // false, NX100 from 9 gets true, and every other model gets true at any version. For
            // example, NX100 at 8 gives false and NX100 at 9 gives true.
            if ((RecType == Define.NvRecType.NX100) && ((int)RecVersion <= 8))
            {// NX100
                return false;
            }

            return true;
        }

        /// <summary>
        /// 外部電断検知
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedDetectPowerOff()
        {
            // Same NX100-only exclusion as IsSupportedMonitorWebBrowserView. RecVersion is not
            // read.
            if (RecType == Define.NvRecType.NX100)
            {// NX100
                return false;
            }

            return true;
        }

        /// <summary>
        /// スポット2サポート確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool Is_Spot2nd()
        {
            // NX200 needs version value 2, while NX300 and NX100 qualify at any version. NX400 has
            // no case, so it falls through to false at every version. IsAlarmEventFaceAlarm gives
            // the same answers.
            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 2)
                    {
                        return true;
                    }
                    break;
                case Define.NvRecType.NX300:
                    return true;
                case Define.NvRecType.NX100:
                    return true;
            }

            return false;
        }
        
        /// <summary>
        /// PC設定　LAN2対応確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedNetSetPCPort()
        {
            // NX100 is refused at every version, and any other RecType is accepted.
            if (RecType == Define.NvRecType.NX100)
            {// NX100
                return false;
            }

            return true;
        }

        /// <summary>
        /// ポートフォワーディング対応確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedPortForwarding()
        {
            // Same split as IsSupportedNetSetPCPort: only NX100 is refused.
            if (RecType == Define.NvRecType.NX100)
            {// NX100
                return false;
            }

            return true;
        }

        /// <summary>
        /// SNMP対応確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedSNMPSetting()
        {
            // ret stays false unless a case sets it. The minimum version values are 11 for NX400,
            // 9 for NX300, 10 for NX200 and 5 for NX100.
            bool ret = false;

            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 11) { ret = true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 9) { ret = true; }
                    break;

                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 10) { ret = true; }
                    break;

                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 5) { ret = true; }
                    break;

                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// SNMPv3対応確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedSNMPv3()
        {
            // No case reads RecVersion. NX400, NX300 and NX200 depend only on the shared country
            // destination, and NX100 is always accepted.
            bool ret = false;

            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    // Accepted only for the IP, JPN or OTH destination, so EXP or any other
                    // destination value leaves ret false. The same three-way test is repeated for
                    // NX300 and NX200.
                    if ((AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.IP)
                     || (AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.JPN)
                     || (AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.OTH)
                    )
                    {
                        ret = true;
                    }
                    break;

                case Define.NvRecType.NX300:
                    if ((AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.IP)
                     || (AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.JPN)
                     || (AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.OTH)
                    )
                    {
                        ret = true;
                    }
                    break;

                case Define.NvRecType.NX200:
                    if ((AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.IP)
                     || (AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.JPN)
                     || (AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.OTH)
                    )
                    {
                        ret = true;
                    }
                    break;

                case Define.NvRecType.NX100:
                    ret = true;
                    break;

                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// PCシステムリダイレクト(アスペクト比対応)サポート確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedMntOthMaintainAspect()
        {
            // Same minimum version values as IsSupportedEmergencyRec: 7 for NX400, 5 for NX300, 6
            // for NX200 and 2 for NX100.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 7) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 5) { return true; }
                    break;

                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 6) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 2) { return true; }
                    break;

                default:
                    break;
            }

            return false;
        }

        /// <summary>
        /// スタティックルートサポート
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedStaticRoute()
        {
            // NX400, NX300 and NX200 use the same minimum version values as
            // IsSupportedAuthentication (5, 3 and 4).
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 5) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 3) { return true; }
                    break;

                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 4) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    // Refuses NX100 at every version, which differs from
                    // IsSupportedAuthentication. It returns the same false that falling through
                    // would give.
                    return false;
            }

            return false;
        }

        /// <summary>
        /// 省電力モードサポート
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedHddPowerSavingMode()
        {
            // NX400 from version value 3 and NX300 at any version. NX200 and NX100 have no case,
            // so they are always refused.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 3) { return true; }
                    break;
                case Define.NvRecType.NX300:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 安全シャットダウン設定サポート
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSysMngSafeShutdownTime()
        {
            // Only NX400 is accepted, at any version. Every other model gets false.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 映像異常のサポート確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsAlarmEventFaceAlarm()
        {
            // Same answers as Is_Spot2nd: NX200 from 2, NX300 and NX100 at any version, and NX400
            // never.
            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 2)
                    {
                        return true;
                    }
                    break;

                case Define.NvRecType.NX300:
                    return true;

                case Define.NvRecType.NX100:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 高画質モードのサポート確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedHighImageMode()
        {
            // NX400 has no case, so it is refused at every version. The other models use the same
            // minimum values as IsSupportedEmergencyRec: 5 for NX300, 6 for NX200 and 2 for NX100.
            switch (RecType)
            {
                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 5) { return true; }
                    break;

                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 6) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 2) { return true; }
                    break;
            }

            return false;
        }

        /// <summary>
        /// AI対応カメラのサポート確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedAICamera()
        {
            // The minimum version values are 12 for NX400, 10 for NX300, 11 for NX200 and 6 for
            // NX100. IsDisp_AIPrivacyGuard applies the same values after its own destination
            // check.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 12) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 10) { return true; }
                    break;

                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 11) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 6) { return true; }
                    break;
            }

            return false;
        }

        /// <summary>
        /// PoE電力不足のサポート確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedPoeSupErrDetect()
        {
            // Only NX100 from version value 7 is accepted. The default case sends every other
            // model to false.
            switch (RecType)
            {
                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 7) { return true; }
                    break;

                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// レベル外部接続セキュリティ機能対応
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedExtSecTSL()
        {
            // The minimum version values are 13 for NX400, 11 for NX300, 12 for NX200 and 7 for
            // NX100.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 13) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 11) { return true; }
                    break;

                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 12) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 7) { return true; }
                    break;

                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// レベル外部接続セキュリティ機能対応(1.3対応ver以降)
        /// ネットワーク画面に設定を持てる
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedExtSecTSL13()
        {
            // Reads no model, version or destination, so the result is false for every recorder.
            // Anything gated on this method stays off.
            bool isVisible = false;

            return isVisible;
        }

        /// <summary>
        /// ネットワーク>SNMP管理対応 - SNMPサーバ指定：IPアドレス又はサブネットワークを可能に対応
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedNwSnmpSubNetOnly()
        {
            // The minimum version values are 14 for NX400, 12 for NX300, 13 for NX200 and 8 for
            // NX100, each one step above IsSupportedExtSecTSL.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 14) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 12) { return true; }
                    break;

                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 13) { return true; }
                    break;

                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 8) { return true; }
                    break;

                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// 疑似録画開始時刻/終了時刻設定対応
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupportedChangeble()
        {
            // The minimum version values are 17 for NX400, 15 for NX300, 16 for NX200 and 11 for
            // NX100. IsSupporteFTP uses the same values with the answers reversed.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 17) { return true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 15) { return true; }
                    break;

                case Define.NvRecType.NX200:
                    // For NX200, a version that passes the threshold is still refused when it
                    // equals exactly Nx4V450. Every other passing version gets true.
                    if ((int)RecVersion >= 16) 
                    {
                        // V4.50は非対応
                        if (RecVersion == Define.NvRecVersion.Nx4V450)
                        {
                            return false;
                        }
                        return true;
                    }
                    break;

                case Define.NvRecType.NX100:
                    // For NX100, a passing version is still refused when it equals exactly
                    // Nx4V400.
                    if ((int)RecVersion >= 11) 
                    {
                        // V4.00は非対応
                        if (RecVersion == Define.NvRecVersion.Nx4V400)
                        {
                            return false;
                        }
                        return true;
                    }
                    break;

                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// FTPのサポート確認
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsSupporteFTP()
        {
            // The logic runs in reverse: the default is true, and reaching the same thresholds as
            // IsSupportedChangeble turns it false. A model that passes its IsSupportedChangeble
            // threshold is therefore refused here, and any RecType without a case keeps FTP.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    // For example, NX400 at value 16 keeps FTP, while at 17 it loses FTP and gains
                    // the start and end time setting in IsSupportedChangeble.
                    if ((int)RecVersion >= 17) { return false; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 15) { return false; }
                    break;

                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 16) { return false; }
                    break;

                case Define.NvRecType.NX100:
                    // An NX100 at Nx4V400 that is at or above 11 gets false both here and from
                    // IsSupportedChangeble.
                    if ((int)RecVersion >= 11) { return false; }
                    break;

                default:
                    break;
            }
            // Reached by versions below every threshold and by any RecType without a case.
            return true;
        }

        /// <summary>
        /// ユーザー最大登録最上限件数の拡張対応
        /// </summary>
        /// <returns>ture ：サポート</returns>
        public bool IsMaxUserEntry256()
        {
            // NX400のみ対応
            switch (RecType)
            {
                // Only NX400 from version value 19 is accepted. The default case refuses every
                // other model at any version.
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 19) { return true; }
                    break;
                default:
                    break;
            }
            return false;
        }

        /// <summary>
        /// カメラ画像詳細設定の表示可否
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool IsDisp_CamAdvancedSettingView()
        {
            // The minimum version values are 9 for NX400, 7 for NX300, 8 for NX200 and 3 for
            // NX100.
            bool isVisible = false; 

            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 9) { isVisible = true; }
                    break;
                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 7) { isVisible = true; }
                    break;
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 8) { isVisible = true; }
                    break;
                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 3) { isVisible = true; }
                    break;
            }

            return isVisible;
        }

        /// <summary>
        /// ビューの表示可否
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool IsDisp_SmartCodingView()
        {
            // The ASM action mode is checked before the model, so in that mode the view is hidden
            // for every recorder.
            if (ActMode == Define.ActionMode.ASM)
            {
                return false;
            }

            bool isVisible = false;

            // Outside ASM mode, NX200, NX300 and NX100 show the view at any version and NX400
            // needs version value 3. Any other RecType stays hidden.
            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    isVisible = true;
                    break;
                case Define.NvRecType.NX300:
                    isVisible = true;
                    break;
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 3) { isVisible = true; }
                    break;
                case Define.NvRecType.NX100:
                    isVisible = true;
                    break;
            }
            return isVisible;
        }

        /// <summary>
        /// サブストリーム画面
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool IsDisp_SubStreamRecView()
        {
            // Same model and version table as IsSupportedAacLc.
            bool isVisible = false;

            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 2) { isVisible = true; }
                    break;
                case Define.NvRecType.NX300:
                    isVisible = true;
                    break;
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 3) { isVisible = true; }
                    break;
                case Define.NvRecType.NX100:
                    isVisible = true;
                    break;
            }

            return isVisible;
        }

        /// <summary>
        /// かくしカメラ映像の取得録画
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool IsDisp_OutsideRecView()
        {
            // Only NX400 shows this view, at any version.
            if (RecType == Define.NvRecType.NX400)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 業務メニュー
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool IsDisp_BusinessView()
        {
            // NX200 needs version value 2, and NX300 and NX100 show the view at any version.
            bool isVisible = false;

            switch (RecType)
            {
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 2) { isVisible = true; }
                    break;
                case Define.NvRecType.NX300:
                    isVisible = true;
                    break;
                case Define.NvRecType.NX400:
                    // NX400 is set to false explicitly, which matches the starting value, so it is
                    // hidden at every version.
                    isVisible = false;
                    break;
                case Define.NvRecType.NX100:
                    isVisible = true;
                    break;
            }

            return isVisible;
        }

        /// <summary>
        /// グループ分割　個別カメラグループ
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool IsDisp_CamPartition()
        {
            bool isVisible = false;

            // NX400 from version value 6, NX300 from 4 and NX200 from 5 match Is_SupportTPanel.
            // NX100, however, is shown here at every version.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 6) { isVisible = true; }
                    break;

                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 4) { isVisible = true; }
                    break;

                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 5) { isVisible = true; }
                    break;

                case Define.NvRecType.NX100:
                    // NX100 is shown without reading RecVersion.
                    isVisible = true;
                    break;

                default:
                    break;
            }

            return isVisible;
        }

        /// <summary>
        /// AIプライバシーガードの表示可否
        /// </summary>
        /// <returns>ture ：表示</returns>
        public bool IsDisp_AIPrivacyGuard()
        {
            bool isVisible = false;

            // The EXP destination is checked before the model, so it hides the view for every
            // recorder and version.
            if(AcCommon.SharedInstance.CountryDestinationType == AcCommon.SystemAdmin.CountryDestinationTypes.EXP)
            {//輸出
                return false;
            }

            // Past the destination check, the minimum version values match IsSupportedAICamera
            // (12, 10, 11 and 6). Whenever this returns true, IsSupportedAICamera returns true as
            // well.
            switch (RecType)
            {
                case Define.NvRecType.NX400:
                    if ((int)RecVersion >= 12) { isVisible = true; }
                    break;
                case Define.NvRecType.NX300:
                    if ((int)RecVersion >= 10) { isVisible = true; }
                    break;
                case Define.NvRecType.NX200:
                    if ((int)RecVersion >= 11) { isVisible = true; }
                    break;
                case Define.NvRecType.NX100:
                    if ((int)RecVersion >= 6) { isVisible = true; }
                    break;
            }

            // False for the EXP destination, for versions below the threshold and for any RecType
            // without a case.
            return isVisible;
        }
    }
}
