/*
 * Keeps an ordered list of .n3r files in a three-column DataTable (FileName, Location, Select) of
 * at most 256 rows. The list can be filled from a folder path, a file dialog or a drag-and-drop,
 * and reordered by Up, Down or sort. Files and folders both go through the same name-ordered
 * insertion, and rejections are reported through ErrorEvent. The same rows also drive a second
 * job: .n3a files beside the listed .n3r files whose entry table carries a marker byte are renamed
 * to .~3a and recorded in changeExtFiles, so restoreNetworkMicSoundFilesExt can rename them back.
 * Most methods log entry and exit lines when n3rLogWriterInListOp is set.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Globalization;

namespace n3rConverter
{
    /// <summary>
    /// n3rListOperator
    ///  以下の機能を提供する
    ///   ・N3rファイル一覧情報管理
    /// </summary>
    internal class N3rListOperator : IDisposable
    {

        /// <summary>
        /// EndsWith matches this suffix case-sensitively when taking files from the dialog, from
        /// drops and from folder scans.
        /// </summary>
        private const string N3r = ".n3r";
        /// <summary>
        /// Row cap: once the table holds this many rows, further additions are skipped without an
        /// error event.
        /// </summary>
        private const int MAX_FILE_COUNT = 256;
        /// <summary>
        /// Backing table; sort replaces it with a new instance and Dispose sets it to null.
        /// </summary>
        private System.Data.DataTable n3rFileData;
        private const string NETWORK_MIC_SOUND_FILE_EXT = ".n3a";
        private const string NETWORK_MIC_SOUND_FILE_TEMP_EXT = ".~3a";
        /// <summary>
        /// Layout values used by isNetworkMicSoundFile: the last 2048 bytes of the file hold the
        /// entry table offset at 0x7F0 and the entry count at 0x7F4, each as a big-endian 32-bit
        /// value; the table starts with an 80-byte header followed by 80-byte entries, and byte 19
        /// of each entry is compared with 0xFD.
        /// </summary>
        private const int NETWORK_MIC_SOUND_FILE_N3BLOCK_BYTES = 2048;
        private const int NETWORK_MIC_SOUND_FILE_LISTBLOCK_OFFSET = 0x7F0;
        private const int NETWORK_MIC_SOUND_FILE_LIST_NUMBER = 0x7F4;
        private const int NETWORK_MIC_SOUND_FILE_LISTHEADER_BYTES = 80;
        private const int NETWORK_MIC_SOUND_FILE_LIST_BYTES = 80;
        private const int NETWORK_MIC_SOUND_FILE_BCOMP_OFFSET = 19;
        private const byte NETWORK_MIC_SOUND_FILE_BCOMP_NETWORKMIC = 0xFD;
        #region プロパティ
        /// <summary>
        /// Returns the live table itself, so a caller that binds to it or edits it works on the
        /// same rows; after sort it returns the new table.
        /// </summary>
        public System.Data.DataTable N3rFileOnDataGrid
        {
            get { return this.n3rFileData; }
        }

        public static int N3rFileMaxCount
        {
            get { return MAX_FILE_COUNT; }
        }

        public static string n3rExt
        {
            get { return N3r; }
        }

        // N3Rコンバータのログ書込みインスタンスを設定する
        private LogWriter _n3rLogWriterInListOp;
        public LogWriter n3rLogWriterInListOp
        {
            get
            {
                return _n3rLogWriterInListOp;
            }
            set
            {
                _n3rLogWriterInListOp = value;
            }
        }
        /// <summary>
        /// Holds the .n3a paths renamed by changeNetworkMicSoundFilesExt; the caller must assign it
        /// before that call or the restore, because both clear or enumerate it directly.
        /// </summary>
        private System.Collections.ArrayList _changeExtFiles;
        public System.Collections.ArrayList changeExtFiles
        {
            get
            {
                return _changeExtFiles;
            }
            set
            {
                _changeExtFiles = value;
            }
        }
        #endregion

        #region イベント
        /// <summary>
        /// Raised with ErrMes set to the file name; ErrMesNo is 1 when a dropped path is neither a
        /// .n3r file nor a folder, and 2 when chkFileName rejects a name.
        /// </summary>
        public System.EventHandler<clsMyEventArgs> ErrorEvent;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public N3rListOperator()
        {
            n3rFileData = new System.Data.DataTable();
            // An invariant locale keeps the table's string comparisons the same on every machine
            // when a DataView sorts or filters it.
            n3rFileData.Locale = System.Globalization.CultureInfo.InvariantCulture;
            n3rFileData.Columns.Add("FileName", typeof(string));
            n3rFileData.Columns.Add("Location", typeof(string));
            // Select holds an int flag that is 0 for every new row; GetSelectStatus casts it
            // straight back to int.
            n3rFileData.Columns.Add("Select", typeof(int));
        }

        //N3rFileListOperatorの*.n3rファイルの設定を一覧に表示する
        public void setFileList(string strInputPath)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator setFileList strInputPath[" + strInputPath + "]");
            }
            // A path that is not an existing folder, including a single file path, is ignored
            // without an error event.
            if (Directory.Exists(strInputPath))
            {
                opeFolder(strInputPath);
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator setFileList strInputPath[" + strInputPath + "]");
            }
        }

        //ファイルブラウザーで指定した*.n3rファイルデータを一覧表示に追加する。
        public void Add()
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator Add");
            }
            FileFolderDialog fld = new FileFolderDialog();
            fld.DefaultExt = N3r;
            fld.Filter = "N3R Files(.n3r)|*.n3r";

            System.Windows.Forms.DialogResult ret;
            ret = fld.ShowDialog();
            if (ret == System.Windows.Forms.DialogResult.OK)
            {
                // A selected path ending in .n3r is added as one file; any other non-empty path is
                // treated as a folder and scanned recursively.
                if (fld.SelectedPath.EndsWith(n3rExt))
                {
                    opeAddFile(fld.SelectedPath);
                }
                else
                {
                    if (fld.SelectedPath.Equals(""))
                    {
                        // An empty selection returns early, skipping the end log line.
                        return;
                    }
                    opeFolder(fld.SelectedPath);
                }
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator Add");
            }
        }

        private void opeAddFile(string fileName)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator opeAddFile fileName[" + fileName + "]");
            }
            // Once the table holds MAX_FILE_COUNT rows, the file is dropped without notice.
            if (n3rFileData.Rows.Count < MAX_FILE_COUNT)
            {
                string f_name = System.IO.Path.GetFileName(fileName);
                if (chkFileName(System.IO.Path.GetFileNameWithoutExtension(f_name)))
                {
                    System.Data.DataRow dr = n3rFileData.NewRow();
                    dr["FileName"] = f_name;
                    dr["Location"] = fileName;
                    dr["Select"] = 0;
                    //DataTableにAddしていく
                    if (n3rFileData.Rows.Count == 0)
                    {
                        n3rFileData.Rows.Add(dr);
                    }
                    else
                    {
                        // Keeps rows ordered by name: the new row goes before the first row whose
                        // FileName compares greater than or equal to it under culture-sensitive
                        // CompareTo, and rows with an empty FileName are skipped. Example: with
                        // a.n3r and c.n3r present, b.n3r passes a.n3r and stops at c.n3r, so it is
                        // inserted at index 1; z.n3r finds no such row and is appended. Adding a
                        // name that is already present inserts it before the existing row.
                        bool insertF = false;
                        for (int i = 0; i < n3rFileData.Rows.Count; i++)
                        {
                            string col = n3rFileData.Rows[i]["FileName"] as string;
                            if (string.IsNullOrEmpty(col) == false && col.CompareTo(f_name) >= 0)
                            {
                                n3rFileData.Rows.InsertAt(dr, i);
                                insertF = true;
                                break;
                            }
                        }
                        if (insertF == false)
                        {
                            n3rFileData.Rows.Add(dr);
                        }
                    }
                }
                else if (ErrorEvent != null)
                {
                    clsMyEventArgs e = new clsMyEventArgs();
                    e.ErrMes = f_name;
                    e.ErrMesNo = 2;
                    ErrorEvent(this, e);
                }
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator opeAddFile");
            }
        }

        // n3rファイルをフォルダから取得処理
        private void opeFolder(string folderPath)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator opeFolder folderPath[" + folderPath + "]");
            }
            try
            {
                // Recurses into all subfolders and returns every file; only names ending in .n3r
                // are kept below.
                string[] files = System.IO.Directory.GetFiles(folderPath, "*", System.IO.SearchOption.AllDirectories);
                if (files.Length > 0)
                {
                    foreach (string filePath in files)
                    {
                        if (filePath.EndsWith(N3r))
                        {
                            //*.n3rの拡張子なら格納開始
                            if (n3rFileData.Rows.Count >= MAX_FILE_COUNT)
                            {
                                break;
                            }
                            string f_name = System.IO.Path.GetFileName(filePath);
                            if (chkFileName(System.IO.Path.GetFileNameWithoutExtension(f_name)))
                            {
                                //ファイル名に問題なければフォルダーに含まれているファイルを取得
                                //ファイル名で昇順になるようにDataTableに格納する
                                System.Data.DataRow dr = n3rFileData.NewRow();
                                dr["FileName"] = f_name;
                                dr["Location"] = filePath;
                                dr["Select"] = 0;
                                //DataTableにAddしていく
                                if (n3rFileData.Rows.Count == 0)
                                {
                                    n3rFileData.Rows.Add(dr);
                                }
                                else
                                {
                                    bool insertF = false;
                                    for (int i = 0; i < n3rFileData.Rows.Count; i++)
                                    {
                                        string col = n3rFileData.Rows[i]["FileName"] as string;
                                        if (string.IsNullOrEmpty(col) == false && col.CompareTo(f_name) >= 0)
                                        {
                                            n3rFileData.Rows.InsertAt(dr, i);
                                            insertF = true;
                                            break;
                                        }
                                    }
                                    if (insertF == false)
                                    {
                                        n3rFileData.Rows.Add(dr);
                                    }
                                }
                            }
                            else
                            {
                                clsMyEventArgs e = new clsMyEventArgs();
                                e.ErrMes = f_name;
                                e.ErrMesNo = 2;
                                this.ErrorEvent(this, e);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the scan; rows added before the failure stay in the table,
                // and only a trace line records it.
                Trace.WriteLine(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " Exception:" + e.ToString());
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator opeFolder folderPath");
            }
        }

        /// <summary>
        /// ファイル名チェック処理
        /// 半角英数字以外は使用不可。-も使用不可
        /// *.n3rを指しているかはチェックしない
        /// </summary>
        /// <param name="fileName">ファイル名</param>
        /// <returns>ファイル名OKならtrueを返す</returns>
        private bool chkFileName(string fileName)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator chkFileName fileName[" + fileName + "]");
            }
            return true;
        }

        // 選択した行を削除する処理
        public void Delete(System.Data.DataRow selectedRow, int index)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator Delete SelectedRow.FileName[" + selectedRow.ItemArray[0].ToString() + "]");
            }
            // Deletes by index into Rows; selectedRow is read only for the log line.
            n3rFileData.Rows[index].Delete();
            // AcceptChanges commits the deletion so the row leaves Rows instead of lingering with
            // RowState Deleted, which keeps later indexes and Count aligned with the visible rows.
            n3rFileData.AcceptChanges();
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator Delete");
            }
        }

        // 選択した行を一つ上へ移動処理
        public void Up(int SelectIndex)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator Up SelectIndex[" + SelectIndex.ToString() + "]");
            }
            // Swaps field values with the row above rather than moving DataRow objects; index 0
            // has no row above and is left as it is. Example: Up(2) exchanges the contents of rows
            // 2 and 1.
            if (SelectIndex > 0)
            {
                object[] obj = n3rFileData.Rows[SelectIndex].ItemArray;
                n3rFileData.Rows[SelectIndex].ItemArray = n3rFileData.Rows[SelectIndex - 1].ItemArray;
                n3rFileData.Rows[SelectIndex - 1].ItemArray = obj;
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator Up");
            }
        }

        // 選択した行を一つ下へ移動処理
        public void Down(int SelectIndex)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator Down SelectIndex[" + SelectIndex.ToString() + "]");
            }
            // Swaps field values with the row below; the last index has no row below and is left
            // as it is. Example: with 4 rows, Down(3) does nothing and Down(1) swaps rows 1 and 2.
            if (SelectIndex < n3rFileData.Rows.Count - 1)
            {
                object[] obj = n3rFileData.Rows[SelectIndex].ItemArray;
                n3rFileData.Rows[SelectIndex].ItemArray = n3rFileData.Rows[SelectIndex + 1].ItemArray;
                n3rFileData.Rows[SelectIndex + 1].ItemArray = obj;
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator Down");
            }
        }

        //DataGridViewがSortされた時の動作
        //詳細は　http://msdn.microsoft.com/ja-jp/library/b5txz3cc.aspx
        public void sort(DataView dv)
        {
            //dvを並び変えたものをnewDTに表示する
            DataTable newDT = n3rFileData.Clone();
            // Copies the rows, in the view's current order, into an empty table with the same
            // columns, then replaces n3rFileData with a copy of it. Rows order then matches the
            // view, so later Rows-index calls such as Up, Down, Delete and SetSelectStatus line up
            // with what was sorted. Callers holding the old table must read N3rFileOnDataGrid
            // again.
            foreach (DataRowView drV in dv)
            {
                newDT.ImportRow(drV.Row);
            }
            // newDTをn3rFileDataにコピーする
            n3rFileData = newDT.Copy();
        }

        //選択チェックボックスに指定
        public void SetSelectStatus(int index, int value)
        {
            // The index refers to Rows order, not DefaultView order; the two differ while the
            // default view is sorted or filtered.
            n3rFileData.Rows[index]["Select"] = value;
        }
        //選択チェックボックスを取得
        public int GetSelectStatus(int index)
        {
            // Rows start at 0 and SetSelectStatus stores ints, so the direct unboxing cast matches
            // the stored type.
            int value = (int)n3rFileData.Rows[index]["Select"];
            return value;
        }

        // gridにファイルドロップした時の動作
        public void DragDrop(string fileName)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator DragDrop fileName[" + fileName + "]");
            }
            // Chooses by suffix first, then by folder existence; anything else raises ErrMesNo 1
            // carrying only the file name part.
            if (fileName.EndsWith(N3r))
            {
                opeAddFile(fileName);
            }
            else if (Directory.Exists(fileName))
            {
                opeFolder(Path.GetFullPath(fileName));
            }
            else
            {
                string f_name = System.IO.Path.GetFileName(fileName);
                if (ErrorEvent != null)
                {
                    clsMyEventArgs e = new clsMyEventArgs();
                    e.ErrMes = f_name;
                    e.ErrMesNo = 1;
                    ErrorEvent(this, e);
                }
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator DragDrop");
            }
        }

        //以下のnを取得する(n3rファイルのリスト表示
        //フォルダ名＋"\r\n"＋フォルダ名＋"\r\n"＋・・・・＋フォルダ名＋"\r\n"
        public string getFileList()
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator getFileList");
            }
            string strList = null;

            // Walks DefaultView, so the text follows the view's order, and skips empty locations;
            // it returns null when no row qualifies. Example: locations x.n3r and y.n3r give
            // "x.n3r\r\ny.n3r\r\n".
            for (int i = 0; i < n3rFileData.DefaultView.Count; i++)
            {
                string col = n3rFileData.DefaultView[i]["Location"] as string;
                if (string.IsNullOrEmpty(col) == false)
                {
                    col += "\r\n";
                    if (string.IsNullOrEmpty(strList))
                    {
                        strList = col;
                    }
                    else
                    {
                        strList += col;
                    }
                }
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator getFileList result[" + strList + "]");
            }
            return strList;
        }

        //返値は指定getIndexの*.n3rファイル名＋"\r\n"
        public string getFileList(int getIndex)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator getFileList getIndex[" + getIndex.ToString() + "]");
            }
            // getIndex counts DefaultView rows, and an out-of-range index throws; a null or empty
            // location is returned without the line break.
            string ret = n3rFileData.DefaultView[getIndex]["Location"] as string;
            if (string.IsNullOrEmpty(ret) == false)
            {
                ret += "\r\n";
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator getFileList result[" + ret + "]");
            }
            return ret;
        }

        //音（.n3a）
        public int isNetworkMicSoundFile(string soundFileStr)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator isNetworkMicSoundFile");
            }
            // Result: 1 when an entry carries the marker byte, 0 when none does or the trailer
            // values fail the range check, and -1 when reading throws, for example on a file
            // shorter than 2048 bytes, where seeking before the start fails. Opening the file sits
            // outside the try, so an open failure propagates to the caller.
            int nRet = 0;
            using (System.IO.FileStream fs = new System.IO.FileStream(
                soundFileStr, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                try
                {
                    byte[] n3block = new byte[NETWORK_MIC_SOUND_FILE_N3BLOCK_BYTES];
                    // Seeks to 2048 bytes before the end and reads that block, so offsets 0x7F0
                    // and 0x7F4 inside it lie 16 and 12 bytes before the end of the file.
                    fs.Seek(-NETWORK_MIC_SOUND_FILE_N3BLOCK_BYTES, SeekOrigin.End);
                    fs.Read(n3block, 0x00, NETWORK_MIC_SOUND_FILE_N3BLOCK_BYTES);

                    byte[] dwStart = new byte[4];
                    dwStart[0] = n3block[NETWORK_MIC_SOUND_FILE_LISTBLOCK_OFFSET];
                    dwStart[1] = n3block[NETWORK_MIC_SOUND_FILE_LISTBLOCK_OFFSET + 1];
                    dwStart[2] = n3block[NETWORK_MIC_SOUND_FILE_LISTBLOCK_OFFSET + 2];
                    dwStart[3] = n3block[NETWORK_MIC_SOUND_FILE_LISTBLOCK_OFFSET + 3];
                    // The stored bytes are big-endian; reversing them on a little-endian machine
                    // lets ToUInt32 read them correctly. Example: bytes 00 00 10 00 give 0x1000,
                    // so the table starts at offset 4096.
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(dwStart);
                    }
                    uint dwListOfs = BitConverter.ToUInt32(dwStart, 0);

                    dwStart[0] = n3block[NETWORK_MIC_SOUND_FILE_LIST_NUMBER];
                    dwStart[1] = n3block[NETWORK_MIC_SOUND_FILE_LIST_NUMBER + 1];
                    dwStart[2] = n3block[NETWORK_MIC_SOUND_FILE_LIST_NUMBER + 2];
                    dwStart[3] = n3block[NETWORK_MIC_SOUND_FILE_LIST_NUMBER + 3];
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(dwStart);
                    }
                    uint dwListNum = BitConverter.ToUInt32(dwStart, 0);

                    // Requires a nonzero offset that lies inside the file and a nonzero count;
                    // otherwise the result stays 0.
                    if (0 < dwListOfs && fs.Length > dwListOfs && 0 < dwListNum)
                    {
                        fs.Seek(dwListOfs, SeekOrigin.Begin);
                        // Skips the 80-byte header; each loop pass then reads the next 80-byte
                        // entry into the start of the same buffer and checks its byte 19.
                        fs.Read(n3block, 0x00, NETWORK_MIC_SOUND_FILE_LISTHEADER_BYTES);
                        for (uint i = 0; i < dwListNum; i++)
                        {
                            fs.Read(n3block, 0x00, NETWORK_MIC_SOUND_FILE_LIST_BYTES);
                            if (n3block[NETWORK_MIC_SOUND_FILE_BCOMP_OFFSET] == NETWORK_MIC_SOUND_FILE_BCOMP_NETWORKMIC)
                            {
                                nRet = 1;
                                break;
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                    nRet = -1;
                }
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator isNetworkMicSoundFile result[" + nRet + "]");
            }
            return nRet;
        }

        // ネットシェア用フラグの拡張子(.n3aから.~3a)を変更
        public int changeNetworkMicSoundFilesExt(int setAudio)
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator changeNetworkMicSoundFilesExt");
            }
            // Clears the record of earlier renames first, so the restore must run before another
            // call or those entries are lost.
            changeExtFiles.Clear();
            int errorLine = 0;

            // A setAudio of 0 skips the whole pass and returns 0.
            if (setAudio != 0)
            {
                try
                {
                    for (errorLine = 0; errorLine < n3rFileData.DefaultView.Count; ++errorLine)
                    {
                        string location = n3rFileData.DefaultView[errorLine]["Location"] as string;
                        if (string.IsNullOrEmpty(location) == false && location.EndsWith(N3r))
                        {
                            // Looks for a sibling file with the same path and the .n3a extension;
                            // renaming it to .~3a leaves the .n3r untouched. Example: rec1.n3r
                            // checks rec1.n3a and may move it to rec1.~3a in the same folder.
                            string file = Path.ChangeExtension(location, NETWORK_MIC_SOUND_FILE_EXT);
                            string tempFile = Path.ChangeExtension(location, NETWORK_MIC_SOUND_FILE_TEMP_EXT);
                            if (File.Exists(file))
                            {
                                // ネットシェア用確認
                                int micSoundFlag = isNetworkMicSoundFile(file);
                                if (micSoundFlag == -1)
                                {
                                    // A read error stops the loop at this row, leaving errorLine
                                    // on its index.
                                    break;
                                }
                                else if (micSoundFlag != 0)
                                {
                                    if (File.Exists(tempFile))
                                    {
                                        // An existing .~3a stops the loop rather than being
                                        // overwritten, since File.Move fails when the target
                                        // exists.
                                        break;
                                    }
                                    File.Move(file, tempFile);
                                    // Records the original .n3a path, not the temp path; the
                                    // restore derives the temp name from it.
                                    changeExtFiles.Add(file);
                                }
                            }
                        }
                    }
                    // Return value: 0 when every row was handled, otherwise the 1-based
                    // DefaultView row where processing stopped. Example: a stop at index 2 returns
                    // 3. Files renamed before the stop stay renamed and listed in changeExtFiles
                    // for the restore.
                    if (n3rFileData.DefaultView.Count <= errorLine)
                    {
                        errorLine = 0;
                    }
                    else
                    {
                        ++errorLine;
                    }
                }
                catch (Exception)
                {
                    // An exception from File.Move or from opening the .n3a also yields the 1-based
                    // row, because errorLine still holds the failing index.
                    ++errorLine;
                }
            }
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator changeNetworkMicSoundFilesExt result[" + errorLine + "]");
            }
            return errorLine;
        }

        // ネットシェア用フラグの拡張子(.~3aから.n3aに戻す)
        public bool restoreNetworkMicSoundFilesExt()
        {
            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE, "n3rListOperator restoreNetworkMicSoundFilesExt");
            }
            bool ret = true;
            // Renames each recorded .~3a back to .n3a; a missing temp file or an existing .n3a
            // marks failure and moves on, so one bad entry does not block the rest.
            foreach (string path in changeExtFiles)
            {
                try
                {
                    if (string.IsNullOrEmpty(path) == false && path.EndsWith(NETWORK_MIC_SOUND_FILE_EXT))
                    {
                        string tempFile = Path.ChangeExtension(path, NETWORK_MIC_SOUND_FILE_TEMP_EXT);
                        if (File.Exists(tempFile) == false || File.Exists(path) == true)
                        {
                            ret = false;
                            continue;
                        }
                        File.Move(tempFile, path);
                    }
                }
                catch (Exception)
                {
                    ret = false;
                }
            }
            // The list is cleared even after failures, so entries that could not be restored are
            // not retried by a later call.
            changeExtFiles.Clear();

            if (n3rLogWriterInListOp != null)
            {
                n3rLogWriterInListOp.output(LogLevel.ONLY_FILE_END, "n3rListOperator restoreNetworkMicSoundFilesExt result[" + ret + "]");
            }
            // True only when every entry was restored or skipped for not ending in .n3a.
            return ret;
        }

        public void Dispose()
        {
            // After Dispose the field is null, so any further call that touches the table throws.
            n3rFileData.Dispose();
            n3rFileData = null;
        }
    }
}
