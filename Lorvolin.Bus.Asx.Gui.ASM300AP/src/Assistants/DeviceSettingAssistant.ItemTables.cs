/*
 * Builds the option lists for camera setting selectors as two-column DataTables, pairing display
 * text under "Text" with the stored code under "Value". Most builders take an isMaster flag; when
 * it is true, a first row with value -1 stands for an unknown state ahead of the real codes. Row
 * order is display order, and in several lists it differs from code order, so a selection must be
 * mapped back through the Value column rather than by list index. The builders after CreateItems
 * pass alternating text and value arguments to that private helper instead of repeating the table
 * setup. The model-based four-stream list picks its rows from the model name. No state is shared
 * between calls: each call returns a new table, so the methods can be called in any order.
 */
using System.Data;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Properties;
using Lorvolin.Bus.Asx.Logic.DataModel.DeviceEditorDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Assistants
{
    public static partial class DeviceSettingAssistant
    {
        #region 論理データ作成

        /// <summary>
        /// TIMEディスプレイ論理ビテーブルを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateTimeDispItems(bool isMaster)
        {
            // A new table is built on every call, so a caller may bind, sort or edit it without
            // touching another list. The columns are named "Text" and "Value" in every builder
            // here, so code that reads rows by those names works on any of the returned tables.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            // Only when isMaster is true is the -1 row placed first. No real code in these tables
            // is negative, so -1 cannot be mistaken for an actual setting.
            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            // The three codes 0, 1 and 2 are added in the same order they are shown. With isMaster
            // true the table has four rows, and row index 1 holds code 0, so the list index is off
            // by one from the code.
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0013, unchecked((int)0));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0015, unchecked((int)1));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0016, unchecked((int)2));

            // The caller takes ownership of the returned table; nothing here keeps a reference to
            // it.
            return table;
        }


        /// <summary>
        /// オペレータ名表示位置論理ビテーブルを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateOpeNamePosItems(bool isMaster)
        {
            // Uses the same two-column layout and optional -1 first row as the time display table,
            // but with six position codes.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }
            
            // Display order differs from code order. Without the -1 row the codes appear as 0, 1,
            // 4, 5, 2, 3, so the third row shown stores 4, not 2. Selections must be read from the
            // Value column.
            table.Rows.Add(SettingMessageResource.SYS_CTL_BASIC_TEXT_SET_POSITION_0, unchecked((int)0));
            table.Rows.Add(SettingMessageResource.SYS_CTL_BASIC_TEXT_SET_POSITION_3, unchecked((int)1));
            table.Rows.Add(SettingMessageResource.SYS_CTL_BASIC_TEXT_SET_POSITION_1, unchecked((int)4));
            table.Rows.Add(SettingMessageResource.SYS_CTL_BASIC_TEXT_SET_POSITION_4, unchecked((int)5));
            // The resource suffixes run 0, 3, 1, 4, 2, 5 down these six rows, while the codes run
            // 0, 1, 4, 5, 2, 3. Each text is tied to its code only by the pairing on its own line.
            table.Rows.Add(SettingMessageResource.SYS_CTL_BASIC_TEXT_SET_POSITION_2, unchecked((int)2));
            table.Rows.Add(SettingMessageResource.SYS_CTL_BASIC_TEXT_SET_POSITION_5, unchecked((int)3));
            return table;
        }


        /// <summary>
        /// 4画面表示画像選択論理ビテーブルを作成する
        /// </summary>
        /// <param name="modelName">機種名</param>
        /// <returns>再処理結果</returns>
        public static DataTable CreateFourStreamItems(string modelName)
        {
            // There is no isMaster parameter here, so this table never gets a -1 row. Its contents
            // depend only on which model check below matches first.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            // Models are matched by substring through Contains, so any name that contains one of
            // these fragments takes this branch. The checks run top to bottom and only the first
            // match adds rows. A null modelName throws NullReferenceException at the first
            // Contains call, before any row is added.
            if (modelName.Contains("SFN480") ||
                modelName.Contains("SFV481") ||
                FishEyeCameraManager.Instance.Is9mXSeriesFisheyeCamera(modelName))
            {
                // Nine rows are added, pairing texts 0001 to 0009 with codes 1 to 9 in matching
                // order.
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0001, unchecked((int)1));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0002, unchecked((int)2));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0003, unchecked((int)3));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0004, unchecked((int)4));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0005, unchecked((int)5));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0006, unchecked((int)6));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0007, unchecked((int)7));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0008, unchecked((int)8));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0009, unchecked((int)9));
            }
            else if (modelName.Contains("SF438") ||
                modelName.Contains("SF448") ||
                modelName.Contains("SW458"))
            {
                // In this branch codes 3 and 4 (texts 0003 and 0004) are left out, which gives
                // seven rows with codes 1, 2, 5, 6, 7, 8, 9.
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0001, unchecked((int)1));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0002, unchecked((int)2));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0005, unchecked((int)5));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0006, unchecked((int)6));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0007, unchecked((int)7));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0008, unchecked((int)8));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0009, unchecked((int)9));
            }
            else if (FishEyeCameraManager.Instance.Is5mFisheyeCamera(modelName))
            {
                // Adds the same nine rows as the first branch. This branch is reached only when
                // the model fails every substring check above it.
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0001, unchecked((int)1));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0002, unchecked((int)2));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0003, unchecked((int)3));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0004, unchecked((int)4));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0005, unchecked((int)5));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0006, unchecked((int)6));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0007, unchecked((int)7));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0008, unchecked((int)8));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0009, unchecked((int)9));
            }
            else if (FishEyeCameraManager.Instance.IsRecCapabilityFisheyeCamera(modelName))
            {
                // Thirteen rows are added, and codes 10 to 13 are interleaved by display position:
                // the order is 1, 11, 2, 3, 4, 12, 5, 6, 7, 8, 10, 9, 13. The text suffixes do not
                // follow the codes either, for example 0012 pairs with 11 and 0013 pairs with 10.
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0001, unchecked((int)1));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0012, unchecked((int)11));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0002, unchecked((int)2));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0003, unchecked((int)3));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0004, unchecked((int)4));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0014, unchecked((int)12));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0005, unchecked((int)5));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0006, unchecked((int)6));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0007, unchecked((int)7));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0008, unchecked((int)8));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0013, unchecked((int)10));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0009, unchecked((int)9));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0015, unchecked((int)13));
            }
            else if (modelName.Contains("SFV781") ||
                modelName.Contains("SPV781") ||
                modelName.Contains("V1170"))
            {
                // Only two rows are added, code 9 first and code 1 second. Their texts, 0010 and
                // 0011, differ from the texts the other branches use for those codes.
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0010, unchecked((int)9));
                table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_FISHEYE_CAMERA_0011, unchecked((int)1));
            }

            // When no branch matches, the table still has its two columns but zero rows, so the
            // caller gets an empty list rather than null.
            return table;
        }


        /// <summary>
        /// ストリーミングモード(Stream1)論理ビテーブルを作成する
        /// </summary>
        /// <param name="isNonAdvancedVariableBitRate">アドバンスド可変ビットレート非対応フラグ</param>
        /// <param name="isMaster">親カメラマスターフラグ</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateStreamingMode1Items(bool isNonAdvancedVariableBitRate, bool isMaster)
        {
            // The Stream1 mode builder. Its rows match those of the Stream2, Stream3 and Stream4
            // builders, so a change to one list would need the same change in the others to keep
            // them aligned.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            // Codes 0 to 2 use the texts 0002 to 0004. Text 0001 is the one held back for code 3
            // below.
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0002, unchecked((int)0));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0003, unchecked((int)1));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0004, unchecked((int)2));

            // Code 3 is added only when isNonAdvancedVariableBitRate is false, so the codes can
            // skip from 2 to 4. For example, with the flag true and isMaster true the values are
            // -1, 0, 1, 2, 4, which is five rows; with the flag false there are six.
            if (isNonAdvancedVariableBitRate == false)
            {
                table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0001, unchecked((int)3));
            }

            // Code 4 comes last whether or not code 3 was added.
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0005, unchecked((int)4));

            return table;
        }


        /// <summary>
        /// 最大ビットレート(Stream1)論理データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateStream1MaxBitRateItems(bool isMaster)
        {
            // Three bit-rate codes, 0 to 2, follow the optional -1 row, using the same texts as
            // the Stream2 to Stream4 max bit-rate lists.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0001, unchecked((int)0));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0002, unchecked((int)1));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0003, unchecked((int)2));

            return table;
        }

        /// <summary>
        /// Stream1制御周期論理データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateStream1ControlPeriodItems(bool isMaster)
        {
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            // This Value column is typed with the StreamControlPeriodType enum instead of int,
            // unlike the Stream2 to Stream4 period tables. Rows therefore hold boxed enum values,
            // and Equals against a boxed int code does not match them.
            table.Columns.Add("Value", typeof(AdvancedSettingViewModel.StreamControlPeriodType));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((AdvancedSettingViewModel.StreamControlPeriodType)(-1)));
            }

            // Four named periods are added, shortest first. Text 0016 is the same resource that
            // CreateTimeDispItems pairs with code 2.
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0017, AdvancedSettingViewModel.StreamControlPeriodType._1_HOUR);
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0018, AdvancedSettingViewModel.StreamControlPeriodType._6_HOUR);
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0016, AdvancedSettingViewModel.StreamControlPeriodType._24_HOUR);
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0019, AdvancedSettingViewModel.StreamControlPeriodType._1_WEEK);

            return table;
        }


        /// <summary>
        /// クライアント最大ビットレート(Stream1)選択データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>取得結果</returns>
        public static DataTable CreateStream1ClientMaxBitRateItems(bool isMaster)
        {
            // The client max bit-rate list for Stream1. It has the same rows as the Stream2 to
            // Stream4 client lists.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            // Each text is the code followed by "kbps*", so Value always equals the number shown.
            // There are 17 rows from 64 to 16384, or 18 with the -1 row.
            table.Rows.Add("64kbps*", unchecked((int)64));
            table.Rows.Add("128kbps*", unchecked((int)128));
            table.Rows.Add("256kbps*", unchecked((int)256));
            table.Rows.Add("384kbps*", unchecked((int)384));
            table.Rows.Add("512kbps*", unchecked((int)512));
            table.Rows.Add("768kbps*", unchecked((int)768));
            table.Rows.Add("1024kbps*", unchecked((int)1024));
            table.Rows.Add("1536kbps*", unchecked((int)1536));
            table.Rows.Add("2048kbps*", unchecked((int)2048));
            table.Rows.Add("3072kbps*", unchecked((int)3072));
            table.Rows.Add("4096kbps*", unchecked((int)4096));
            table.Rows.Add("6144kbps*", unchecked((int)6144));
            table.Rows.Add("8192kbps*", unchecked((int)8192));
            table.Rows.Add("10240kbps*", unchecked((int)10240));
            table.Rows.Add("12288kbps*", unchecked((int)12288));
            table.Rows.Add("14336kbps*", unchecked((int)14336));
            // 16384 is the largest code. A camera value above it or between two steps, such as
            // 5000, has no matching row.
            table.Rows.Add("16384kbps*", unchecked((int)16384));

            return table;
        }


        /// <summary>
        /// ストリーミングモード(Stream2)選択データビューを作成する
        /// </summary>
        /// <param name="isNonAdvancedVariableBitRate">アドバンスド可変ビットレート非対応フラグ</param>
        /// <param name="isMaster">親カメラマスターフラグ</param>
        /// <returns>取得結果</returns>
        public static DataTable CreateStreamingMode2Items(bool isNonAdvancedVariableBitRate, bool isMaster)
        {
            // Builds the same rows as the Stream1 mode list, including the conditional code 3.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0002, unchecked((int)0));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0003, unchecked((int)1));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0004, unchecked((int)2));

            // As in Stream1, leaving out code 3 leaves a gap between 2 and 4, so the codes cannot
            // be treated as contiguous indexes.
            if (isNonAdvancedVariableBitRate == false)
            {
                table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0001, unchecked((int)3));
            }

            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0005, unchecked((int)4));

            return table;
        }

        /// <summary>
        /// 最大ビットレート(Stream2)選択データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>取得結果</returns>
        public static DataTable CreateStream2MaxBitRateItems(bool isMaster)
        {
            // Same three codes, 0 to 2, as the Stream1 max bit-rate list.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0001, unchecked((int)0));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0002, unchecked((int)1));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0003, unchecked((int)2));

            return table;
        }

        /// <summary>
        /// Stream2制御周期選択データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateStream2ControlPeriodItems(bool isMaster)
        {
            // The Value column here is int and holds a count of hours, while the Stream1 period
            // table holds enum values. Values taken from the two tables are of different types and
            // cannot be compared directly.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            // Codes are 1, 6, 24 and 168 hours; 168 is 7 × 24, the one-week entry.
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0017, unchecked((int)1));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0018, unchecked((int)6));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0016, unchecked((int)24));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0019, unchecked((int)168));

            return table;
        }


        /// <summary>
        /// クライアント最大ビットレート(Stream2)選択データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>取得結果</returns>
        public static DataTable CreateStream2ClientMaxBitRateItems(bool isMaster)
        {
            // The client max bit-rate list for Stream2, row for row the same as the Stream1 list.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            // Value equals the number in the text. For example, the "1536kbps*" row stores 1536.
            table.Rows.Add("64kbps*", unchecked((int)64));
            table.Rows.Add("128kbps*", unchecked((int)128));
            table.Rows.Add("256kbps*", unchecked((int)256));
            table.Rows.Add("384kbps*", unchecked((int)384));
            table.Rows.Add("512kbps*", unchecked((int)512));
            table.Rows.Add("768kbps*", unchecked((int)768));
            table.Rows.Add("1024kbps*", unchecked((int)1024));
            table.Rows.Add("1536kbps*", unchecked((int)1536));
            table.Rows.Add("2048kbps*", unchecked((int)2048));
            table.Rows.Add("3072kbps*", unchecked((int)3072));
            table.Rows.Add("4096kbps*", unchecked((int)4096));
            table.Rows.Add("6144kbps*", unchecked((int)6144));
            table.Rows.Add("8192kbps*", unchecked((int)8192));
            table.Rows.Add("10240kbps*", unchecked((int)10240));
            table.Rows.Add("12288kbps*", unchecked((int)12288));
            table.Rows.Add("14336kbps*", unchecked((int)14336));
            table.Rows.Add("16384kbps*", unchecked((int)16384));

            return table;
        }


        /// <summary>
        /// ストリーミングモード(Stream3)論理ビテーブルを作成する
        /// </summary>
        /// <param name="isNonAdvancedVariableBitRate">アドバンスド可変ビットレート非対応フラグ</param>
        /// <param name="isMaster">親カメラマスターフラグ</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateStreamingMode3Items(bool isNonAdvancedVariableBitRate, bool isMaster)
        {
            // The Stream3 mode list, with the same rows and code-3 rule as the Stream1 and Stream2
            // lists.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0002, unchecked((int)0));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0003, unchecked((int)1));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0004, unchecked((int)2));

            // With isMaster false and the flag true, the codes are 0, 1, 2, 4, so the fourth row
            // stores 4.
            if (isNonAdvancedVariableBitRate == false)
            {
                table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0001, unchecked((int)3));
            }

            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0005, unchecked((int)4));

            return table;
        }

        /// <summary>
        /// 最大ビットレート(Stream3)選択データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateStream3MaxBitRateItems(bool isMaster)
        {
            // The three bit-rate codes 0 to 2, as in the other streams.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0001, unchecked((int)0));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0002, unchecked((int)1));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0003, unchecked((int)2));

            return table;
        }

        /// <summary>
        /// Stream3制御周期選択データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateStream3ControlPeriodItems(bool isMaster)
        {
            // The Stream3 period codes are int hours, the same as Stream2 and Stream4.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            // Four rows in increasing length, from 1 hour to 168 hours.
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0017, unchecked((int)1));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0018, unchecked((int)6));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0016, unchecked((int)24));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0019, unchecked((int)168));

            return table;
        }


        /// <summary>
        /// クライアント最大ビットレート(Stream3)選択データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>取得結果</returns>
        public static DataTable CreateStream3ClientMaxBitRateItems(bool isMaster)
        {
            // The client max bit-rate list for Stream3, with 17 fixed steps from 64 to 16384.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            table.Rows.Add("64kbps*", unchecked((int)64));
            table.Rows.Add("128kbps*", unchecked((int)128));
            table.Rows.Add("256kbps*", unchecked((int)256));
            table.Rows.Add("384kbps*", unchecked((int)384));
            table.Rows.Add("512kbps*", unchecked((int)512));
            table.Rows.Add("768kbps*", unchecked((int)768));
            table.Rows.Add("1024kbps*", unchecked((int)1024));
            table.Rows.Add("1536kbps*", unchecked((int)1536));
            table.Rows.Add("2048kbps*", unchecked((int)2048));
            table.Rows.Add("3072kbps*", unchecked((int)3072));
            table.Rows.Add("4096kbps*", unchecked((int)4096));
            table.Rows.Add("6144kbps*", unchecked((int)6144));
            table.Rows.Add("8192kbps*", unchecked((int)8192));
            table.Rows.Add("10240kbps*", unchecked((int)10240));
            table.Rows.Add("12288kbps*", unchecked((int)12288));
            table.Rows.Add("14336kbps*", unchecked((int)14336));
            table.Rows.Add("16384kbps*", unchecked((int)16384));

            return table;
        }


        /// <summary>
        /// ストリーミングモード(Stream4)論理ビテーブルを作成する
        /// </summary>
        /// <param name="isNonAdvancedVariableBitRate">アドバンスド可変ビットレート非対応フラグ</param>
        /// <param name="isMaster">親カメラマスターフラグ</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateStreamingMode4Items(bool isNonAdvancedVariableBitRate, bool isMaster)
        {
            // The Stream4 mode list, matching the other three streams.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0002, unchecked((int)0));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0003, unchecked((int)1));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0004, unchecked((int)2));

            // Code 3 is added only when the advanced variable bit-rate flag is false.
            if (isNonAdvancedVariableBitRate == false)
            {
                table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0001, unchecked((int)3));
            }

            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_MODE_0005, unchecked((int)4));

            return table;
        }

        /// <summary>
        /// 最大ビットレート(Stream4)選択データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateStream4MaxBitRateItems(bool isMaster)
        {
            // The three bit-rate codes 0 to 2 for Stream4.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0001, unchecked((int)0));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0002, unchecked((int)1));
            table.Rows.Add(SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_BIT_RATE_0003, unchecked((int)2));

            return table;
        }

        /// <summary>
        /// Stream4制御周期選択データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>処理結果</returns>
        public static DataTable CreateStream4ControlPeriodItems(bool isMaster)
        {
            // The Stream4 control period list, with int codes as for Stream2 and Stream3.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            // The period is stored in hours as in Stream2 and Stream3: 1, 6, 24, and 168 for one week.
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0017, unchecked((int)1));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0018, unchecked((int)6));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0016, unchecked((int)24));
            table.Rows.Add(SettingResource.ADVANCED_SETTING_INNER_CAMERA_REGISTER_0019, unchecked((int)168));

            return table;
        }


        /// <summary>
        /// クライアント最大ビットレート(Stream4)選択データビューを作成する
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <returns>取得結果</returns>
        public static DataTable CreateStream4ClientMaxBitRateItems(bool isMaster)
        {
            // The client max bit-rate list for Stream4, identical to the other three.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));

            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }

            // Value equals the number in the text, so the "64kbps*" row stores 64.
            table.Rows.Add("64kbps*", unchecked((int)64));
            table.Rows.Add("128kbps*", unchecked((int)128));
            table.Rows.Add("256kbps*", unchecked((int)256));
            table.Rows.Add("384kbps*", unchecked((int)384));
            table.Rows.Add("512kbps*", unchecked((int)512));
            table.Rows.Add("768kbps*", unchecked((int)768));
            table.Rows.Add("1024kbps*", unchecked((int)1024));
            table.Rows.Add("1536kbps*", unchecked((int)1536));
            table.Rows.Add("2048kbps*", unchecked((int)2048));
            table.Rows.Add("3072kbps*", unchecked((int)3072));
            table.Rows.Add("4096kbps*", unchecked((int)4096));
            table.Rows.Add("6144kbps*", unchecked((int)6144));
            table.Rows.Add("8192kbps*", unchecked((int)8192));
            table.Rows.Add("10240kbps*", unchecked((int)10240));
            table.Rows.Add("12288kbps*", unchecked((int)12288));
            table.Rows.Add("14336kbps*", unchecked((int)14336));
            table.Rows.Add("16384kbps*", unchecked((int)16384));

            return table;
        }

        /// <summary>
        /// 「不明」(-1、マスターのみ)と、表示名・値の組の行からなる選択データビューを作成する
        /// </summary>
        private static DataTable CreateItems(bool isMaster, params object[] textValues)
        {
            // Builds the same two-column layout and optional -1 row as the hand-written builders
            // above, so tables from either path can be used the same way.
            DataTable table = new System.Data.DataTable();
            table.Columns.Add("Text", typeof(string));
            table.Columns.Add("Value", typeof(int));
            if (isMaster == true)
            {
                // デフォルト値「不明」を追加
                table.Rows.Add(SettingMessageResource.EQP_CTL_UNKNOWN, unchecked((int)-1));
            }
            // Arguments are read as (text, value) pairs. The condition i + 1 < Length drops a
            // trailing unpaired item, so five arguments give two rows and the fifth is ignored. An
            // empty array gives only the optional -1 row.
            for (int i = 0; i + 1 < textValues.Length; i += 2)
            {
                // Each value goes into the int-typed Value column. Callers pass int literals, and
                // a value that cannot convert to int would be rejected by the column with an
                // exception.
                table.Rows.Add(textValues[i], textValues[i + 1]);
            }
            return table;
        }

        /// <summary>
        /// パン・チルト・フリップ選択データビューを作成する(Off:0 / On:1。カメラ設定 endless の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreatePanTiltFlipItems(bool isMaster)
        {
            // Off and On come from the SETUP_RECORDING_0045 and 0046 texts with codes 0 and 1. The
            // same pair is used by the dark correction, backlight, motion alarm, mic sensitivity
            // and audio recording builders.
            return CreateItems(isMaster, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
        }

        /// <summary>
        /// 暗部補正選択データビューを作成する(Off:0 / On:1。カメラ設定 dark_revise の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateDarkCorrectionItems(bool isMaster)
        {
            // Same Off/On pair with codes 0 and 1.
            return CreateItems(isMaster, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
        }

        /// <summary>
        /// 逆光補正選択データビューを作成する(Off:0 / On:1。カメラ設定 blc の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateBackLightCorrectionItems(bool isMaster)
        {
            // Same Off/On pair with codes 0 and 1.
            return CreateItems(isMaster, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
        }

        /// <summary>
        /// 動体検知アラーム選択データビューを作成する(Off:0 / On:1。カメラ設定 area1_state の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateVmdAlarmItems(bool isMaster)
        {
            // Same Off/On pair with codes 0 and 1.
            return CreateItems(isMaster, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
        }

        /// <summary>
        /// マイク入力感度選択データビューを作成する(Off:0 / On:1。カメラ設定 MIC_DYNAMIC_SENSITIVITY の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateMicSensitivityItems(bool isMaster)
        {
            // Same Off/On pair with codes 0 and 1.
            return CreateItems(isMaster, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
        }

        /// <summary>
        /// 設置方式選択データビューを作成する(値は 0～2。カメラ設定 upsidedown の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateInstallationMethodItems(bool isMaster, string model)
        {
            // Three installation texts are added with codes 0, 1 and 2. The rows do not vary with
            // the model argument.
            return CreateItems(isMaster, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_INSTALLATION_0001, 0, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_INSTALLATION_0002, 1, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_INSTALLATION_0003, 2);
        }

        /// <summary>
        /// スーパーダイナミック/ワイドダイナミック選択データビューを作成する(値は 0～2。カメラ設定 sd の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateSuperDynamic_WideDynamicItems(bool isMaster)
        {
            // Three rows with codes 0 to 2, in code order.
            return CreateItems(isMaster, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_SUPER_DYNAMIC_0001, 0, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_SUPER_DYNAMIC_0002, 1, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_SUPER_DYNAMIC_0003, 2);
        }

        /// <summary>
        /// 立体設置画角(LED)選択データビューを作成する(値は 0～2。カメラ設定 led の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateLumpDispItems(bool isMaster)
        {
            // Three rows with codes 0 to 2, in code order.
            return CreateItems(isMaster, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_LAMP_0001, 0, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_LAMP_0002, 1, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_LAMP_0003, 2);
        }

        /// <summary>
        /// 光量制御選択データビューを作成する(値は 0～2。カメラ設定 alc_elc: 0 shutter / 1 flickeress / 2 flickeress_60 の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateAmountOfLightControlItems(bool isMaster)
        {
            // Three rows with codes 0 to 2, in code order.
            return CreateItems(isMaster, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_LIGHT_QUANTITY_CONTROL_0001, 0, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_LIGHT_QUANTITY_CONTROL_0002, 1, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_LIGHT_QUANTITY_CONTROL_0003, 2);
        }

        /// <summary>
        /// 自動スローシャッター選択データビューを作成する(値は 0～5。カメラ設定 slowshutter: 0 off / 1 1_15 / 2 1_7.5 / 3 1_5 / 4 1_3 / 5 0.5333 の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateSlowShutterItems(bool isMaster)
        {
            // Six rows with codes 0 to 5, texts 0001 to 0006 in matching order, or seven rows with
            // the -1 row.
            return CreateItems(isMaster, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0001, 0, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0002, 1, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0003, 2, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0004, 3, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0005, 4, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_AUTO_SLOW_SHUTTER_0006, 5);
        }

        /// <summary>
        /// 動体検知感度選択データビューを作成する(値は 1～15。カメラ設定 area_sens の値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateVmdSensitivityItems(bool isMaster)
        {
            // Fifteen rows with codes 1 to 15 and no code 0. With isMaster true the table has 16
            // rows, and -1 is the only value below 1.
            return CreateItems(isMaster, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0001, 1, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0002, 2, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0003, 3, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0004, 4, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0005, 5, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0006, 6, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0007, 7, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0008, 8, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0009, 9, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0010, 10, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0011, 11, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0012, 12, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0013, 13, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0014, 14, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_DETECTION_SENSITIVITY_0015, 15);
        }

        /// <summary>
        /// リフレッシュ間隔選択データビューを作成する(値は ConvertCGIParamIvop の 0～8、秒の順に並べる)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateRefreshIntervalItems(bool isMaster)
        {
            // Rows are sorted by seconds, but the codes are not: 0.2s→0, 0.25s→5, 0.33s→6, 0.5s→1,
            // 1s→2, 2s→3, 3s→4, 4s→7, 5s→8. Choosing 4s stores 7, so inserting a new interval
            // means picking its code separately from its position.
            return CreateItems(isMaster, "0.2s", 0, "0.25s", 5, "0.33s", 6, "0.5s", 1, "1s", 2, "2s", 3, "3s", 4, "4s", 7, "5s", 8);
        }

        /// <summary>
        /// 白黒切替選択データビューを作成する(値は ConvertCGIParamSwitchingBlackAndWhite の 0～4、表示名はそのCGIの値)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        public static DataTable CreateSwitchingBlackAndWhiteItems(bool isMaster)
        {
            // The display texts are the enum member names from ToString, not resource strings. The
            // values are int literals 0 to 4, given in the member order auto, fixed_nd_low,
            // fixed_nd_high, fixed_monochrome, auto_only.
            return CreateItems(isMaster,
                AdvancedSettingViewModel.SwitchingBlackAndWhiteType.auto.ToString(), 0,
                AdvancedSettingViewModel.SwitchingBlackAndWhiteType.fixed_nd_low.ToString(), 1,
                AdvancedSettingViewModel.SwitchingBlackAndWhiteType.fixed_nd_high.ToString(), 2,
                AdvancedSettingViewModel.SwitchingBlackAndWhiteType.fixed_monochrome.ToString(), 3,
                AdvancedSettingViewModel.SwitchingBlackAndWhiteType.auto_only.ToString(), 4);
        }

        /// <summary>
        /// 音声録音選択データビューを作成する(Off:0 / On:1。レコーダー機種に依らない)
        /// </summary>
        /// <param name="isMaster">親カメラマスターフラグ(TRUE：デフォルト値「不明」を追加する)</param>
        /// <param name="recorderModelId">レコーダー機種ID(GetRecorderModelIDForSetBin の値)</param>
        public static DataTable CreateAudioRecordingItems(bool isMaster, int recorderModelId)
        {
            // The same Off/On pair, codes 0 and 1, for every recorderModelId.
            return CreateItems(isMaster, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0045, 0, SettingResource.ADVANCED_SETTING_INNER_SETUP_RECORDING_0046, 1);
        }

        /// <summary>
        /// 映像の回転選択データビューを作成する(0/90/180/270 度。IMAGE_ROTATION_0001～0004)。
        /// 選択中の値が一覧にない場合は 0 にする。
        /// </summary>
        /// <param name="stream1Resolution">ストリーム1の解像度ID</param>
        /// <param name="imageRotation">選択中の回転(一覧にない場合は 0 に置き換える)</param>
        public static DataTable CreateImageRotationItems(int stream1Resolution, ref int imageRotation)
        {
            // Any angle other than 0, 90, 180 or 270 is replaced. Because imageRotation is passed
            // by ref, the caller's variable is changed too: 45 becomes 0, and 180 stays 180.
            if (imageRotation != 0 && imageRotation != 90 && imageRotation != 180 && imageRotation != 270)
            {
                imageRotation = 0;
            }
            // isMaster is passed as false, so no -1 row is ever added. That matches the check
            // above, which also resets a caller value of -1 to 0. The four codes are the angles
            // themselves.
            return CreateItems(false, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0001, 0, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0002, 90, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0003, 180, SettingMessageResource.ADVANCED_SETTING_CAMERA_DETAIL_IMAGE_ROTATION_0004, 270);
        }

        #endregion
    }
}
