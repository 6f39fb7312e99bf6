/*
 * Moves recorder settings between a RecProperties object and the binary layout described below.
 * Save writes every value from GetAllValues. Load and LoadStructData both go through the private
 * Read, which parses and checks the whole file into a model name and a value list before anything
 * is used. Load then compares the model, resets the target with InitFuncs(true) and passes each
 * value to LoadValue, while LoadStructData turns each value into a RecStructData row. Only Load
 * updates LastResult.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Lorvolin.Bus.AdminConsole.AcCommon;
using Lorvolin.Bus.AdminConsole.AcDocument;

namespace Lorvolin.Bus.AdminConsole.AcFileIO
{
    /// <summary>
    /// レコーダー設定ファイル（.BIN）の読み書き。
    /// 形式（リトルエンディアン）:
    ///   "LVRECBIN"(8 byte ASCII) / Int32 形式版(1) / String 機種名 / Int32 件数 /
    ///   件数 × { Int32 プロパティID, UInt16 添字1, UInt16 添字2, Byte 種類(0:数値 1:文字列), Int32 または String 値 }
    /// String は BinaryWriter の長さ付き UTF-8。テンプレートは件数 0（全値が既定値）のファイル。
    /// </summary>
    public class DataFileCtrl
    {
        /// <summary>ファイル先頭の識別子</summary>
        public const string Magic = "LVRECBIN";
        /// <summary>形式版</summary>
        public const int FormatVersion = 1;

        /// <summary>
        /// ファイル種別（Load/Save の mode）
        /// </summary>
        public enum FileType
        {
            /// <summary>録画機設定ファイル(.BIN)</summary>
            FILETYPE_RECORDER_BIN = 1,
            /// <summary>
            /// BIN and File_NV share the value 1, so all three names select the same file type.
            /// </summary>
            BIN = FILETYPE_RECORDER_BIN,
            File_NV = FILETYPE_RECORDER_BIN,
        }

        /// <summary>
        /// Tag byte written before each value: 0 means an Int32 follows, 1 a length-prefixed
        /// string, and Read rejects any other tag.
        /// </summary>
        private const byte KindInt = 0;
        private const byte KindString = 1;

        /// <summary>
        /// PSICT（オンライン設定）から保存するか
        /// </summary>
        public bool PSICTMode { get; set; }

        /// <summary>
        /// 直近の読込結果（RetValErr.eErrDetails）
        /// </summary>
        public int LastResult { get; private set; }

        /// <summary>
        /// ファイルを読み込んでプロパティに入れる
        /// </summary>
        /// <param name="mode">読込モード（1: 設定ファイル）</param>
        /// <param name="fileName">ファイルパス</param>
        /// <param name="propObj">読込先</param>
        /// <returns>true:成功</returns>
        public virtual bool Load(int mode, string fileName, RecProperties propObj)
        {
            if (null == propObj)
            {
                throw new ArgumentNullException("propObj");
            }
            string model = null;
            List<RecProperties.PropValue> values = null;
            // Read parses and validates the whole file first, so a file that fails at any point
            // leaves propObj untouched.
            LastResult = Read(fileName, ref model, ref values);
            if ((int)RetValErr.eErrDetails.SUCCESS != LastResult)
            {
                return false;
            }
            // String != is an ordinal comparison, so a difference in case or spacing counts as a
            // wrong model.
            if (model != propObj.ModelName)
            {
                LastResult = (int)RetValErr.eErrDetails.INVALID_MODEL;
                return false;
            }
            // InitFuncs(true) runs only after every check has passed and before any stored value
            // is applied; with a count of 0, nothing is applied after it.
            propObj.InitFuncs(true);
            foreach (RecProperties.PropValue v in values)
            {
                // Values are applied in file order, so a repeated id and index pair reaches
                // LoadValue twice, and the later value is applied last.
                propObj.LoadValue(v.Id, v.Index1, v.Index2, v.Value);
            }
            return true;
        }

        /// <summary>
        /// プロパティをファイルに書く
        /// </summary>
        /// <returns>true:成功</returns>
        public virtual bool Save(int mode, string fileName, RecProperties propObj)
        {
            if (null == propObj)
            {
                throw new ArgumentNullException("propObj");
            }
            try
            {
                // FileMode.Create replaces any existing file of that name.
                List<RecProperties.PropValue> values = propObj.GetAllValues();
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                using (BinaryWriter writer = new BinaryWriter(fs, Encoding.UTF8))
                {
                    // The magic is raw ASCII bytes with no length prefix, which matches the fixed
                    // 8-byte read in Read; the model name after it does get BinaryWriter's length
                    // prefix.
                    writer.Write(Encoding.ASCII.GetBytes(Magic));
                    writer.Write(FormatVersion);
                    writer.Write(propObj.ModelName);
                    writer.Write(values.Count);
                    foreach (RecProperties.PropValue v in values)
                    {
                        writer.Write(v.Id);
                        // In an unchecked context the cast keeps the low 16 bits, so indexes
                        // round-trip only within 0 to 65535; for example, 65536 would be stored as
                        // 0.
                        writer.Write((ushort)v.Index1);
                        writer.Write((ushort)v.Index2);
                        // Only a string gets kind 1. Any other value goes through Convert.ToInt32,
                        // so a bool becomes 0 or 1.
                        if (v.Value is string)
                        {
                            writer.Write(KindString);
                            writer.Write((string)v.Value);
                        }
                        else
                        {
                            writer.Write(KindInt);
                            writer.Write(Convert.ToInt32(v.Value, CultureInfo.InvariantCulture));
                        }
                    }
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// ファイルをテキスト変換用の一覧に読み込む
        /// </summary>
        /// <param name="fileName">ファイルパス</param>
        /// <param name="list">読込結果</param>
        /// <param name="modelName">期待する機種名（null は確認しない）</param>
        /// <returns>RetValErr.eErrDetails（SUCCESS = 3000）</returns>
        protected int LoadStructData(string fileName, ref List<RecStructData> list, string modelName)
        {
            string model = null;
            List<RecProperties.PropValue> values = null;
            int ret = Read(fileName, ref model, ref values);
            if ((int)RetValErr.eErrDetails.SUCCESS != ret)
            {
                return ret;
            }
            // A null modelName skips this check, so a file with any model name is accepted.
            if (null != modelName && model != modelName)
            {
                return (int)RetValErr.eErrDetails.INVALID_MODEL;
            }
            list = new List<RecStructData>(values.Count);
            foreach (RecProperties.PropValue v in values)
            {
                RecStructData data = new RecStructData();
                data.Index1 = v.Index1;
                data.Index2 = v.Index2;
                // Joins the id and both indexes with dots; for example, id 120 with indexes 3 and
                // 0 gives "120.3.0".
                data.StrName = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", v.Id, v.Index1, v.Index2);
                data.Val = Convert.ToString(v.Value, CultureInfo.InvariantCulture);
                list.Add(data);
            }
            return ret;
        }

        private static int Read(string fileName, ref string model, ref List<RecProperties.PropValue> values)
        {
            // A missing file gives FILE_NOT_FOUND before any open; any other IOException during
            // reading is mapped to the same code below.
            if (!File.Exists(fileName))
            {
                return (int)RetValErr.eErrDetails.FILE_NOT_FOUND;
            }
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                using (BinaryReader reader = new BinaryReader(fs, Encoding.UTF8))
                {
                    // ReadBytes returns fewer bytes at end of stream instead of throwing, so a
                    // file shorter than 8 bytes fails the magic test and returns INVALID_FORMAT.
                    // The version is read only if the magic matches.
                    byte[] magic = reader.ReadBytes(Magic.Length);
                    if (Magic != Encoding.ASCII.GetString(magic) || FormatVersion != reader.ReadInt32())
                    {
                        return (int)RetValErr.eErrDetails.INVALID_FORMAT;
                    }
                    model = reader.ReadString();
                    // A negative count is rejected. A too-large count is not capped; it runs out
                    // of data and ends as INVALID_FILESIZE.
                    int count = reader.ReadInt32();
                    if (count < 0)
                    {
                        return (int)RetValErr.eErrDetails.INVALID_VALUE;
                    }
                    values = new List<RecProperties.PropValue>();
                    for (int i = 0; i < count; i++)
                    {
                        RecProperties.PropValue v = new RecProperties.PropValue();
                        v.Id = reader.ReadInt32();
                        v.Index1 = reader.ReadUInt16();
                        v.Index2 = reader.ReadUInt16();
                        byte kind = reader.ReadByte();
                        if (KindInt == kind)
                        {
                            v.Value = reader.ReadInt32();
                        }
                        else if (KindString == kind)
                        {
                            v.Value = reader.ReadString();
                        }
                        else
                        {
                            // An unknown kind stops parsing at once, and callers discard the
                            // partial list because the code is not SUCCESS.
                            return (int)RetValErr.eErrDetails.INVALID_VALUE;
                        }
                        values.Add(v);
                    }
                    // Bytes left after the last entry make the file invalid, so the data has to
                    // fill the file exactly.
                    if (fs.Position != fs.Length)
                    {
                        return (int)RetValErr.eErrDetails.INVALID_FILESIZE;
                    }
                }
            }
            catch (EndOfStreamException)
            {
                // Raised when the data ends early anywhere, including a string whose length prefix
                // runs past the end.
                return (int)RetValErr.eErrDetails.INVALID_FILESIZE;
            }
            catch (IOException)
            {
                return (int)RetValErr.eErrDetails.FILE_NOT_FOUND;
            }
            return (int)RetValErr.eErrDetails.SUCCESS;
        }
    }
}
