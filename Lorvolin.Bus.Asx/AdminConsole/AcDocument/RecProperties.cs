/*
 * Stores recorder settings as values keyed by an integer property ID plus two indexes, with a
 * definition per ID that sets kind, array lengths, range, options and text length. Subclasses
 * override InitFuncs and call the Define methods, SetIpAddrId, SetCameraEntryId and
 * DefineCameraDependent to describe a model. Callers then use the GetValue, SetValue and
 * CheckValue overloads, which all pass through Def, CheckIndex, Read and Write. Values live in one
 * dictionary whose long key packs the ID and both indexes, so GetAllValues can list them in order
 * for file output and LoadValue can refill them without checks. An ID used without a definition
 * gets one on first use, and the kind chosen by that first call stays.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.ErrCode;

namespace Lorvolin.Bus.AdminConsole.AcDocument
{
    /// <summary>
    /// レコーダー設定プロパティ（数値のプロパティIDと最大2次元の添字で値を管理する）。
    /// 機種・バージョンごとのサブクラスが InitFuncs で既定値・範囲・選択肢を定義する。
    /// 定義の無いIDは最初に使われたときに既定の属性（範囲無し・配列長 DefaultArrayLength）で作られる。
    /// </summary>
    public class RecProperties
    {
        #region 公開型
        /// <summary>
        /// ユーザー管理系のプロパティID（各ページ共通）
        /// </summary>
        public enum PropRecKind
        {
            /// <summary>
            /// Each member after an explicit value is one more than the previous member, so
            /// inserting a member in the middle renumbers every later ID and changes what stored
            /// files mean.
            /// </summary>
            RecAdmin = 9001,            //!< 管理者（配列）
            RecUser,                    //!< 一般ユーザー（配列）
            RecUsrName2,                //!< ユーザー名
            RecUsrPassword2,            //!< パスワード
            UsrLevel,                   //!< ユーザーレベル
            UsrPriority,                //!< 優先度
            UsrStartMonitor,            //!< 監視開始カメラ
            RecUsrCamTbl,               //!< 管理者のカメラ分割
            UsrUserCamTbl,              //!< 一般ユーザーのカメラ分割
            /// <summary>
            /// An explicit value starts a new run, so PROP_REC_DEF_MAX_CH_FACE is 9202 whatever
            /// precedes it.
            /// </summary>
            PROP_REC_DEF_MAX_CH = 9201,     //!< 最大カメラ登録数
            PROP_REC_DEF_MAX_CH_FACE,       //!< 顔認証カメラの最大登録数
            // 機器登録・設定ファイル編集（035 RecorderBinFileComponent）が読み書きするプロパティID
            ADDR_IP = 9301,
            /// <summary>
            /// ADDR_IP is 9301 and each following name adds one, e.g. ADDR_MAC is 9302 and
            /// AlarmEvtRecChid is 9303.
            /// </summary>
            ADDR_MAC,
            AlarmEvtRecChid,
            CAMERA_HTTP_PORT,
            CAMERA_LOG_ID,
            CAMERA_LOG_PASS,
            CAMERA_MODEL,
            CAMERA_PRODUCT_NAME,
            CAMERA_TITLE,
            CAMERA_VIEWMODE,
            CamCatalogName,
            CamIpAddress,
            CamName,
            CamRegistered,
            CommDevName,
            EventRec,
            EventRecordingEndHour,
            EventRecordingEndMin,
            EventRecordingHour,
            EventRecordingMin,
            Evt2NoticeMarkIdx,
            Evt_Child,
            IpAddress,
            LINKED_CAMERA_CH,
            LINKED_MIC_CH,
            Language,
            Mask,
            MobileSR,
            MobileSR1,
            ModelName,
            MrcArkSSMTPSetting,
            NExtraMarkChid,
            NExtraRecStart,
            NExtraRecStartDay,
            NV_REC_AUDIO,
            NV_REC_BITRATE,
            NV_REC_QUALITY,
            NV_REC_RATE,
            NvAudio,
            NvFrameRate,
            NvPairingCam,
            NvPostRecTime,
            NvPreRecTime,
            NvQuality,
            NvResolution,
            NvTimerEndHour,
            NvTimerEndMin,
            OtherConfig1,
            OtherConfig4,
            OtherConfig5,
            OtherConfig6,
            OtherConfig7,
            OtherConfig8,
            OtherConfig9,
            PairDbSeqNO,
            PostRecTime,
            PreExtraRecStart,
            PreExtraRecStartDay,
            PreRecTime,
            PropRecRec,
            PrvPai,
            REC_AUDIO,
            REC_BITRATE,
            REC_QUALITY,
            REC_RATE,
            RecScheEndHour,
            RecScheEndMin,
            RecScheFromHour,
            RecScheFromMin,
            Recommended,
            Recording,
            Registered,
            Regular,
            Rrg_Child,
            SMART_CODING_SETTING_FLAG,
            SchedulePool,
            TimeZone,
            Timer,
            TimerEndHour,
            TimerEndMin,
            TimerFromMin,
            TimerHour,
            TimerMin,
            TmpSSMTPSetting,
            Validate,
            daylight1Time,
            displayDateFormat,
            displayTimeFormat,
            ndRegCameraIDNo,
            ndRegCameraIP,
            ndRegCameraMaker,
            ndRegCameraModel,
            ndRegCameraName,
            ndRegCameraPassword,
            ndRegCameraUser,
            regCameraDispCatalogName,
            regCameraIP,
            regCameraInputfps,
            regCameraMacAddress,
            regCameraMaker,
            regCameraPassword,
            regCameraStreamType,
            regCameraUser,
            regLinkedCameraCh,
            selectedLangID,
            selectedTimeZone,
            /// <summary>
            /// viewerLang ends this run; IDs appended after it leave every existing number
            /// unchanged.
            /// </summary>
            viewerLang,
        }

        /// <summary>
        /// 登録カメラの機種区分（カメラ機種・圧縮の組み合わせ値の区分）
        /// </summary>
        public enum RecRegstCam
        {
            /// <summary>未登録</summary>
            None = -1,
            /// <summary>アナログカメラ（ネットワークポート無し）</summary>
            Analog = 0,
        }

        /// <summary>
        /// 値の種類
        /// </summary>
        public enum ValueKinds
        {
            /// <summary>
            /// The kind decides conversion in Write: Int and Bool hold numbers, while String and
            /// IpAddress hold text.
            /// </summary>
            Int,
            Bool,
            String,
            IpAddress,
        }

        /// <summary>
        /// ファイルに書く1件の値
        /// </summary>
        public struct PropValue
        {
            /// <summary>
            /// Id, Index1 and Index2 are unpacked from the store key; Value is the stored object
            /// exactly as held, without conversion.
            /// </summary>
            public int Id;
            public int Index1;
            public int Index2;
            public object Value;
        }
        #endregion

        #region 定義
        /// <summary>
        /// プロパティ定義
        /// </summary>
        protected class PropDef
        {
            /// <summary>
            /// Length1 and Length2 bound the two indexes; Min and Max apply to numeric checks,
            /// MaxLen to text length, and Options on a declared definition replaces the range check
            /// with a membership test.
            /// </summary>
            public ValueKinds Kind = ValueKinds.Int;
            public int Length1 = 1;
            public int Length2 = 1;
            public int Min = int.MinValue;
            public int Max = int.MaxValue;
            public int MaxLen = 255;
            /// <summary>
            /// Read returns this when no value is stored; auto-created String definitions use an
            /// empty string, all others keep 0.
            /// </summary>
            public object Default = 0;
            public int[] Options = null;
            public string[] OptionTexts = null;
            /// <summary>
            /// True only for definitions made by the Define methods; only undeclared definitions
            /// grow in Grow, and CheckInt consults Options only when this is true.
            /// </summary>
            public bool Declared = false;
        }

        /// <summary>定義の無い配列プロパティの既定の長さ</summary>
        public const int DefaultArrayLength = 16;

        /// <summary>
        /// One definition per ID, made by a Define call or created on demand by Def.
        /// </summary>
        private readonly Dictionary<int, PropDef> m_defs = new Dictionary<int, PropDef>();
        /// <summary>
        /// A missing key means the element is unset, and reads fall back to the definition's
        /// Default.
        /// </summary>
        private readonly Dictionary<long, object> m_values = new Dictionary<long, object>();
        /// <summary>
        /// IsChanged is only a flag for callers; Write, Erase and LoadValue do not touch it.
        /// </summary>
        private bool m_isChanged = false;
        /// <summary>
        /// -1 means no IP property has been chosen, so GetIpAddr returns an empty string.
        /// </summary>
        private int m_ipAddrId = -1;
        /// <summary>
        /// IDs whose row for a camera AdjustRegCamSetting erases when that camera's model or
        /// address changes.
        /// </summary>
        private readonly List<int> m_camDependentIds = new List<int>();
        /// <summary>
        /// -1 turns off the registration marking in AdjustRegCamSetting.
        /// </summary>
        private int m_camEntryId = -1;

        /// <summary>カメラ機種値：機種 × この値 ＋ 圧縮</summary>
        public const int CamModelCompressBase = 100;
        #endregion

        #region プロパティ
        /// <summary>
        /// 変更フラグ
        /// </summary>
        public bool IsChanged
        {
            get { return m_isChanged; }
            set { m_isChanged = value; }
        }

        /// <summary>
        /// ファイルに書く機種名（ヘッダー）
        /// </summary>
        public virtual string ModelName
        {
            // Defaults to the runtime class name, so each subclass gets its own model name unless
            // it overrides this property.
            get { return GetType().Name; }
        }
        #endregion

        #region 初期化
        /// <summary>
        /// プロパティ定義と既定値を初期化する
        /// </summary>
        /// <param name="setDefault">true: 値を既定値に戻す</param>
        public virtual void InitFuncs(bool setDefault)
        {
            // Only values are cleared; definitions already in m_defs, including ones created on
            // demand, stay in place, and with false nothing changes here.
            if (setDefault)
            {
                m_values.Clear();
            }
        }

        /// <summary>
        /// 数値プロパティを定義する
        /// </summary>
        protected void DefineInt(int id, int min, int max, int defaultValue, int length1 = 1, int length2 = 1, int[] options = null, string[] optionTexts = null)
        {
            // Redefining an ID replaces the whole definition, including lengths that an earlier
            // undeclared definition had grown.
            m_defs[id] = new PropDef { Kind = ValueKinds.Int, Min = min, Max = max, Default = defaultValue, Length1 = length1, Length2 = length2, Options = options, OptionTexts = optionTexts, Declared = true };
        }

        /// <summary>
        /// ON/OFF プロパティを定義する
        /// </summary>
        protected void DefineBool(int id, bool defaultValue, int length1 = 1)
        {
            // Bools use 0 and 1 with the fixed texts OFF and ON, so GetString(id, true) gives
            // "ON".
            m_defs[id] = new PropDef { Kind = ValueKinds.Bool, Min = 0, Max = 1, Default = defaultValue, Length1 = length1, Options = new int[] { 0, 1 }, OptionTexts = new string[] { "OFF", "ON" }, Declared = true };
        }

        /// <summary>
        /// 文字列プロパティを定義する
        /// </summary>
        protected void DefineString(int id, int maxLen, string defaultValue, int length1 = 1, int length2 = 1)
        {
            // Range and options keep their defaults; in CheckValue only MaxLen limits the text.
            m_defs[id] = new PropDef { Kind = ValueKinds.String, MaxLen = maxLen, Default = defaultValue, Length1 = length1, Length2 = length2, Declared = true };
        }

        /// <summary>
        /// IPアドレス（"a.b.c.d"）プロパティを定義する
        /// </summary>
        protected void DefineIpAddress(int id, string defaultValue, int length1 = 1)
        {
            m_defs[id] = new PropDef { Kind = ValueKinds.IpAddress, MaxLen = 15, Default = defaultValue, Length1 = length1, Declared = true };
        }

        /// <summary>
        /// 保存ファイル名に使う本体IPアドレスのプロパティIDを指定する
        /// </summary>
        protected void SetIpAddrId(int id)
        {
            // GetIpAddr returns the value at index 0,0 of this ID.
            m_ipAddrId = id;
        }
        #endregion

        #region 値の取得
        /// <summary>
        /// The shorter overloads pass index 0 for each missing index.
        /// </summary>
        public int GetValue(int id, ref int value) { return GetValue(id, 0, 0, ref value); }
        public int GetValue(int id, int index1, ref int value) { return GetValue(id, index1, 0, ref value); }
        public int GetValue(int id, int index1, int index2, ref int value)
        {
            object raw;
            // Read returns the stored value or the Default, so an unset element still gives OK;
            // value is left unchanged only when the index check fails.
            int ret = Read(id, index1, index2, out raw);
            if (Result.ENUM_IM_OK == ret)
            {
                // ToInt turns stored text into a number and gives 0 when it does not parse, e.g.
                // "12" becomes 12 and "abc" becomes 0.
                value = ToInt(raw);
            }
            return ret;
        }

        public int GetValue(int id, ref bool value) { return GetValue(id, 0, 0, ref value); }
        public int GetValue(int id, int index1, ref bool value) { return GetValue(id, index1, 0, ref value); }
        public int GetValue(int id, int index1, int index2, ref bool value)
        {
            object raw;
            int ret = Read(id, index1, index2, out raw);
            if (Result.ENUM_IM_OK == ret)
            {
                // Any non-zero stored number reads as true; text such as "ON" parses to 0 and so
                // reads as false.
                value = 0 != ToInt(raw);
            }
            return ret;
        }

        public int GetValue(int id, ref string value) { return GetValue(id, 0, 0, ref value); }
        public int GetValue(int id, int index1, ref string value) { return GetValue(id, index1, 0, ref value); }
        public int GetValue(int id, int index1, int index2, ref string value)
        {
            object raw;
            int ret = Read(id, index1, index2, out raw);
            if (Result.ENUM_IM_OK == ret)
            {
                // Stored numbers become invariant text, and bools become "1" or "0".
                value = ToText(raw);
            }
            return ret;
        }

        // PropRecKind と out で読む形（035 RecorderBinFileComponent.SettingsRead.cs）。3 添字の形の先頭（機器単位、呼び出しは常に 0）は
        // ストアに無いので捨て、残りの 2 添字で読む。読めないときは型の既定値（文字列は空）を返す。
        public int GetValue(PropRecKind id, out int value) { return GetValue(id, 0, 0, out value); }
        public int GetValue(PropRecKind id, int index1, out int value) { return GetValue(id, index1, 0, out value); }
        public int GetValue(PropRecKind id, int unit, int index1, int index2, out int value) { return GetValue(id, index1, index2, out value); }
        public int GetValue(PropRecKind id, int index1, int index2, out int value) { value = 0; return GetValue((int)id, index1, index2, ref value); }
        public int GetValue(PropRecKind id, out bool value) { return GetValue(id, 0, 0, out value); }
        public int GetValue(PropRecKind id, int index1, out bool value) { return GetValue(id, index1, 0, out value); }
        public int GetValue(PropRecKind id, int index1, int index2, out bool value) { value = false; return GetValue((int)id, index1, index2, ref value); }
        public int GetValue(PropRecKind id, out string value) { return GetValue(id, 0, out value); }
        public int GetValue(PropRecKind id, int index1, out string value) { value = string.Empty; return GetValue((int)id, index1, 0, ref value); }
        public int GetValue(PropRecKind id, int index1, out byte[] value)
        {
            // SetValue(byte[]) が保存する "00-11-22-33-44-55" を戻す（空なら 6 バイトの 0）
            string text = string.Empty;
            int ret = GetValue((int)id, index1, 0, ref text);
            // A stored array whose length is not six cannot come back, e.g. four bytes stored as
            // "0A-0B-0C-0D" leave eight hex digits and ToByteArry throws FormatException.
            value = string.IsNullOrEmpty(text) ? new byte[6] : ConvertMAC.ToByteArry(text);
            return ret;
        }
        /// <summary>
        /// unit is ignored, so every unit writes the same stored element.
        /// </summary>
        public int SetValue(int id, int unit, int index1, int index2, int value) { return SetValue(id, index1, index2, value); }
        public int SetValue(PropRecKind id, int index1, int value) { return SetValue((int)id, index1, 0, value); }
        public int SetValue(PropRecKind id, int index1, string value) { return SetValue((int)id, index1, 0, value); }
        /// <summary>
        /// Goes to the byte[] overload, which stores the bytes as hyphenated hex text.
        /// </summary>
        public int SetValue(PropRecKind id, int index1, byte[] value) { return SetValue((int)id, index1, value); }

        /// <summary>
        /// 配列の長さ（1次元目）を取得する
        /// </summary>
        public int GetArrayLength(int id, ref int length)
        {
            // An unknown ID gets an undeclared Int definition here with length DefaultArrayLength
            // (16), and later uses may grow it.
            length = Def(id, ValueKinds.Int).Length1;
            return Result.ENUM_IM_OK;
        }

        /// <summary>
        /// 配列の要素が未設定か
        /// </summary>
        public int IsEmpty(int id, int index1, ref bool isEmpty)
        {
            PropDef def = Def(id, ValueKinds.Int);
            // Only the first index is checked, and unlike CheckIndex this does not grow undeclared
            // definitions, so an index at or past Length1 returns INDEX_RANGE_ERR.
            if (index1 < 0 || def.Length1 <= index1)
            {
                return (int)Result.ID.INDEX_RANGE_ERR;
            }
            isEmpty = true;
            // The row counts as set if any second-index slot has a stored value, e.g. a row where
            // only index2 3 is set is not empty.
            for (int j = 0; j < def.Length2; j++)
            {
                if (m_values.ContainsKey(Key(id, index1, j)))
                {
                    isEmpty = false;
                    break;
                }
            }
            return Result.ENUM_IM_OK;
        }

        /// <summary>
        /// 2次元配列の要素が未設定か
        /// </summary>
        public int IsEmpty(int id, int index1, int index2, ref bool isEmpty)
        {
            PropDef def = Def(id, ValueKinds.Int);
            int ret = CheckIndex(def, index1, index2);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            // Unset means no stored key, even though a read would still return the Default.
            isEmpty = !m_values.ContainsKey(Key(id, index1, index2));
            return Result.ENUM_IM_OK;
        }

        /// <summary>
        /// 配列の要素を削除（未設定に）する
        /// </summary>
        public int Erase(int id, int index1)
        {
            PropDef def = Def(id, ValueKinds.Int);
            if (index1 < 0 || def.Length1 <= index1)
            {
                return (int)Result.ID.INDEX_RANGE_ERR;
            }
            // Removes every second-index slot of the row, so later reads return the Default.
            for (int j = 0; j < def.Length2; j++)
            {
                m_values.Remove(Key(id, index1, j));
            }
            return Result.ENUM_IM_OK;
        }
        #endregion

        #region 値の設定
        public int SetValue(int id, int value) { return SetValue(id, 0, 0, value); }
        public int SetValue(uint id, int value) { return SetValue((int)id, 0, 0, value); }
        public int SetValue(int id, int index1, int value) { return SetValue(id, index1, 0, value); }
        /// <summary>
        /// Write creates an Int definition for an unknown ID and converts the value to the defined
        /// kind, e.g. an int written to a String property is stored as its invariant text.
        /// </summary>
        public int SetValue(int id, int index1, int index2, int value) { return Write(id, index1, index2, value, ValueKinds.Int); }

        public int SetValue(int id, bool value) { return SetValue(id, 0, 0, value); }
        public int SetValue(int id, int index1, bool value) { return SetValue(id, index1, 0, value); }
        /// <summary>
        /// Bools are stored as 1 or 0, so an int read later returns 1 or 0 and a string read
        /// returns "1" or "0".
        /// </summary>
        public int SetValue(int id, int index1, int index2, bool value) { return Write(id, index1, index2, value ? 1 : 0, ValueKinds.Bool); }

        public int SetValue(int id, string value) { return SetValue(id, 0, 0, value); }
        public int SetValue(int id, int index1, string value) { return SetValue(id, index1, 0, value); }
        /// <summary>
        /// null is stored as an empty string, so after this call the key exists and IsEmpty reports
        /// the element as set.
        /// </summary>
        public int SetValue(int id, int index1, int index2, string value) { return Write(id, index1, index2, null == value ? string.Empty : value, ValueKinds.String); }
        /// <summary>バイト列(MACアドレスなど)は「-」区切りの16進で持つ</summary>
        public int SetValue(int id, int index1, byte[] value) { return Write(id, index1, 0, null == value ? string.Empty : BitConverter.ToString(value), ValueKinds.String); }
        #endregion

        #region 値の検証
        public int CheckValue(int id, int value) { return CheckValue(id, 0, 0, value); }
        public int CheckValue(int id, int index1, int value) { return CheckValue(id, index1, 0, value); }
        public int CheckValue(int id, int index1, int index2, int value)
        {
            PropDef def = Def(id, ValueKinds.Int);
            // The index check also grows undeclared definitions to fit the indexes, so a check
            // alone can widen an array.
            int ret = CheckIndex(def, index1, index2);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            return CheckInt(def, value);
        }

        public int CheckValue(int id, bool value) { return CheckValue(id, 0, 0, value); }
        public int CheckValue(int id, int index1, bool value) { return CheckValue(id, index1, 0, value); }
        public int CheckValue(int id, int index1, int index2, bool value)
        {
            PropDef def = Def(id, ValueKinds.Bool);
            // For bools only the indexes are checked; the value itself is not examined.
            return CheckIndex(def, index1, index2);
        }

        public int CheckValue(int id, string value) { return CheckValue(id, 0, 0, value); }
        public int CheckValue(int id, int index1, string value) { return CheckValue(id, index1, 0, value); }
        public int CheckValue(int id, int index1, int index2, string value)
        {
            PropDef def = Def(id, ValueKinds.String);
            int ret = CheckIndex(def, index1, index2);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            if (null == value)
            {
                value = string.Empty;
            }
            // The check follows the defined kind, not the argument type: an Int property accepts
            // numeric text, e.g. "15" against Min 0 and Max 10 gives VALUE_RANGE_ERR.
            switch (def.Kind)
            {
                case ValueKinds.Int:
                case ValueKinds.Bool:
                    int n;
                    // NumberStyles.Integer accepts surrounding whitespace and a leading sign, so "
                    // -3" parses to -3.
                    if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                    {
                        return (int)Result.ID.VALUE_FORMAT_ERR;
                    }
                    return CheckInt(def, n);
                case ValueKinds.IpAddress:
                    return CheckIpAddress(value);
                default:
                    // Length counts UTF-16 characters, not bytes.
                    if (def.MaxLen < value.Length)
                    {
                        return (int)Result.ID.STRING_LENGTH_ERR;
                    }
                    return Result.ENUM_IM_OK;
            }
        }
        #endregion

        #region 複合値（日時・サマータイム・スケジュール録画設定）
        public int CheckValue(int id, DateAndTime value) { return CheckValue(id, 0, 0, value); }
        public int CheckValue(int id, int index1, DateAndTime value) { return CheckValue(id, index1, 0, value); }
        public int CheckValue(int id, int index1, int index2, DateAndTime value)
        {
            // Composite values use a String definition created on demand; only the index range and
            // calendar validity are checked, not Min or Max.
            int ret = CheckIndex(Def(id, ValueKinds.String), index1, index2);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            return (null != value && value.IsValid()) ? Result.ENUM_IM_OK : (int)Result.ID.VALUE_RANGE_ERR;
        }

        public int CheckValue(int id, SummerTime value) { return CheckValue(id, 0, 0, value); }
        public int CheckValue(int id, int index1, SummerTime value) { return CheckValue(id, index1, 0, value); }
        public int CheckValue(int id, int index1, int index2, SummerTime value)
        {
            int ret = CheckIndex(Def(id, ValueKinds.String), index1, index2);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            // Both ends must exist and be valid before their order is compared; because the
            // "yyyy/MM/dd HH:mm" text is zero-padded, ordinal text order matches time order, and
            // equal start and end fail.
            if (null == value || null == value.SummerIn || null == value.SummerOut || !value.SummerIn.IsValid() || !value.SummerOut.IsValid())
            {
                return (int)Result.ID.VALUE_RANGE_ERR;
            }
            // 開始は終了より前
            return (0 > string.CompareOrdinal(value.SummerIn.ToString(), value.SummerOut.ToString())) ? Result.ENUM_IM_OK : (int)Result.ID.VALUE_RANGE_ERR;
        }

        public int CheckValue(int id, DateIO value)
        {
            // Only index 0,0 is checked for month-day values.
            int ret = CheckIndex(Def(id, ValueKinds.String), 0, 0);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            return (null != value && value.IsValid()) ? Result.ENUM_IM_OK : (int)Result.ID.VALUE_RANGE_ERR;
        }

        public int SetValue(int id, DateAndTime value) { return SetValue(id, 0, 0, value); }
        public int SetValue(int id, int index1, DateAndTime value) { return SetValue(id, index1, 0, value); }
        /// <summary>
        /// Stored as the "yyyy/MM/dd HH:mm" text; value must not be null because ToString is called
        /// on it.
        /// </summary>
        public int SetValue(int id, int index1, int index2, DateAndTime value) { return Write(id, index1, index2, value.ToString(), ValueKinds.String); }

        public int SetValue(int id, SummerTime value) { return SetValue(id, 0, 0, value); }
        public int SetValue(int id, int index1, SummerTime value) { return SetValue(id, index1, 0, value); }
        /// <summary>
        /// Stored as the text from the SummerTime value's ToString; a null value throws
        /// NullReferenceException.
        /// </summary>
        public int SetValue(int id, int index1, int index2, SummerTime value) { return Write(id, index1, index2, value.ToString(), ValueKinds.String); }

        /// <summary>
        /// 複数の値をまとめて検証する（各値を同じプロパティの値として検証する）
        /// </summary>
        public int CheckValue(int id, object[] values)
        {
            // Stops at the first failing value and returns its code; null entries are skipped, and
            // other types go through Convert.ToInt32, so e.g. a double 2.6 is checked as 3.
            foreach (object value in values)
            {
                int ret = Result.ENUM_IM_OK;
                if (value is string)
                {
                    ret = CheckValue(id, (string)value);
                }
                else if (value is bool)
                {
                    ret = CheckValue(id, (bool)value);
                }
                else if (null != value)
                {
                    ret = CheckValue(id, Convert.ToInt32(value, CultureInfo.InvariantCulture));
                }
                if (Result.ENUM_IM_OK != ret)
                {
                    return ret;
                }
            }
            return Result.ENUM_IM_OK;
        }
        #endregion

        #region 実数値
        public int GetValue(int id, ref float value) { return GetValue(id, 0, 0, ref value); }
        public int GetValue(int id, int index1, ref float value) { return GetValue(id, index1, 0, ref value); }
        public int GetValue(int id, int index1, int index2, ref float value)
        {
            object raw;
            int ret = Read(id, index1, index2, out raw);
            if (Result.ENUM_IM_OK == ret)
            {
                float f;
                // Floats are kept as text; text that does not parse reads as 0.
                value = float.TryParse(ToText(raw), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0F;
            }
            return ret;
        }

        public int SetValue(int id, float value) { return SetValue(id, 0, 0, value); }
        public int SetValue(int id, int index1, float value) { return SetValue(id, index1, 0, value); }
        /// <summary>
        /// The "R" round-trip format keeps enough digits to read back the same float, e.g. 0.1f is
        /// stored as "0.1".
        /// </summary>
        public int SetValue(int id, int index1, int index2, float value) { return Write(id, index1, index2, value.ToString("R", CultureInfo.InvariantCulture), ValueKinds.String); }

        public int CheckValue(int id, float value) { return CheckValue(id, 0, 0, value); }
        public int CheckValue(int id, int index1, float value) { return CheckValue(id, index1, 0, value); }
        public int CheckValue(int id, int index1, int index2, float value)
        {
            PropDef def = Def(id, ValueKinds.String);
            int ret = CheckIndex(def, index1, index2);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            // Min and Max are compared as floats, so with Min 0 and Max 10 the value 10.5 fails.
            if (value < def.Min || def.Max < value)
            {
                return (int)Result.ID.VALUE_RANGE_ERR;
            }
            return Result.ENUM_IM_OK;
        }
        #endregion

        #region 緊急録画設定
        public int CheckValue(int id, int index1, EmeRecIO value)
        {
            // value must not be null; only the index and the rates are checked, not any upper
            // limit on the rates.
            int ret = CheckIndex(Def(id, ValueKinds.String), index1, 0);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            // Negative rates fail first; then a zero recording rate combined with audio or any SD
            // rate fails, e.g. RecRate 0 with Audio true.
            if (value.RecRate < 0 || value.SDMemRate < 0 || value.SDMemRateH264 < 0)
            {
                return (int)Result.ID.VALUE_RANGE_ERR;
            }
            // 録画しないカメラには音声・SDバックアップを付けられない
            if (0 == value.RecRate && (value.Audio || 0 < value.SDMemRate || 0 < value.SDMemRateH264))
            {
                return (int)Result.ID.VALUE_RANGE_ERR;
            }
            return Result.ENUM_IM_OK;
        }
        #endregion

        #region スケジュール録画設定
        public int CheckValue(int id, int index1, SchRecIO value)
        {
            int ret = CheckIndex(Def(id, ValueKinds.String), index1, 0);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            // All seven rates must be zero or more; the two audio flags are not checked.
            int[] rates = new int[] { value.LiveRate, value.ScheduleRate, value.ManualRate, value.EventPreRate, value.EventPostRate, value.SDMemRate, value.SDMemRateH264 };
            foreach (int rate in rates)
            {
                if (rate < 0)
                {
                    return (int)Result.ID.VALUE_RANGE_ERR;
                }
            }
            return Result.ENUM_IM_OK;
        }

        public int SetValue(int id, int index1, SchRecIO value)
        {
            // Stored as nine comma-separated fields in this order: LiveRate, LiveAudio,
            // ScheduleRate, ManualRate, EventPreRate, EventPostRate, Audio, SDMemRate,
            // SDMemRateH264, with bools as 1 or 0; GetValue for SchRecIO reads the same order.
            string text = string.Join(",", new string[] {
                value.LiveRate.ToString(CultureInfo.InvariantCulture), value.LiveAudio ? "1" : "0",
                value.ScheduleRate.ToString(CultureInfo.InvariantCulture), value.ManualRate.ToString(CultureInfo.InvariantCulture),
                value.EventPreRate.ToString(CultureInfo.InvariantCulture), value.EventPostRate.ToString(CultureInfo.InvariantCulture),
                value.Audio ? "1" : "0", value.SDMemRate.ToString(CultureInfo.InvariantCulture), value.SDMemRateH264.ToString(CultureInfo.InvariantCulture) });
            return Write(id, index1, 0, text, ValueKinds.String);
        }

        public int GetValue(int id, int index1, ref SchRecIO value)
        {
            string text = null;
            // An unset element reads its Default as text; for an ID first met here that is "0"
            // from an auto-created Int definition.
            int ret = GetValue(id, index1, 0, ref text);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            string[] p = text.Split(',');
            SchRecIO io = new SchRecIO();
            // Text that does not split into exactly nine fields, such as "0", leaves every field
            // of the returned SchRecIO at its default while the method still returns OK.
            if (9 == p.Length)
            {
                // Each numeric field goes through ToInt, so a field that is not a number becomes 0
                // instead of failing.
                io.LiveRate = ToInt(p[0]);
                io.LiveAudio = "1" == p[1];
                io.ScheduleRate = ToInt(p[2]);
                io.ManualRate = ToInt(p[3]);
                io.EventPreRate = ToInt(p[4]);
                io.EventPostRate = ToInt(p[5]);
                io.Audio = "1" == p[6];
                io.SDMemRate = ToInt(p[7]);
                io.SDMemRateH264 = ToInt(p[8]);
            }
            value = io;
            return Result.ENUM_IM_OK;
        }
        #endregion

        #region カメラ登録
        /// <summary>
        /// カメラ機種と圧縮方式を組み合わせた値にする
        /// </summary>
        public int ConvertCamModelCompress(int model, int compress)
        {
            // A negative part gives -1, the same value as RecRegstCam.None.
            if (model < 0 || compress < 0)
            {
                return -1;
            }
            // E.g. model 3 with compress 2 gives 302; ConvertCamIfNo recovers the model only when
            // compress is from 0 to 99.
            return model * CamModelCompressBase + compress;
        }

        /// <summary>
        /// 組み合わせ値からカメラのインターフェース番号（機種）を取り出す
        /// </summary>
        public int ConvertCamIfNo(int modelComp)
        {
            if (modelComp < 0)
            {
                return -1;
            }
            // Integer division drops the compression part, e.g. 302 / 100 = 3.
            return modelComp / CamModelCompressBase;
        }

        /// <summary>
        /// 機種区分のカメラにネットワークポートを設定できるか
        /// </summary>
        public bool IsSettableCamNetPort(RecRegstCam model)
        {
            // Only the two named values are excluded; any other value, including numbers that no
            // enum member names, counts as settable.
            return RecRegstCam.None != model && RecRegstCam.Analog != model;
        }

        /// <summary>
        /// カメラの機種・アドレスが変わったとき、そのカメラに依存する設定を既定値に戻す
        /// </summary>
        public int AdjustRegCamSetting(int camIndex, int modelComp, string address, int oldModelComp, string oldAddress)
        {
            // 機種とアドレスのあるカメラを登録済みにする
            if (0 <= m_camEntryId)
            {
                // A camera counts as registered when the model value is not negative and the
                // address is not empty; otherwise its entry marker is erased.
                if (0 <= modelComp && !string.IsNullOrEmpty(address))
                {
                    // Stores 1 at the camera's index of the entry property.
                    SetValue(m_camEntryId, camIndex, 1);
                }
                else
                {
                    Erase(m_camEntryId, camIndex);
                }
            }
            // With an unchanged model and address the dependent settings are kept, e.g. saving the
            // same camera again does not reset them.
            if (modelComp == oldModelComp && address == oldAddress)
            {
                return Result.ENUM_IM_OK;
            }
            // Otherwise each dependent ID's row for this camera is erased, so later reads return
            // each definition's Default.
            foreach (int id in m_camDependentIds)
            {
                Erase(id, camIndex);
            }
            return Result.ENUM_IM_OK;
        }

        /// <summary>
        /// カメラの登録有無を表すプロパティ（1次元目がカメラ番号、未設定なら未登録）を指定する
        /// </summary>
        protected void SetCameraEntryId(int id)
        {
            // Only the ID is recorded; if it is never set, AdjustRegCamSetting skips the marking
            // step.
            m_camEntryId = id;
        }

        /// <summary>
        /// カメラを登録し直したとき既定値に戻すプロパティ（1次元目がカメラ番号）を指定する
        /// </summary>
        protected void DefineCameraDependent(int id)
        {
            // An ID added twice is erased twice, which has no further effect.
            m_camDependentIds.Add(id);
        }

        /// <summary>緊急録画の音声を設定できるか（録画レートが 0 なら不可）</summary>
        public int IsSettableEmeAudio(int model, int recRate, int sdRate)
        {
            // Only recRate decides; model and sdRate are not used.
            return (0 < recRate) ? Result.ENUM_IM_OK : (int)Result.ID.VALUE_RANGE_ERR;
        }

        /// <summary>緊急録画の SD バックアップを設定できるか（録画レートが 0 なら不可）</summary>
        public int IsSettableEmeSd(int model, int compress, int recRate, bool audio)
        {
            // Only recRate decides; model, compress and audio are not used.
            return (0 < recRate) ? Result.ENUM_IM_OK : (int)Result.ID.VALUE_RANGE_ERR;
        }

        /// <summary>ライブ音声を設定できるか（ライブレートが 0 なら不可）</summary>
        public int IsSettableLiveAudio(int model, int recLive, int sdRate)
        {
            // Only recLive decides; model and sdRate are not used.
            return (0 < recLive) ? Result.ENUM_IM_OK : (int)Result.ID.VALUE_RANGE_ERR;
        }

        /// <summary>録画音声を設定できるか（録画するレートが一つも無ければ不可）</summary>
        public int IsSettableProgramAudio(int model, SchRecIO rates)
        {
            // Audio needs at least one of the four recording rates above zero; LiveRate and the SD
            // rates do not count.
            bool recorded = 0 < rates.ScheduleRate || 0 < rates.ManualRate || 0 < rates.EventPreRate || 0 < rates.EventPostRate;
            return recorded ? Result.ENUM_IM_OK : (int)Result.ID.VALUE_RANGE_ERR;
        }

        /// <summary>スケジュール録画の SD バックアップを設定できるか（機種の圧縮方式が無ければ不可）</summary>
        public int IsSettableProgramSd(int model, int compress, bool audioLive, bool audio)
        {
            // Only the signs of model and compress decide; the audio flags are not used.
            return (0 <= model && 0 <= compress) ? Result.ENUM_IM_OK : (int)Result.ID.VALUE_RANGE_ERR;
        }
        #endregion

        #region 選択肢・表示文字列
        /// <summary>
        /// 選択できる値の一覧を取得する
        /// </summary>
        public int GetOption(int id, ref int[] options)
        {
            PropDef def = Def(id, ValueKinds.Int);
            if (null != def.Options)
            {
                // Options in the definition win, and a copy is returned so the caller can change
                // the array without changing the definition.
                options = (int[])def.Options.Clone();
                return Result.ENUM_IM_OK;
            }
            // 範囲が狭いときは範囲内の全値、定義の無いものは 0/1
            if (def.Min != int.MinValue && def.Max != int.MaxValue && def.Max - def.Min < 1000)
            {
                // E.g. Min 1 and Max 5 give {1, 2, 3, 4, 5}; a span of 1000 or more, or an open
                // end, falls through to {0, 1}.
                options = new int[def.Max - def.Min + 1];
                for (int i = 0; i < options.Length; i++)
                {
                    options[i] = def.Min + i;
                }
                return Result.ENUM_IM_OK;
            }
            // Wide or open-ended ranges fall back to the pair 0 and 1.
            options = new int[] { 0, 1 };
            return Result.ENUM_IM_OK;
        }

        /// <summary>
        /// 条件付きの選択肢（条件は配列の添字）を取得する
        /// </summary>
        public int GetOption(int id, int condition, ref int[] options)
        {
            // The condition is not used; the result is the same as the plain overload.
            return GetOption(id, ref options);
        }

        /// <summary>
        /// 条件2つ付きの選択肢を取得する
        /// </summary>
        public int GetOption(int id, int condition1, int condition2, ref int[] options)
        {
            // Both conditions are not used; the result is the same as the plain overload.
            return GetOption(id, ref options);
        }

        /// <summary>
        /// 選択肢の表示文字列の一覧を取得する
        /// </summary>
        public int GetOption(int id, ref string[] options)
        {
            int[] values = null;
            // Each value is turned into its text through GetString, so the result lines up index
            // by index with the int overload.
            GetOption(id, ref values);
            options = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                options[i] = GetString(id, values[i]);
            }
            return Result.ENUM_IM_OK;
        }

        /// <summary>
        /// 値の表示文字列を取得する
        /// </summary>
        public string GetString(int id, int value)
        {
            PropDef def = Def(id, ValueKinds.Int);
            if (null != def.OptionTexts)
            {
                // With an Options list the text is found at the value's position in it; without
                // one, the value minus Min gives the position, e.g. Min 0 with texts {"Low",
                // "High"} maps 1 to "High" and 5 to "5".
                int pos = (null != def.Options) ? Array.IndexOf(def.Options, value) : value - def.Min;
                if (0 <= pos && pos < def.OptionTexts.Length)
                {
                    return def.OptionTexts[pos];
                }
            }
            // A value with no text falls back to its invariant number.
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 値の表示文字列を取得する（結果コードを返す形）
        /// </summary>
        public int GetString(int id, int value, ref string text)
        {
            text = GetString(id, value);
            return Result.ENUM_IM_OK;
        }

        /// <summary>
        /// ON/OFF 値の表示文字列を取得する
        /// </summary>
        public string GetString(int id, bool value)
        {
            // For a Bool definition this gives "OFF" or "ON".
            return GetString(id, value ? 1 : 0);
        }

        /// <summary>
        /// テキスト入力欄の属性を取得する
        /// </summary>
        public int GetTextProperty(int id, ref TextProperty textProperty)
        {
            // An unknown ID is created as String here, so its field gets the default MaxLen of
            // 255.
            PropDef def = Def(id, ValueKinds.String);
            textProperty = new TextProperty();
            switch (def.Kind)
            {
                case ValueKinds.Int:
                    textProperty.LimitedMode = true;
                    textProperty.PattenMode = 1;
                    // The limit is the length of the longer printed bound, e.g. Min -99 and Max
                    // 1000 give max(3, 4) = 4, with the minus sign counted.
                    textProperty.MaxLen = Math.Max(def.Min.ToString(CultureInfo.InvariantCulture).Length, def.Max.ToString(CultureInfo.InvariantCulture).Length);
                    break;
                case ValueKinds.IpAddress:
                    textProperty.LimitedMode = true;
                    textProperty.MaxLen = 15;
                    break;
                default:
                    // Bool kinds also take this branch and use MaxLen.
                    textProperty.MaxLen = def.MaxLen;
                    break;
            }
            return Result.ENUM_IM_OK;
        }

        /// <summary>
        /// 本体IPアドレス（保存ファイル名用）を取得する
        /// </summary>
        public string GetIpAddr()
        {
            string ip = string.Empty;
            if (0 <= m_ipAddrId)
            {
                // The result code is ignored; an unset IP reads the definition's Default as text.
                GetValue(m_ipAddrId, ref ip);
            }
            return ip;
        }
        #endregion

        #region ファイル入出力用
        /// <summary>
        /// 設定済みの全値（ID・添字順）
        /// </summary>
        public List<PropValue> GetAllValues()
        {
            // Sorting the packed keys orders by ID, then index1, then index2, as long as IDs are
            // not negative.
            List<long> keys = new List<long>(m_values.Keys);
            keys.Sort();
            List<PropValue> list = new List<PropValue>(keys.Count);
            foreach (long key in keys)
            {
                // Unpacking reverses Key: the upper 32 bits are the ID, the next 16 bits index1
                // and the low 16 bits index2.
                list.Add(new PropValue { Id = (int)(key >> 32), Index1 = (int)((key >> 16) & 0xFFFF), Index2 = (int)(key & 0xFFFF), Value = m_values[key] });
            }
            return list;
        }

        /// <summary>
        /// ファイルから読んだ値を入れる（値の検証はしない）
        /// </summary>
        public void LoadValue(int id, int index1, int index2, object value)
        {
            // For an unknown ID the kind follows the value's type: a string makes a String
            // definition, anything else an Int one. No conversion or range check is done, so the
            // value is stored as given.
            PropDef def = Def(id, value is string ? ValueKinds.String : ValueKinds.Int);
            // Grow widens only undeclared definitions, so a declared array keeps its length even
            // when the file holds a larger index.
            Grow(def, index1, index2);
            m_values[Key(id, index1, index2)] = value;
        }

        /// <summary>
        /// プロパティの種類を取得する
        /// </summary>
        public ValueKinds GetKind(int id)
        {
            // An unknown ID gets an Int definition as a side effect of asking.
            return Def(id, ValueKinds.Int).Kind;
        }
        #endregion

        #region 内部処理
        private static long Key(int id, int index1, int index2)
        {
            // Indexes from 0 to 65535 give distinct keys, e.g. ID 9302 with index1 3 and index2 0
            // gives (9302 << 32) | (3 << 16); larger indexes wrap because of the mask.
            return ((long)id << 32) | ((long)(index1 & 0xFFFF) << 16) | (long)(index2 & 0xFFFF);
        }

        /// <summary>
        /// 定義を取得する（無ければ既定の属性で作る）
        /// </summary>
        protected PropDef Def(int id, ValueKinds kindIfNew)
        {
            PropDef def;
            if (!m_defs.TryGetValue(id, out def))
            {
                // The first call decides an unknown ID's kind for good, e.g. reading it first
                // makes it Int, so a later string write is turned into a number and "abc" is
                // stored as 0.
                def = new PropDef { Kind = kindIfNew, Length1 = DefaultArrayLength, Length2 = DefaultArrayLength };
                def.Default = (ValueKinds.String == kindIfNew) ? (object)string.Empty : (object)0;
                m_defs[id] = def;
            }
            return def;
        }

        private static void Grow(PropDef def, int index1, int index2)
        {
            // 定義の無いIDは使われた添字まで伸ばす
            if (!def.Declared)
            {
                // E.g. a first write at index1 20 widens an undeclared array from 16 to 21.
                def.Length1 = Math.Max(def.Length1, index1 + 1);
                def.Length2 = Math.Max(def.Length2, index2 + 1);
            }
        }

        private static int CheckIndex(PropDef def, int index1, int index2)
        {
            // Growing before the test means undeclared definitions accept any large index; only
            // negative indexes or declared lengths give INDEX_RANGE_ERR.
            Grow(def, index1, index2);
            if (index1 < 0 || def.Length1 <= index1 || index2 < 0 || def.Length2 <= index2)
            {
                return (int)Result.ID.INDEX_RANGE_ERR;
            }
            return Result.ENUM_IM_OK;
        }

        private static int CheckInt(PropDef def, int value)
        {
            // Declared options replace the Min/Max range, e.g. options {0, 5, 10} reject 3 even
            // when 3 lies between Min and Max.
            if (null != def.Options && def.Declared)
            {
                return (0 <= Array.IndexOf(def.Options, value)) ? Result.ENUM_IM_OK : (int)Result.ID.VALUE_RANGE_ERR;
            }
            if (value < def.Min || def.Max < value)
            {
                return (int)Result.ID.VALUE_RANGE_ERR;
            }
            return Result.ENUM_IM_OK;
        }

        private static int CheckIpAddress(string value)
        {
            int ip;
            try
            {
                // FormatException covers a wrong number of parts and non-digits, and
                // OverflowException covers parts above 255, e.g. "256".
                ip = ConvertIp.ToInt(value);
            }
            catch (FormatException)
            {
                return (int)Result.ID.IPADDRESS_VALUE_ERR;
            }
            catch (OverflowException)
            {
                return (int)Result.ID.IPADDRESS_VALUE_ERR;
            }
            // The parsed address must also pass CheckParam.IpValid with IP_CODE.IP; any result
            // other than CHECK_NONE rejects it.
            if (CheckParam.RETURN_CODE.CHECK_NONE != CheckParam.IpValid(ip, 0, 0, CheckParam.IP_CODE.IP))
            {
                return (int)Result.ID.IPADDRESS_VALUE_ERR;
            }
            return Result.ENUM_IM_OK;
        }

        private int Read(int id, int index1, int index2, out object raw)
        {
            // Reading an unknown ID creates an Int definition, which fixes its kind for later
            // writes.
            PropDef def = Def(id, ValueKinds.Int);
            raw = null;
            int ret = CheckIndex(def, index1, index2);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            if (!m_values.TryGetValue(Key(id, index1, index2), out raw))
            {
                // An unset element reads as the definition's Default, so a read succeeds for any
                // index within range.
                raw = def.Default;
            }
            return Result.ENUM_IM_OK;
        }

        private int Write(int id, int index1, int index2, object value, ValueKinds kindIfNew)
        {
            PropDef def = Def(id, kindIfNew);
            int ret = CheckIndex(def, index1, index2);
            if (Result.ENUM_IM_OK != ret)
            {
                return ret;
            }
            // 数値プロパティに文字列が来たら数値に、文字列プロパティに数値が来たら文字列にして保存する
            if ((ValueKinds.Int == def.Kind || ValueKinds.Bool == def.Kind) && value is string)
            {
                // E.g. "42" becomes 42 and "abc" becomes 0.
                value = ToInt(value);
            }
            else if ((ValueKinds.String == def.Kind || ValueKinds.IpAddress == def.Kind) && !(value is string))
            {
                // E.g. an int 42 written to a String property becomes "42".
                value = ToText(value);
            }
            m_values[Key(id, index1, index2)] = value;
            return Result.ENUM_IM_OK;
        }

        private static int ToInt(object raw)
        {
            // Stored ints and bools are returned directly; anything else is parsed from its text
            // and falls back to 0, e.g. "3.5" gives 0.
            if (raw is int)
            {
                return (int)raw;
            }
            if (raw is bool)
            {
                return ((bool)raw) ? 1 : 0;
            }
            int n;
            if (null != raw && int.TryParse(raw.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
            {
                return n;
            }
            return 0;
        }

        private static string ToText(object raw)
        {
            if (null == raw)
            {
                return string.Empty;
            }
            if (raw is bool)
            {
                // Bools become "1" or "0" rather than "True" or "False", so they read back through
                // ToInt.
                return ((bool)raw) ? "1" : "0";
            }
            // Invariant culture keeps numbers free of group separators and local decimal marks.
            return Convert.ToString(raw, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
