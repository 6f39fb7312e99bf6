/*
 * Converts a recorder settings binary file into a tab-separated text file of translated labels,
 * indexes and values. BinaryConvertText picks a loader class by model number, and that loader
 * fills a list of RecStructData records. Each record then becomes one output row, built through
 * IndexTranslation, the per-kind lookup methods and ReadTimeData; date and schedule blocks are
 * merged into fewer cells. While it runs it may switch the language, fonts and wording held in
 * AcCommon.SharedInstance, and it puts them back before it returns or rethrows. The outcome is
 * stored in m_ResultMessage, so BinaryConvertResult must be called after BinaryConvertText on the
 * same instance to get the matching message text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

using Lorvolin.Bus.AdminConsole;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcFileIO;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// バイナリファイル出力クラス
    /// </summary>
    public class BinaryConvert
    {
        /// <summary>
        /// Result codes, stored as an int in m_ResultMessage. None (-1) means no conversion has
        /// finished, or the last one rethrew a wording load failure. OK is 0, and the three error
        /// values follow as 1, 2 and 3 by their position. BinaryConvertResult turns each code into
        /// message text.
        /// </summary>
        public enum eConvertResult
        {
            None = -1,
            OK = 0,
            ErrFileSize,
            ErrInvalidValue,
            ErrConvert
        }

        /// <summary>
        /// Model numbers that callers pass to BinaryConvertText as modelType. Apart from Dummy
        /// (-1), each value comes from its position, starting at 0 for the first entry. Inserting
        /// or reordering entries therefore changes the numbers callers must send. Two entries have
        /// empty branches in BinaryConvertText and so always end in the error path.
        /// </summary>
        public enum eBinaryModelIds
        {
            Dummy = -1,
            /// <summary>NV200</summary>
            NV200,
            /// <summary>ND400</summary>
            ND400,
            /// <summary>HD616</summary>
            HD616,
            /// <summary>HD716</summary>
            HD716,
            /// <summary>NV300</summary>
            NV300,
            /// <summary>NV250</summary>
            NV250,
            /// <summary>NX400</summary>
            NX400,
            /// <summary>NX200</summary>
            NX200,
            /// <summary>NX300</summary>
            NX300,
            /// <summary>NX100</summary>
            NX100,
            /// <summary>NU101</summary>
            NU101,
            /// <summary>NU201</summary>
            NU201,
            /// <summary>NU300</summary>
            NU300,
            /// <summary>NU301</summary>
            NU301,
            /// <summary>EU101</summary>
            EU101,
            /// <summary>EU201</summary>
            EU201,
            /// <summary>EU301</summary>
            EU301,
            /// <summary>NX310</summary>
            NX310,
            /// <summary>NX410</summary>
            NX410,
            /// <summary>NX510</summary>
            NX510
        }

        /// <summary>
        /// 值翻譯ID取得用
        /// </summary>
        public enum eIndexTranslationID
        {
            /// <summary>Dummy</summary>
            Dummy = 0,
            /// <summary>カメラ</summary>
            Camera = 4000772,

            /// <summary>カメラ＃１～＃４</summary>
            Camera1_4 = 2253011,
            /// <summary>カメラ＃５～＃８</summary>
            Camera5_8 = 2253012,
            /// <summary>カメラ＃９～＃１２</summary>
            Camera9_12 = 2253013,
            /// <summary>カメラ＃１３～＃１６</summary>
            Camera13_16 = 2253014,
            /// <summary>カメラ＃１７～＃２０</summary>
            Camera17_20 = 2253015,
            /// <summary>カメラ＃２１～＃２４</summary>
            Camera21_24 = 2253016,
            /// <summary>カメラ＃２５～＃２８</summary>
            Camera25_28 = 2253017,
            /// <summary>カメラ＃２９～＃３２</summary>
            Camera29_32 = 2253018,
            /// <summary>カメラ＃３３～＃３６</summary>
            Camera33_36 = 2253019,
            /// <summary>カメラ＃３７～＃４０</summary>
            Camera37_40 = 2253020,
            /// <summary>カメラ＃４１～＃４４</summary>
            Camera41_44 = 2253021,
            /// <summary>カメラ＃４５～＃４８</summary>
            Camera45_48 = 2253022,
            /// <summary>カメラ＃４９～＃５２</summary>
            Camera49_52 = 2253023,
            /// <summary>カメラ＃５３～＃５６</summary>
            Camera53_56 = 2253024,
            /// <summary>カメラ＃５７～＃６０</summary>
            Camera57_60 = 2253025,
            /// <summary>カメラ＃６１～＃６４</summary>
            Camera61_64 = 2253026,

            /// <summary>ポート１</summary>
            CameraPort = 2271006,
            /// <summary>ポート２</summary>
            ClientPcPort = 2271007,
            /// <summary>ポート３</summary>
            MaintenancePort = 2271008,

            /// <summary>管理者</summary>
            Manager = 4000461,
            /// <summary>操作者</summary>
            Operator = 4000462,
            /// <summary>閲覧者</summary>
            Viewer = 4000463,
            /// <summary>ログアウト中</summary>
            Logout = 4000464,

            /// <summary>Lv1</summary>
            LV1 = 2100174,
            /// <summary>Lv2</summary>
            LV2 = 2100175,
            /// <summary>Lv3</summary>
            LV3 = 2100176,
            /// <summary>Lv4</summary>
            LV4 = 2100177,

            /// <summary>月曜日</summary>
            Monday = 4000746,
            /// <summary>火曜日</summary>
            Tuesday = 4000747,
            /// <summary>水曜日</summary>
            Wednesday = 4000748,
            /// <summary>木曜日</summary>
            Thursday = 4000749,
            /// <summary>金曜日</summary>
            Friday = 4000750,
            /// <summary>土曜日</summary>
            Saturday = 4000751,
            /// <summary>日曜日</summary>
            Sunday = 4000752,

            /// <summary>毎日</summary>
            Daily = 2241008,
            /// <summary>拡張</summary>
            Ext = 2241009,

            /// <summary>ポート１</summary>
            CameraPortNv3 = 4200054,
            /// <summary>ポート２</summary>
            ClientPcPortNv3 = 4200055,

            /// <summary>端子</summary>
            Terminal = 4000211,
            /// <summary>ＣＭＤ</summary>
            CMD = 4200074,

            /// <summary>端子コネクタアラーム</summary>
            TerminalAlarm = 4000195,
            /// <summary>カメラサイトアラーム</summary>
            CameraSiteAlarm = 4000196,
            /// <summary>コマンドアラーム</summary>
            CommandAlarm = 4000197,
            /// <summary>顔照合アラーム</summary>
            FaceMatchingAlarm = 4000198,

            /// <summary>カメラポート</summary>
            CameraPortNx4 = 6000289,

            /// <summary>クライアントPCポート</summary>
            ClientPcPortNx4 = 6000290,

            /// <summary>メンテナンスポート</summary>
            MaintenancePortNx4 = 6000515
        }

        #region -- Const, Members -------------------------------------------------------

        /// <summary>
        /// エラーメッセ－ジ識別ID：xxxxxxx（デバッグツールから読み込むファイルサイズが異常）
        /// </summary>
        private const string ERR_MESSE_FILE_SIZE = "ErrFileSize";

        /// <summary>
        /// エラーメッセ－ジ識別ID：xxxxxxx（デバッグツールから読み込んだファイルの値に異常あり）
        /// </summary>
        private const string ERR_MESSE_INVALID_VALUE = "ErrInvalidValue";

        /// <summary>
        /// パスワードを暗号化するためのキーワード
        /// </summary>
        private const string ENC_ADMINCONSOLE_KEY = "ENCRYPTION_KEY_PLACEHOLDER";

        /// <summary>
        /// 変換結果メッセージ
        /// </summary>
        private int m_ResultMessage = (int)eConvertResult.None;

        #endregion

        /// <summary>
        /// Read-only view of the last result as an int of eConvertResult. BinaryConvertText resets
        /// it to None at the start of each call and sets it before returning normally; a rethrown
        /// wording load failure leaves it at None.
        /// </summary>
        public int ResultMessage
        {
            get { return this.m_ResultMessage; }
        }
        #region -- 列挙定義 -------------------------------------------------------------

        /// <summary>
        /// ファイルヘッダID
        /// </summary>
        public enum eFileHeaderID
        {
            Dummy = 0,

            /// <summary>
            /// Wording IDs for the four header captions in the first output row. They are looked up
            /// in whichever language is active during the conversion, so the header follows
            /// languageIndex.
            /// </summary>
            PropName = 4100000,
            Index = 4100001,
            Value = 4100002,
            KeyWord = 4100003
        }

        #endregion

        /// <summary>
        /// エラーメッセージID
        /// </summary>
        public enum ErrWordId
        {
            /// <summary>Dummy</summary>
            Dummy = 0,
            /// <summary>エラー</summary>
            lblTitleError = 110212002,
            /// <summary>unable to load file.\nSpecified folder does not exist.</summary>
            ErrBinaryRead = 3011001,
            /// <summary>preference transform is failed.</summary>
            ErrBinaryConvert = 4000986
        }

        /// <summary>
        /// メッセージID
        /// </summary>
        public enum eWordIds
        {
            /// <summary>Dummy</summary>
            Dummy = 0,
            /// <summary>完了</summary>
            msgCompleted = 130000114
        }

        /// <summary>
        /// ワーディングファイルの定義されているID(※Wording.wordsからではない!!!)
        /// </summary>
        public enum WordIds
        {
            /// <summary>
            /// IDs that SetupWordEnvironment reads from the newly loaded wording to refresh the
            /// shared font name and size after a language switch.
            /// </summary>
            Dummy = 0,
            /// <summary>FontFaceName</summary>
            FontFaceName = 110000010,
            /// <summary>FontSize</summary>
            FontSize = 110000001
        }

        /// <summary>
        /// 各値の翻訳TABLE
        /// </summary>
        static private int[] WordScreenSel = 
            new int[] 
        { 
              4200059,  // なし
              4200060,  // フルスクリーン
              4200061,  // シングルAspect
              4200062,  // シングルFull
              4200063,  // シングル2倍
              4200064,  // ダブル
              4200065,  // ダブルリストA
              4200066,  // トリプル
              4200067,  // トリプルリストA
              4200068,  // クワット
              4200069,  // クワットリストA
              4200070,  // ヘキサ
              4200094,  // ６分割
              4200095,  // ８分割
              4200096   // ９分割
        };
       	
        #region -- Function -------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BinaryConvert()
        {
        }

        /// <summary>
        /// バイナリファイルテキスト変換
        /// </summary>
        /// <param name="binaryFilePath">バイナリファイルパス</param>
        /// <param name="outputFilePath">変換後の出力先パス</param>
        /// <param name="modelType">選択されたモデル</param>
        /// <param name="languageIndex">選択された言語インデックス</param>
        public void BinaryConvertText(string binaryFilePath, string outputFilePath, int modelType, int languageIndex)
        {
            // 変換結果初期化
            m_ResultMessage = (int)eConvertResult.None;

            // Stays null until the output file is opened, so the catch and finally blocks close it
            // only when it exists. A failure before that point leaves no output file.
            StreamWriter swResult = null;

            // 言語設定を保存
            int tmpLangId = (int)AcCommon.SharedInstance.Language;
            // These values are saved before any change so that each exit path below can put the
            // shared settings back; tmpWordCtrl holds the wording object that is active now.
            string tmpFontFaceName = AcCommon.SharedInstance.StdFontFaceName;
            float tmpFontSize = AcCommon.SharedInstance.FontSize14px;
            WordingCtrl tmpWordCtrl = AcCommon.SharedInstance.Wording;

            // -1 keeps the current display language; any other value switches the shared language
            // and wording for the duration of the conversion.
            if (languageIndex != -1)
            {
                // The caller must pass a value that is valid for WordingCtrl.LanguageType, because
                // the index is cast directly.
                AcCommon.SharedInstance.Language = (WordingCtrl.LanguageType)languageIndex;

                // ここでインスタンスを作り直してから設定を入れ替える
                AcCommon.SharedInstance.StdFontFaceName = tmpFontFaceName;
                // The fonts are first reset to the saved values; SetupWordEnvironment then
                // replaces them with the font name and size defined in the newly loaded wording.
                AcCommon.SharedInstance.FontSize14px = tmpFontSize;
                // A new wording object is created before loading so the console's existing one
                // stays intact and can be restored later.
                AcCommon.SharedInstance.Wording = new Lorvolin.Bus.AdminConsole.AcCommon.WordingCtrl();

                // Can throw when the wording files fail to load; the language is restored before
                // the exception is passed on.
                try
                {
                    // Loads the wording files for the chosen language into the fresh
                    // SharedInstance.Wording and updates the font settings from it, so every later
                    // GetWord call in this conversion returns text in that language.
                    SetupWordEnvironment((int)AcCommon.SharedInstance.Language);
                }
                catch (Exception)
                {
                    // 言語設定を戻す
                    AcCommon.SharedInstance.Language = (WordingCtrl.LanguageType)tmpLangId;
                    AcCommon.SharedInstance.StdFontFaceName = tmpFontFaceName;
                    AcCommon.SharedInstance.FontSize14px = tmpFontSize;
                    AcCommon.SharedInstance.Wording = tmpWordCtrl;
                    // Rethrows to the caller once the restore is done. m_ResultMessage stays None
                    // in this case, so BinaryConvertResult would return an empty string.
                    throw;
                }

            }

            // バイナリファイル読み込み結果
            int ret = -1;

            // Loading, row building and writing all run inside this try. Any exception therefore
            // reaches the catch below, which restores the language and reports ErrConvert instead
            // of throwing.
            try
            {
                // コンバート後の結果保持先
                List<RecStructData> listStructData = new List<RecStructData>();

                // バイナリーファイル読み込み
                if (modelType == (int)eBinaryModelIds.NV200)
                {
                    // Each branch creates the loader for its model and lets it fill listStructData
                    // through the ref parameter; ret holds the loader's return code. A modelType
                    // that matches no branch, or one of the two empty branches, leaves ret at -1,
                    // and the error switch below handles it.
                    DataFileNv200 clsConvertBin = new DataFileNv200();
                    ret = clsConvertBin.LoadBinNv2(binaryFilePath, ref listStructData);
                }
                else if (modelType == (int)eBinaryModelIds.ND400)
                {
                    DataFileNd400 clsConvertBin = new DataFileNd400();
                    ret = clsConvertBin.LoadBinNd4(binaryFilePath, ref listStructData);
                }
                else if (modelType == (int)eBinaryModelIds.HD616)
                {
                }
                else if (modelType == (int)eBinaryModelIds.HD716)
                {
                }
                else if (modelType == (int)eBinaryModelIds.NV300)
                {
                    DataFileNv300 clsConvertBin = new DataFileNv300();
                    // The same loader class serves two models. The model string passed as the
                    // third argument is the only thing that tells them apart.
                    ret = clsConvertBin.LoadBinNv3(binaryFilePath, ref listStructData, "NV300");
                }
                else if (modelType == (int)eBinaryModelIds.NV250)
                {
                    DataFileNv300 clsConvertBin = new DataFileNv300();
                    ret = clsConvertBin.LoadBinNv3(binaryFilePath, ref listStructData, "NV250");
                }
                else if (modelType == (int)eBinaryModelIds.NX400)
                {
                    // The loaders from here on are separate classes, but they share the LoadBinNx4
                    // call shape: file path, the list passed by ref, and the model string.
                    DataFileNx40v50x clsConvertBin = new DataFileNx40v50x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NX400");
                }
                else if (modelType == (int)eBinaryModelIds.NX300)
                {
                    DataFileNx30v50x clsConvertBin = new DataFileNx30v50x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NX300");
                }
                else if (modelType == (int)eBinaryModelIds.NX200)
                {
                    DataFileNx20v50x clsConvertBin = new DataFileNx20v50x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NX200");
                }
                else if (modelType == (int)eBinaryModelIds.NX100)
                {
                    DataFileNx10v50x clsConvertBin = new DataFileNx10v50x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NX100");
                }

                else if (modelType == (int)eBinaryModelIds.NU101)
                {
                    DataFileNu101v10x clsConvertBin = new DataFileNu101v10x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NU101");
                }
                else if (modelType == (int)eBinaryModelIds.NU201)
                {
                    DataFileNu201v10x clsConvertBin = new DataFileNu201v10x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NU201");
                }
                else if (modelType == (int)eBinaryModelIds.NU300)
                {
                    DataFileNu300v10x clsConvertBin = new DataFileNu300v10x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NU300");
                }
                else if (modelType == (int)eBinaryModelIds.NU301)
                {
                    DataFileNu301v10x clsConvertBin = new DataFileNu301v10x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NU301");
                }

                else if (modelType == (int)eBinaryModelIds.EU101)
                {
                    // These three branches keep the loader in a DataFileCtrlNuEHL variable while
                    // creating a model-specific class, so LoadBinNx4 is called through that type.
                    DataFileCtrlNuEHL clsConvertBin = new DataFileEu101v10x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "EU101");
                }
                else if (modelType == (int)eBinaryModelIds.EU201)
                {
                    DataFileCtrlNuEHL clsConvertBin = new DataFileEu201v10x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "EU201");
                }
                else if (modelType == (int)eBinaryModelIds.EU301)
                {
                    DataFileCtrlNuEHL clsConvertBin = new DataFileEu301v10x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "EU301");
                }

                else if (modelType == (int)eBinaryModelIds.NX310)
                {
                    DataFileNx310v10x clsConvertBin = new DataFileNx310v10x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NX310");
                }
                else if (modelType == (int)eBinaryModelIds.NX410)
                {
                    DataFileNx410v10x clsConvertBin = new DataFileNx410v10x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NX410");
                }
                else if (modelType == (int)eBinaryModelIds.NX510)
                {
                    DataFileNx510v10x clsConvertBin = new DataFileNx510v10x();
                    ret = clsConvertBin.LoadBinNx4(binaryFilePath, ref listStructData, "NX510");
                }

                // バイナリファイル読み込み失敗
                if (ret != 3000)
                {
                    // The display language changed above must be restored on every exit path,
                    // because AcCommon.SharedInstance is shared with the rest of the console.
                    if (languageIndex != -1)
                    {
                        // 言語設定を戻す
                        AcCommon.SharedInstance.Language = (WordingCtrl.LanguageType)tmpLangId;
                        // ここでインスタンスを作り直してから設定を入れ替える
                        AcCommon.SharedInstance.StdFontFaceName = tmpFontFaceName;
                        // The restore follows the same order as the save: language first, then the
                        // fonts, then the wording object last.
                        AcCommon.SharedInstance.FontSize14px = tmpFontSize;
                        AcCommon.SharedInstance.Wording = new Lorvolin.Bus.AdminConsole.AcCommon.WordingCtrl();

                        // The original wording object is put back, so the console keeps the
                        // strings it loaded before this call.
                        AcCommon.SharedInstance.Wording = tmpWordCtrl;
                    }

                    // Only a loader return of 3000 counts as a successful load. Any other code is
                    // mapped here: the two RetValErr detail codes get their own results, and
                    // everything else, including the -1 left by an unmatched model, becomes
                    // ErrConvert.
                    switch (ret)
                    {
                        // ファイルサイズが異常
                        case (int)Lorvolin.Bus.AdminConsole.AcCommon.RetValErr.eErrDetails.INVALID_FILESIZE:
                            // BinaryConvertResult reports this code with the read-failure text
                            // plus ERR_MESSE_FILE_SIZE appended.
                            m_ResultMessage = (int)eConvertResult.ErrFileSize;
                            break;

                        // ファイルの設定値が異常
                        case (int)Lorvolin.Bus.AdminConsole.AcCommon.RetValErr.eErrDetails.INVALID_VALUE:
                            // BinaryConvertResult reports this code with the read-failure text
                            // plus ERR_MESSE_INVALID_VALUE appended.
                            m_ResultMessage = (int)eConvertResult.ErrInvalidValue;
                            break;

                        default:
                            // Loader codes without a dedicated result share the generic
                            // conversion-failure message.
                            m_ResultMessage = (int)eConvertResult.ErrConvert;
                            break;
                    }

                    // The error code is logged by its enum name so the log shows which load check
                    // failed.
                    AcCommon.SharedInstance.AppLog.Write(AcCommon.AppLogCtrl.LogLevel.ERROR,
                        string.Empty,				// 登録名
                        string.Empty,				// プロトコルメッセージ
                        "レコーダーの設定",		// メニュー名(Tabの名前)
                        (MethodBase.GetCurrentMethod().Name),
                        "BinファイルのText変換に失敗",
                        "ErrCode : " + ((RetValErr.eErrDetails)ret),
                        string.Empty);

                    // Returns before any output is written. The finally block still runs but has
                    // no writer to close, and the shared language was already restored above.
                    return;  // ファイル読み込みに失敗
                }


                // Holds the output rows in order: the header first, then one row per loop pass.
                // The file is opened only after every row is built, so a formatting error never
                // leaves a partly written file.
                List<string> listResultText = new List<string>();

                //　ヘッダーの作成
                System.Text.StringBuilder sbHeader = new System.Text.StringBuilder();
                // ヘッダー: プロパティ名
                sbHeader.Append(AcCommon.SharedInstance.Wording.GetWord((int)eFileHeaderID.PropName));
                // Four tabs because the property name spans the four label columns Id1 to Id4; the
                // two after Index cover Index1 and Index2.
                sbHeader.Append("\t\t\t\t");
                // ヘッダー: Index
                sbHeader.Append(AcCommon.SharedInstance.Wording.GetWord((int)eFileHeaderID.Index));
                sbHeader.Append("\t\t");
                // ヘッダー: Value
                sbHeader.Append(AcCommon.SharedInstance.Wording.GetWord((int)eFileHeaderID.Value));
                // A single tab separates Value from KeyWord, matching the data rows, where the
                // record's key name follows the value cell.
                sbHeader.Append("\t");
                // ヘッダー:キーワード
                sbHeader.Append(AcCommon.SharedInstance.Wording.GetWord((int)eFileHeaderID.KeyWord));
                // The header has eight columns: four label columns, two index columns, value and
                // keyword. Every data row below writes the same eight cells.
                listResultText.Add(sbHeader.ToString());

                // データ部の作成
                System.Text.StringBuilder sbData = new System.Text.StringBuilder();
                // An index-based loop is needed because the date-block branch advances i inside
                // the body to skip merged records, and ReadTimeData reads ahead from i in the same
                // list.
                for (int i = 0; i < listStructData.Count; i++)
                {
                    // The record for this row. Later records are read only by the time branches,
                    // through ReadTimeData.
                    RecStructData rsData = listStructData[i];

                    // ワーディングファイルのプロパティ名
                    if (rsData.Id1 != -1)
                    {
                        // An Id of -1 leaves the cell empty, but the tab after it is still
                        // written. Each row therefore keeps the column layout of the header even
                        // when a label is unused.
                        sbData.Append(AcCommon.SharedInstance.Wording.GetWord(rsData.Id1));
                    }
                    else
                    {
                        sbData.Append(string.Empty);
                    }
                    sbData.Append('\t');

                    // ワーディングファイルのプロパティ名
                    if (rsData.Id2 != -1)
                    {
                        sbData.Append(AcCommon.SharedInstance.Wording.GetWord(rsData.Id2));
                    }
                    else
                    {
                        sbData.Append(string.Empty);
                    }
                    sbData.Append('\t');

                    // ワーディングファイルのプロパティ名
                    if (rsData.Id3 != -1)
                    {
                        sbData.Append(AcCommon.SharedInstance.Wording.GetWord(rsData.Id3));
                    }
                    else
                    {
                        sbData.Append(string.Empty);
                    }
                    sbData.Append('\t');


                    // ワーディングファイルのプロパティ名
                    if (rsData.Id4 != -1)
                    {
                        sbData.Append(AcCommon.SharedInstance.Wording.GetWord(rsData.Id4));
                    }
                    else
                    {
                        sbData.Append(string.Empty);
                    }
                    sbData.Append('\t');

                    // Index1
                    sbData.Append(IndexTranslation(rsData.Index1, rsData.Format1));
                    // IndexTranslation returns an empty string when the index or its format is -1,
                    // so unused index cells are empty but still present.
                    sbData.Append('\t');

                    // Index2
                    sbData.Append(IndexTranslation(rsData.Index2, rsData.Format2));
                    sbData.Append('\t');

                    // Value
                    string strValue = string.Empty;
                    // A null value writes an empty cell and skips every format rule below,
                    // including the time, camera and password branches.
                    if (rsData.Val == null)
                    {
                        strValue = string.Empty;
                    }
                    else if ((rsData.Format1 == (int)eConvertType.YMDHM) ||
                       (rsData.Format1 == (int)eConvertType.HM1) ||
                       (rsData.Format2 == (int)eConvertType.YMDHM) ||
                       (rsData.Format2 == (int)eConvertType.HM1))
                    {

                        // The time formats depend on the record's key name. Its dot-separated
                        // segments decide whether the row is a summer-time date, a schedule time
                        // range, or a plain value.
                        List<string> lstTimeDataType = GetTimeDataType(rsData.StrName);
                        // The key is split on '.', so segment positions identify the record kind;
                        // a summer-time key whose sixth segment is "wYear" starts an eight-record
                        // date block. A key with fewer than three segments makes the index [2]
                        // throw, which the outer catch reports as ErrConvert.
                        if (lstTimeDataType[2] == "sSummerTime")
                        {
                            if (lstTimeDataType[5] == "wYear")
                            {
                                // ReadTimeData collects this record and the records after it that
                                // share its key prefix, each padded to two characters. The first
                                // five entries are taken as year, month, day, hour and minute, so
                                // a block with fewer than five matching records throws here and
                                // ends in ErrConvert.
                                List<string> lstReadDate = ReadTimeData(i, listStructData);
                                // Output is year, month and day joined with no separator, then "
                                // HH:MM"; for example "2024", "03", "05", "9", "30" gives
                                // "20240305 09:30" after padding.
                                strValue = lstReadDate[0] + lstReadDate[1] + lstReadDate[2] + " " + lstReadDate[3] + ":" + lstReadDate[4];
                                // The loop's own i++ adds one more, so this skips the seven
                                // following records of the eight-record date block that were
                                // merged into this row.
                                i += 7;
                            }
                            else
                            {
                                // Summer-time records other than the year record keep their raw
                                // value and get their own row.
                                strValue = rsData.Val;
                            }
                        }
                        else if (lstTimeDataType[0] == "sSheduleRec" || lstTimeDataType[2] == "sQuickSch" || lstTimeDataType[2].IndexOf("sAdvancedSch") >= 0)
                        {


                            // Only a start-hour record produces text; other records of a schedule
                            // start or end block get an empty value so the time is printed once.
                            int bChk = 0;
                            // The "sStart"/"bHour" pair sits in the last two segments, so its
                            // position depends on how many segments the key has (five, six or
                            // seven).
                            if (lstTimeDataType.Count == 5)
                            {
                                // For a five-segment key such as "a.b.c.sStart.bHour", segments 3
                                // and 4 are tested. The six- and seven-segment checks below test
                                // the same pair, shifted one position each time. Keys with any
                                // other segment count never print a time.
                                if ((lstTimeDataType[3] == "sStart") && (lstTimeDataType[4] == "bHour"))
                                {
                                    bChk = 1;
                                }
                            }
                            else if (lstTimeDataType.Count == 6)
                            {
                                if ((lstTimeDataType[4] == "sStart") && (lstTimeDataType[5] == "bHour"))
                                {
                                    bChk = 1;
                                }
                            }
                            else if (lstTimeDataType.Count == 7)
                            {
                                if ((lstTimeDataType[5] == "sStart") && (lstTimeDataType[6] == "bHour"))
                                {
                                    bChk = 1;
                                }
                            }

                            // bChk works as a flag; it is 1 only when the current record is the
                            // start hour of a schedule block.
                            if (bChk == 1)
                            {
                                List<string> lstReadStartDate = ReadTimeData(i, listStructData);
                                // The end-time records are expected two records after the start
                                // hour (start hour, start minute, then end hour); this relies on
                                // the loader's record order.
                                int iEndIdx = i + 2;
                                // Reads the end hour and the records after it that share its key
                                // prefix, and uses the first two entries as end hour and minute.
                                // If iEndIdx is past the end of the list, the indexer throws and
                                // the conversion ends as ErrConvert.
                                List<string> lstReadEndDate = ReadTimeData(iEndIdx, listStructData);
                                // Produces "HH:MM - HH:MM", for example "08:00 - 17:30".
                                strValue = lstReadStartDate[0] + @":" + lstReadStartDate[1] + " - " + lstReadEndDate[0] + @":" + lstReadEndDate[1];
                            }
                            else
                            {
                                // The other records of a schedule block, such as the start minute
                                // and the end hour and minute, write an empty value. Unlike the
                                // date block, i is not advanced, so these records still get their
                                // own rows.
                                strValue = string.Empty;
                            }
                        }
                        else
                        {
                            // Time-formatted records whose key matches neither summer time nor a
                            // schedule are written as they are.
                            strValue = rsData.Val;
                        }
                    }
                    else if ((rsData.Format1 == (int)eConvertType.CAMERA_NO1) || (rsData.Format2 == (int)eConvertType.CAMERA_NO1))
                    {
                        // Camera numbers are stored from zero, so 0 is shown as 1.
                        int iTemp = Convert.ToInt32(rsData.Val) + 1;
                        strValue = iTemp.ToString();
                    }

                    else if (rsData.Format1 == (int)eConvertType.CAMERA_CB)
                    {
                        // Convert.ToInt32 throws on text that is not a number. That ends the whole
                        // conversion as ErrConvert through the outer catch, not just this row.
                        if (Convert.ToInt32(rsData.Val) == 0)
                        {
                            // Zero means no camera is assigned; otherwise the camera label is
                            // followed by the raw number with no offset.
                            strValue = AcCommon.SharedInstance.Wording.GetWord(4000347);	// OFF
                        }
                        else
                        {
                            // The camera label and the number are joined without a space; for
                            // example, a value of "5" prints as the label followed directly by
                            // "5".
                            strValue = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera) + rsData.Val;
                        }
                    }
                    else if (rsData.Format2 == (int)eConvertType.CAMTYPE)
                    {
                        // Checked only after the CAMERA_NO1 and CAMERA_CB rules. A record whose
                        // first format is CAMERA_CB is handled there, even if its second format is
                        // CAMTYPE.
                        if (Convert.ToInt32(rsData.Val) == 0)
                        {
                            // Same rule as CAMERA_CB but with a different wording ID for the zero
                            // case.
                            strValue = AcCommon.SharedInstance.Wording.GetWord(2000002);	// OFF
                        }
                        else
                        {
                            strValue = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera) + rsData.Val;
                        }
                    }
                    else if (rsData.Format1 == (int)eConvertType.COLOR_DIVISION)
                    {
                        // Zero selects one wording entry and any other number selects the second,
                        // so every non-zero value prints the same text.
                        if (Convert.ToInt32(rsData.Val) == 0)
                        {
                            strValue = AcCommon.SharedInstance.Wording.GetWord(2291014);	// 個別設定アイテム
                        }
                        else
                        {
                            strValue = AcCommon.SharedInstance.Wording.GetWord(2291015);	// 単独で設定アイテム
                        }
                    }

                    else if ((rsData.Format1 == (int)eConvertType.PASSWD) || (rsData.Format2 == (int)eConvertType.PASSWD))
                    {

                        // Val cannot be null here because the null case is taken first, so this
                        // check only excludes empty strings. The same key constant is used for
                        // every password record.
                        if (!String.IsNullOrEmpty(rsData.Val))
                        {
                            // Passwords are never written in plain text; an empty or null password
                            // leaves the column empty.
                            strValue = CryptographyCtrl.Encode(ENC_ADMINCONSOLE_KEY, rsData.Val);
                        }
                    }
                    else
                    {
                        // Records with no special format keep their raw value.
                        strValue = rsData.Val;
                    }
                    // The value cell is followed by the record's full dotted key name, which forms
                    // the last column.
                    sbData.Append(strValue);
                    sbData.Append('\t');

                    // キーワード
                    sbData.Append(rsData.StrName);

                    // Each loop pass adds exactly one row, including rows with an empty value; a
                    // summer-time date block adds one row for its eight records.
                    listResultText.Add(sbData.ToString());
                    // A fresh builder per row keeps each record's columns from running into the
                    // next.
                    sbData = new System.Text.StringBuilder();
                }

                // 出力ファイル名を作成
                string strBinFileName = Path.GetFileName(binaryFilePath);
                // The output keeps the binary file's base name with a ".csv" extension although
                // the columns are tab-separated.
                strBinFileName = Path.ChangeExtension(strBinFileName, ".csv");

                // 指定フォルダー直下に結果ファイル作成
                if (!Directory.Exists(outputFilePath))
                {
                    // CreateDirectory also creates any missing parent folders. The file name comes
                    // from the input file and existing files are overwritten, so two inputs with
                    // the same name converted into one folder leave only the second result.
                    Directory.CreateDirectory(outputFilePath);
                }

                // The output path is the chosen folder plus the input's base name with the .csv
                // extension.
                string strOutPath = System.IO.Path.Combine(outputFilePath, strBinFileName);
                // Written as UTF-16 with a byte-order mark so translated labels survive in any
                // display language; an existing file is overwritten.
                swResult = new StreamWriter(strOutPath, false, System.Text.Encoding.Unicode);

                // 作成したテキストを書き込む
                foreach (string strResult in listResultText)
                {
                    // WriteLine ends every row with the platform's line terminator, so the header
                    // and each record sit on separate lines.
                    swResult.WriteLine(strResult.ToString());
                }

            }
            catch (Exception)
            {
                // Same restore as on the other exit paths. It runs before the result is set, so
                // the shared settings are back even though no exception reaches the caller.
                if (languageIndex != -1)
                {
                    // 言語設定を戻す
                    AcCommon.SharedInstance.Language = (WordingCtrl.LanguageType)tmpLangId;
                    // ここでインスタンスを作り直してから設定を入れ替える
                    AcCommon.SharedInstance.StdFontFaceName = tmpFontFaceName;
                    AcCommon.SharedInstance.FontSize14px = tmpFontSize;
                    AcCommon.SharedInstance.Wording = new Lorvolin.Bus.AdminConsole.AcCommon.WordingCtrl();

                    AcCommon.SharedInstance.Wording = tmpWordCtrl;
                }

                // Any exception, including a write failure partway through, leaves a possibly
                // incomplete output file and reports ErrConvert.
                m_ResultMessage = (int)eConvertResult.ErrConvert;

                if (swResult != null)
                {
                    swResult.Close();
                }

                // The finally block below still runs after this return.
                return;
            }
            finally
            {
                // Streamオブジェクトを閉じる
                if (swResult != null)
                {
                    // On the success path the writer is closed here, which flushes the rows to
                    // disk. This happens before the language is restored and OK is set.
                    swResult.Close();
                }
            }

            // Reached only when the try block finished without returning, that is, after the file
            // was fully written.
            if (languageIndex != -1)
            {
                // 言語設定を戻す
                AcCommon.SharedInstance.Language = (WordingCtrl.LanguageType)tmpLangId;
                // ここでインスタンスを作り直してから設定を入れ替える
                AcCommon.SharedInstance.StdFontFaceName = tmpFontFaceName;
                AcCommon.SharedInstance.FontSize14px = tmpFontSize;
                AcCommon.SharedInstance.Wording = new Lorvolin.Bus.AdminConsole.AcCommon.WordingCtrl();

                AcCommon.SharedInstance.Wording = tmpWordCtrl;
            }

            // 成功
            m_ResultMessage = (int)eConvertResult.OK;
        }

        /// <summary>
        /// バイナリファイルText変換結果メッセージ
        /// </summary>
        /// <returns>変換結果メッセージ</returns>
        public string BinaryConvertResult()
        {
            // Builds the message from the last result. None gives an empty string, and OK gives
            // the completion text. The two read errors give the read-failure text with their
            // identifier constant appended, and ErrConvert gives the conversion-failure text. The
            // text is read from SharedInstance.Wording at call time, and BinaryConvertText
            // restores the console's wording before returning, so the message uses the console's
            // language rather than the conversion language.
            string strMsg = string.Empty;

            if (m_ResultMessage == (int)eConvertResult.None)
            {
                return strMsg;
            }
            else if (m_ResultMessage == (int)eConvertResult.OK)
            {
                strMsg = AcCommon.SharedInstance.Wording.GetWord((int)eWordIds.msgCompleted);
            }
            else if (m_ResultMessage == (int)eConvertResult.ErrFileSize)
            {
                // The identifier string is appended directly after the looked-up text, with no
                // separator.
                strMsg = AcCommon.SharedInstance.Wording.GetWord((int)ErrWordId.ErrBinaryRead) + ERR_MESSE_FILE_SIZE;
            }
            else if (m_ResultMessage == (int)eConvertResult.ErrInvalidValue)
            {
                strMsg = AcCommon.SharedInstance.Wording.GetWord((int)ErrWordId.ErrBinaryRead) + ERR_MESSE_INVALID_VALUE;
            }
            else if (m_ResultMessage == (int)eConvertResult.ErrConvert)
            {
                // ErrConvert covers loader codes without their own result, unmatched models, and
                // any exception during formatting or writing.
                strMsg = AcCommon.SharedInstance.Wording.GetWord((int)ErrWordId.ErrBinaryConvert);
            }
            else
            {
                // NOP
            }

            return strMsg;
        }
        #endregion

        #region -- Private Function -----------------------------------------------------

        /// <summary>
        /// 値翻訳
        /// </summary>
        /// <param name="indexNo">値翻訳が必要な数値</param>
        private static string IndexTranslation(int indexNo, int FormatNo)
        {
            // Turns a stored index into cell text according to its format code. A format that is
            // not listed in the switch returns an empty string, even for a valid index.
            string strIndex = string.Empty;

            // -1 in either the index or the format means the column has no index, so an empty cell
            // is written.
            if (indexNo == -1 || FormatNo == -1)
            {
                return strIndex;
            }

            switch (FormatNo)
            {
                // Zero-based indexes print one higher; for example, index 0 becomes "1" and index
                // 15 becomes "16".
                case (int)eConvertType.CAMERA_NO0:                // カメラ番号  IndexNo + 1で0始まりのため修正
                case (int)eConvertType.PORT0:                     // ポート IndexNo + 1で0始まりのため修正
                    indexNo++;
                    strIndex = indexNo.ToString();
                    break;

                case (int)eConvertType.CAMERA_NO00:                // カメラ番号 IndexNo + 1で0始まりのため修正
                    indexNo++;
                    // Index 3 prints as the camera label followed directly by "4".
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera) + indexNo.ToString();
                    break;

                case (int)eConvertType.ALARM_INPUT:               // アラーム入力
                    indexNo++;
                    // Terminal and command indexes follow the same rule; index 0 prints as the
                    // label followed by "1".
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Terminal) + indexNo.ToString();
                    break;

                case (int)eConvertType.CMD:                    // CMD
                    indexNo++;
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.CMD) + indexNo.ToString();
                    break;

                case (int)eConvertType.CAMERA_SITE_NO:            // カメラサイト
                    // Site cameras are numbered after the first sixteen, so index 0 is shown as
                    // camera 17.
                    indexNo += 17;
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera) + indexNo.ToString();
                    break;

                case (int)eConvertType.USERLEVEL:                 // ユーザーレベル
                    strIndex = UserLevelTranslation(indexNo);
                    break;

                case (int)eConvertType.DETAIL_DAYSREC:            // 曜日
                    strIndex = DaysRecordTranslation(indexNo);
                    break;

                case (int)eConvertType.CAMERA_GROUP4:             // カメラグループ
                    strIndex = CamGroupTranslation(indexNo);
                    break;

                case (int)eConvertType.NETWORK_PORT:              // ネットワークポート
                    strIndex = NetworkPortTranslation(indexNo);
                    break;

                case (int)eConvertType.USERLEVEL_ND4:             // ユーザー権限レベル
                    strIndex = UserLevelND4Translation(indexNo);
                    break;

                case (int)eConvertType.SCREEN_SEL:                 // 画面分割
                case (int)eConvertType.SCREEN_SELCP:              // 画面分割（ＣＰ）
                case (int)eConvertType.SCREEN_SELDG:              // 画面分割（ＤＯ／ＧＯ）
                case (int)eConvertType.SCREEN_SELFUNC:            // 画面分割（ＣＰＣＰＳＭ用）
                    // Four screen-split formats share one translation table, so a change to
                    // WordScreenSel affects all of them.
                    strIndex = ScreenSelTranslation(indexNo);
                    break;

                case (int)eConvertType.NETWORK_PORT_NV3:          // ネットワークポート
                    strIndex = NetworkPortTranslationNv3(indexNo);
                    break;

                case (int)eConvertType.NETWORK_PORT_NX4:          // ネットワークポート
                    strIndex = NetworkPortTranslationNx4(indexNo);
                    break;

                case (int)eConvertType.DETAIL_SPOT_EVENT:         // スポットイベント（アラーム・サイン）
                    strIndex = SpotEventTranslation(indexNo);
					break;
            }

            // The result is empty for unlisted formats and for lookups outside their ranges. The
            // screen and spot-event lookups are the exception: they return the number itself.
            return strIndex;
        }

        /// <summary>
        /// 値翻訳メソッド
        /// </summary>
        /// <param name="indexNo"></param>
        /// <returns></returns>
        private static string UserLevelTranslation(int indexNo)
        {
            // Maps a user index to one of four role labels from the shared wording.
            string strIndex = string.Empty;

            // Indexes outside 0 to 3 give an empty string; the other lookup methods below behave
            // the same way outside their ranges.
            switch (indexNo)
            {
                // 管理者
                case 0:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Manager);
                    break;
                // 操作者
                case 1:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Operator);
                    break;
                // 閲覧者
                case 2:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Viewer);
                    break;
                // ログアウト
                case 3:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Logout);
                    break;
            }

            return strIndex;
        }

        /// <summary>
        /// 値翻訳メソッド
        /// </summary>
        /// <param name="indexNo"></param>
        /// <returns></returns>
        private static string DaysRecordTranslation(int indexNo)
        {
            // Indexes 0 to 6 are the weekdays, starting on Monday. Indexes 7 and 8 are the two
            // extra schedule kinds, and any other index gives an empty string.
            string strIndex = string.Empty;

            switch (indexNo)
            {
                // 月曜日
                case 0:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Monday);
                    break;
                // 火曜日
                case 1:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Tuesday);
                    break;
                // 水曜日
                case 2:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Wednesday);
                    break;
                // 木曜日
                case 3:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Thursday);
                    break;
                // 金曜日
                case 4:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Friday);
                    break;
                // 土曜日
                case 5:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Saturday);
                    break;
                // 日曜日
                case 6:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Sunday);
                    break;
                // 毎日
                case 7:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Daily);
                    break;
                // 拡張
                case 8:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Ext);
                    break;
            }

            return strIndex;
        }

        /// <summary>
        /// 値翻訳メソッド
        /// </summary>
        /// <param name="indexNo"></param>
        /// <returns></returns>
        private static string CamGroupTranslation(int indexNo)
        {
            // Each index covers four cameras: index n stands for cameras 4n+1 to 4n+4. For
            // example, index 2 is cameras 9 to 12, and indexes 0 to 15 cover 64 cameras.
            string strIndex = string.Empty;

            switch (indexNo)
            {
                // カメラ１～４
                case 0:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera1_4);
                    break;
                // カメラ５～８
                case 1:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera5_8);
                    break;
                // カメラ９～１２
                case 2:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera9_12);
                    break;
                // カメラ１３～１６
                case 3:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera13_16);
                    break;
                // カメラ１７～２０
                case 4:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera17_20);
                    break;
                // カメラ２１～２４
                case 5:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera21_24);
                    break;
                // カメラ２５～２８
                case 6:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera25_28);
                    break;
                // カメラ２９～３２
                case 7:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera29_32);
                    break;
                // カメラ３３～３６
                case 8:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera33_36);
                    break;
                // カメラ３７～４０
                case 9:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera37_40);
                    break;
                // カメラ４１～４４
                case 10:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera41_44);
                    break;
                // カメラ４５～４８
                case 11:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera45_48);
                    break;
                // カメラ４９～５２
                case 12:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera49_52);
                    break;
                // カメラ５３～５６
                case 13:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera53_56);
                    break;
                // カメラ５７～６０
                case 14:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera57_60);
                    break;
                // カメラ６１～６４
                case 15:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.Camera61_64);
                    break;
            }

            return strIndex;
        }

        /// <summary>
        /// 値翻訳メソッド
        /// </summary>
        /// <param name="indexNo"></param>
        /// <returns></returns>
        private static string NetworkPortTranslation(int indexNo)
        {
            // Three ports, indexes 0 to 2; any other index gives an empty string.
            string strIndex = string.Empty;

            switch (indexNo)
            {
                // ポート１
                case 0:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.CameraPort);
                    break;
                // ポート２
                case 1:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.ClientPcPort);
                    break;
                // ポート３
                case 2:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.MaintenancePort);
                    break;
            }

            return strIndex;
        }

        /// <summary>
        /// 値翻訳メソッド
        /// </summary>
        /// <param name="indexNo"></param>
        /// <returns></returns>
        private static string UserLevelND4Translation(int indexNo)
        {
            // Index 0 maps to level 1, so each printed level is one higher than the stored index.
            string strIndex = string.Empty;

            switch (indexNo)
            {
                // Lv1
                case 0:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.LV1);
                    break;
                // Lv2
                case 1:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.LV2);
                    break;
                // Lv3
                case 2:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.LV3);
                    break;
                // Lv4
                case 3:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.LV4);
                    break;
            }

            return strIndex;
        }

        /// <summary>
        /// 時刻データ読み取り
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="m_fRecPropNv2"></param>
        /// <returns></returns>
        private static List<string> ReadTimeData(int idx, List<RecStructData> m_fRecPropNv2)
        {
            // Returns the padded value of the record at idx, then the padded values of the records
            // right after it that share its key prefix, in list order. For example, records
            // "k.bHour" = "8" and "k.bMinute" = "5" followed by "m.x" give "08" and "05". idx must
            // be inside the list, or the indexer throws.
            List<string> returnDateList = new List<string>();

            RecStructData recStructData = m_fRecPropNv2[idx];

            // Single-digit values gain a leading zero and four-digit values keep their last two
            // digits, so every part becomes two characters.
            returnDateList.Add(timeLengthAdjust(recStructData.Val));

            // The prefix is everything before the last dot; records with the same prefix are
            // treated as one time block.
            string strKey = GetKeyString(recStructData.StrName);
            string strNextKey = string.Empty;

            // Collects values from consecutive records sharing the key prefix before the last '.',
            // stopping at the first different prefix or the end of the list.
            for (int i = idx; ; )
            {
                // The loop has no condition. It ends only through the two returns: at the end of
                // the list, or at the first record with a different prefix.
                i++;
                if (i >= m_fRecPropNv2.Count)
                {
                    return returnDateList;
                }

                RecStructData nextRecStructData = m_fRecPropNv2[i];

                strNextKey = GetKeyString(nextRecStructData.StrName);

                if (strKey == strNextKey)
                {
                    returnDateList.Add(timeLengthAdjust(nextRecStructData.Val));
                }
                else
                {
                    return returnDateList;
                }
            }
        }

        /// <summary>
        /// 時刻データの調整
        /// </summary>
        /// <param name="timeData"></param>
        /// <returns></returns>
        private static string timeLengthAdjust(string timeData)
        {
            string returnTimeData = string.Empty;

            // For example "7" becomes "07", "2024" becomes "24", and "12" stays as it is. A null
            // value would throw here.
            switch (timeData.Length)
            {
                // Lengths 2 and 3, and lengths above 4, pass through unchanged, so "123" stays
                // three characters and "12345" stays five.
                case 1:
                    returnTimeData = "0" + timeData;
                    break;

                case 4:
                    // A four-character value keeps its last two characters, so a four-digit year
                    // becomes two digits; for example, "2031" becomes "31".
                    returnTimeData = timeData.Substring(timeData.Length - 2);
                    break;

                default:
                    returnTimeData = timeData;
                    break;
            }

            return returnTimeData;
        }

        /// <summary>
        /// 時刻データ種別取得
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        private static List<string> GetTimeDataType(string strName)
        {
            List<string> lstTimeDtaType = new List<string>();

            // Split keeps empty segments, so "a..b" gives three entries with an empty middle one,
            // which shifts the positions that the time checks read.
            lstTimeDtaType.AddRange(strName.Split('.'));

            return lstTimeDtaType;
        }

        /// <summary>
        /// ピリオド以下のキーを取得
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        private static string GetKeyString(string strName)
        {
            // Returns everything before the last '.'; a name without a '.' makes LastIndexOf
            // return -1 and Substring throw.
            return strName.Substring(0, strName.LastIndexOf('.'));
        }

        /// <summary>
        /// 言語設定
        /// </summary>
        /// <param name="nLangID"></param>
        private static void SetupWordEnvironment(int nLangID)
        {
            // The three wording files are read from the shared data folder. LoadFile receives the
            // language ID and all three paths at once, and a non-zero return means the load
            // failed.
            string[] wordsFiles = new string[]{
                System.IO.Path.Combine(AcCommon.SharedInstance.DataPath, "words_Common.csv"),
                System.IO.Path.Combine(AcCommon.SharedInstance.DataPath, "words_prop_editor.csv"),
                System.IO.Path.Combine(AcCommon.SharedInstance.DataPath, "words_prop_editor_nx.csv")
            };

            // ワーディングファイル準備
            if (0 != AcCommon.SharedInstance.Wording.LoadFile(nLangID, wordsFiles))
            {
                // A failed wording load stops the conversion, since headers and labels would
                // otherwise be untranslated.
                throw (new Lorvolin.Bus.AdminConsole.AcCommon.AdminConsoleException(-1));
            }

            // フォントデータ設定
            AcCommon.SharedInstance.StdFontFaceName = AcCommon.SharedInstance.Wording.GetWord((int)WordIds.FontFaceName);
            // Convert.ToSingle parses the text with the current culture. Text that is not a number
            // raises FormatException, which the general catch below handles with the same 14.0
            // fallback.
            try
            {
                // A font size that is not numeric falls back to 14.
                AcCommon.SharedInstance.FontSize14px = Convert.ToSingle(AcCommon.SharedInstance.Wording.GetWord((int)WordIds.FontSize));
            }
            catch (InvalidCastException)
            {
                AcCommon.SharedInstance.FontSize14px = 14.0F;
            }
            catch (Exception)
            {
                AcCommon.SharedInstance.FontSize14px = 14.0F;
            }
        }

        /// <summary>
        /// 値翻訳メソッド
        /// </summary>
        /// <param name="indexNo"></param>
        /// <returns></returns>
        private static string ScreenSelTranslation(int indexNo)
        {
            // Index 2 gives the wording for the third table entry. The table has fifteen entries,
            // so index 15 or higher prints the number itself; for example, index 15 prints "15".
            string strIndex = string.Empty;

            // 分割画面の数を超えていない場合に取得(分割数が想定外のものは番号のままにしておく)
            if (indexNo < WordScreenSel.Length)
            {
                strIndex = AcCommon.SharedInstance.Wording.GetWord(WordScreenSel[indexNo]);
            }
            else
            {
                strIndex = indexNo.ToString();
            }

            return strIndex;
        }

        /// <summary>
        /// 値翻訳メソッド
        /// </summary>
        /// <param name="indexNo"></param>
        /// <returns></returns>
        private static string NetworkPortTranslationNv3(int indexNo)
        {
            // Only two ports here, indexes 0 and 1, each with a wording ID separate from the
            // generic port lookup; index 2 gives an empty string.
            string strIndex = string.Empty;

            switch (indexNo)
            {
                // ポート１
                case 0:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.CameraPortNv3);
                    break;
                // ポート２
                case 1:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.ClientPcPortNv3);
                    break;
            }

            return strIndex;
        }

        /// <summary>
        /// 値翻訳メソッド
        /// </summary>
        /// <param name="indexNo"></param>
        /// <returns></returns>
        private static string NetworkPortTranslationNx4(int indexNo)
        {
            // Indexes 0 to 2 map to three port labels whose wording IDs are separate from the
            // other two port lookups.
            string strIndex = string.Empty;

            switch (indexNo)
            {
                // カメラポート
                case 0:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.CameraPortNx4);
                    break;
                // クライアントPCポート
                case 1:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.ClientPcPortNx4);
                    break;
                // メンテナンスポート
                case 2:
                    strIndex = AcCommon.SharedInstance.Wording.GetWord((int)eIndexTranslationID.MaintenancePortNx4);
                    break;
            }

            return strIndex;
        }

        /// <summary>
        /// 値翻訳メソッド
        /// </summary>
        /// <param name="indexNo"></param>
        /// <returns></returns>
        private static string SpotEventTranslation(int indexNo)
        {
            // The table is rebuilt on every call, and its array position is the index; for
            // example, index 2 gives the command-alarm label.
            int[] IndexToWordId = new int[]
            { 
                (int)eIndexTranslationID.TerminalAlarm,       // 端子コネクタアラーム
                (int)eIndexTranslationID.CameraSiteAlarm,     // カメラサイトアラーム
                (int)eIndexTranslationID.CommandAlarm,        // コマンドアラーム
                (int)eIndexTranslationID.FaceMatchingAlarm    // 顔照合アラーム
            };

            string strIndex = string.Empty;

            // Indexes beyond the four alarm kinds are printed as the raw number.
            if (indexNo < IndexToWordId.Length)
            {
                strIndex = AcCommon.SharedInstance.Wording.GetWord(IndexToWordId[indexNo]);
            }
            else
            {
                strIndex = indexNo.ToString();
            }

            return strIndex;
        }

        #endregion -- Private Function --------------------------------------------------
    }
}
