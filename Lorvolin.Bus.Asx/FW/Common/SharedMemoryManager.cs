/*
 * Gives access to named memory-mapped files that several processes share by name, where the name
 * comes from SharedMemoryName.DisplayName. An instance creates or opens the map and holds the
 * handle in _writeMemoryMap until Dispose, which keeps the named map alive. The static methods
 * open the map by name on every call and never keep it. The raw methods read, write or zero the
 * view from offset 0; they log failures and return nothing or null. The hashtable methods store
 * string pairs in one layout: an Int32 count, then for each entry a length-prefixed UTF-8 key, a
 * bool flag, and the value only when the flag is true. These methods let exceptions reach the
 * caller.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Collections;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text;

namespace Lorvolin.Bus.Asx.FW.Common
{
    public class SharedMemoryManager : IDisposable
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private SharedMemoryManager()
        {
            //processerを使うとnewができない
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mapName"></param>
        /// <param name="size"></param>
        public SharedMemoryManager(SharedMemoryName mapName, long size)
        {
            // CreateNew throws IOException when a map with this name already exists. The static
            // methods can reach the map only while some handle to it is open, such as this one.
            _writeMemoryMap = MemoryMappedFile.CreateNew(mapName.DisplayName(), size);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mapName"></param>
        /// <param name="size"></param>
        /// <param name="fileAccess"></param>
        /// <param name="fileOptions"></param>
        /// <param name="fileSecurity"></param>
        /// <param name="handle"></param>
        public SharedMemoryManager(SharedMemoryName mapName, long size, MemoryMappedFileAccess fileAccess, MemoryMappedFileOptions fileOptions , MemoryMappedFileSecurity fileSecurity, HandleInheritability handle)
        {
            // CreateOrOpen attaches to an existing map of this name or creates one with the given
            // size, access rights, security and handle inheritability.
            _writeMemoryMap = MemoryMappedFile.CreateOrOpen(mapName.DisplayName(), size, fileAccess, fileOptions, fileSecurity, handle);
        }

        /// <summary>
        /// 共有メモリへ書込む
        /// </summary>
        /// <param name="mapName"></param>
        /// <param name="date"></param>
        public static void WriteMemoryMap(SharedMemoryName mapName, byte[] date)
        {
            try
            {
                // OpenExisting throws FileNotFoundException when no map has this name. That case
                // is logged at Debug below as already disposed, and every other error is logged at
                // Error. The using blocks release both the map handle and the view after the
                // write.
                using (MemoryMappedFile MemünM = MemoryMappedFile.OpenExisting(mapName.DisplayName()))
                {
                    using (MemoryMappedViewStream view = MemünM.CreateViewStream())
                    {
                        // バイナリ出力として初期化します
                        BinaryWriter xBinWriter = new BinaryWriter(view);
                        // Writes the raw bytes at view offset 0 with no length prefix. Bytes past
                        // the end of the array keep whatever they held before, and an array larger
                        // than the view throws, which is logged.
                        xBinWriter.Write(date);
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                Log(APLog.LogLevel.Debug, $"WriteMemoryMap() Error name={mapName.DisplayName()} Dispose済み");
            }
            catch (Exception ex)
            {
                Log(APLog.LogLevel.Error, $"WriteMemoryMap() Error name={mapName.DisplayName()} ex={ex.Message}, StackTrace={ex.StackTrace}");
            }
        }

        /// <summary>
        /// 共有メモリへ書込む
        /// </summary>
        /// <param name="mapName"></param>
        /// <param name="date"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        public static void WriteMemoryMap(SharedMemoryName mapName, byte[] date, int index, int count)
        {
            try
            {
                using (MemoryMappedFile MemünM = MemoryMappedFile.OpenExisting(mapName.DisplayName()))
                {
                    using (MemoryMappedViewStream view = MemünM.CreateViewStream())
                    {
                        // バイナリ出力として初期化します
                        BinaryWriter xBinWriter = new BinaryWriter(view);
                        // Copies count bytes starting at date[index] into the view starting at
                        // offset 0, not at offset index. For example, index 4 and count 2 put
                        // date[4] and date[5] into view bytes 0 and 1.
                        xBinWriter.Write(date, index, count);
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                Log(APLog.LogLevel.Debug, $"WriteMemoryMap() Error name={mapName.DisplayName()} Dispose済み");
            }
            catch (Exception ex)
            {
                Log(APLog.LogLevel.Error, $"WriteMemoryMap() Error name={mapName.DisplayName()} ex={ex.Message}, StackTrace={ex.StackTrace}");
            }
        }

        public static byte[] ReadMemoryMap(SharedMemoryName mapName)
        {
            byte[] ret = null;
            try
            {
                using (MemoryMappedFile MemünM = MemoryMappedFile.OpenExisting(mapName.DisplayName()))
                {
                    using (MemoryMappedViewStream view = MemünM.CreateViewStream())
                    {
                        // バイナリ出力として初期化します
                        BinaryReader xBinRead = new BinaryReader(view);
                        // Reads the whole view, so the result length is the view's length, not the
                        // length of the data last written.
                        ret = xBinRead.ReadBytes((int)view.Length);
                    }
                }
                // The result is null when the map is missing or any read fails, so callers must
                // check for null.
                return ret;
            }
            catch (FileNotFoundException ex)
            {
                Log(APLog.LogLevel.Debug, $"ReadMemoryMap() Error name={mapName.DisplayName()} Dispose済み");
                return ret;
            }
            catch (Exception ex)
            {
                Log(APLog.LogLevel.Error, $"ReadMemoryMap() Error name={mapName.DisplayName()} ex={ex.Message}, StackTrace={ex.StackTrace}");
                return ret;
            }
        }

        // 指定したサイズだけ共有メモリを0で書き込む	
        public static void ClearMemoryMap(SharedMemoryName mapName, int size)
        {
            try
            {
                using (MemoryMappedFile MemünM = MemoryMappedFile.OpenExisting(mapName.DisplayName()))
                {
                    using (MemoryMappedViewStream view = MemünM.CreateViewStream())
                    {
                        // バイナリ出力として初期化します
                        BinaryWriter binWriter = new BinaryWriter(view);
                        // A freshly allocated array is all zeros, so this zeroes the first size
                        // bytes of the view. A size larger than the view, or a negative size,
                        // throws and is logged.
                        binWriter.Write(new byte[size]);
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                Log(APLog.LogLevel.Debug, $"ClearMemoryMap() Error name={mapName.DisplayName()} Dispose済み");
            }
            catch (Exception ex)
            {
                Log(APLog.LogLevel.Error, $"ClearMemoryMap() Error name={mapName.DisplayName()} ex={ex.Message}, StackTrace={ex.StackTrace}");
            }
        }

        /// <summary>
        /// 共有メモリが空の場合、空のハッシュテーブルを格納する
        /// </summary>
        /// <param name="mapName"></param>
        public static void ClearMemoryMapHashtable(SharedMemoryName mapName)
        {
            // Exceptions are not caught here. A missing map throws FileNotFoundException to the
            // caller.
            MemoryMappedViewStream mapStream = null;
            mapStream = MemoryMappedFile.OpenExisting(mapName.DisplayName()).CreateViewStream();
            mapStream.Position = 0;
            // Scans every byte of the view. The first non-zero byte means a table or other data is
            // already present, so the method returns without changing anything.
            for (int i = 0; i < mapStream.Capacity; i++)
            {
                if (mapStream.ReadByte() != 0)
                {
                    return;
                }
            }

            //共有メモリが空の場合は、データ格納を行う
            mapStream.Position = 0;

            //はじめの共有メモリデータはハッシュテーブルが作成されていないはず
            Hashtable hash = Hashtable.Synchronized(new Hashtable());
            // An empty table is written as an Int32 count of 0, which is four zero bytes. This
            // means ReadHashtable on all-zero memory also returns an empty table.
            WriteHashtable(mapStream, hash);
        }

        /// <summary>
        /// ハッシュテーブルに検索該当情報を付加する
        /// </summary>
        /// <param name="mapName"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddMemoryMapHashtable(SharedMemoryName mapName, string key, string value)
        {
            MemoryMappedViewStream mapStream = null;
            try
            {
                // FullControl is requested because the same view is read and then rewritten.
                mapStream = MemoryMappedFile.OpenExisting(mapName.DisplayName(), MemoryMappedFileRights.FullControl).CreateViewStream();
                Hashtable hash = ReadHashtable(mapStream);
                // A duplicate key leaves the stored value unchanged and writes nothing.
                if (!hash.Contains(key))
                {
                    hash.Add(key, value);

                    mapStream.Position = 0;
                    // The whole view is zeroed byte by byte, and then the complete table is
                    // serialized again from offset 0.
                    for (int i = 0; i < mapStream.Capacity; i++)
                    {
                        mapStream.WriteByte(0);
                    }

                    //ハッシュテーブルを格納していく
                    mapStream.Position = 0;
                    WriteHashtable(mapStream, hash);
                }
            }
            finally
            {
                if (mapStream != null)
                {
                    // Only the view stream is closed here. Exceptions from opening, reading or
                    // writing still propagate to the caller.
                    mapStream.Close();
                }
            }
        }

        /// <summary>
        /// ハッシュテーブルに検索該当キーが存在するか
        /// </summary>
        /// <param name="mapName"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool MemoryMapHashtableContains(SharedMemoryName mapName, string key)
        {
            MemoryMappedViewStream mapStream = null;
            try
            {
                // The whole table is deserialized just to test one key.
                mapStream = MemoryMappedFile.OpenExisting(mapName.DisplayName(), MemoryMappedFileRights.FullControl).CreateViewStream();
                Hashtable hash = ReadHashtable(mapStream);
                if (hash.Contains(key))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            finally
            {
                if (mapStream != null)
                {
                    mapStream.Close();
                }
            }
        }

        /// <summary>
        /// 共有メモリからハッシュテーブルを読み込む
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        private static Hashtable ReadHashtable(Stream stream)
        {
            // leaveOpen is true so the reader never closes the shared stream. ReadString expects
            // the 7-bit-encoded length prefix that BinaryWriter.Write(string) produces.
            BinaryReader reader = new BinaryReader(stream, Encoding.UTF8, true);
            int count = reader.ReadInt32();
            if (count < 0)
            {
                // A negative count means the bytes are not a table in this layout. Reading stops
                // with InvalidDataException.
                throw new InvalidDataException("Hashtable count is invalid");
            }
            Hashtable hash = new Hashtable();
            for (int i = 0; i < count; i++)
            {
                string key = reader.ReadString();
                string value = reader.ReadBoolean() ? reader.ReadString() : null;
                // The indexer is used, so a repeated key overwrites the earlier value instead of
                // throwing. Worked example: key "a" with value "b" is stored as 01 00 00 00, 01
                // 61, 01, 01 62, which is 9 bytes.
                hash[key] = value;
            }
            return hash;
        }

        /// <summary>
        /// 共有メモリへハッシュテーブルを書き込む
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="hash"></param>
        private static void WriteHashtable(Stream stream, Hashtable hash)
        {
            BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8, true);
            writer.Write(hash.Count);
            foreach (DictionaryEntry entry in hash)
            {
                // Keys are stored through ToString. A value that is not a string is stored with
                // its flag false and comes back as null.
                writer.Write(entry.Key.ToString());
                string value = entry.Value as string;
                writer.Write(value != null);
                if (value != null)
                {
                    writer.Write(value);
                }
            }
            // Flushes the writer's buffered bytes into the view stream, which stays open because
            // of leaveOpen.
            writer.Flush();
        }

        /// <summary>
        /// ログ出力
        /// </summary>
        /// <param name="msg"></param>
        private static void Log(APLog.LogLevel level, String msg = "")
        {
            // Every message goes to the log under one fixed source name, with the class name as a
            // prefix.
            APLog.Print("Equipments.Common", level, $"SharedMemoryManager() {msg}");
        }

        /// <summary>
        /// 共有メモリ
        /// </summary>
        private MemoryMappedFile _writeMemoryMap;

        /// <summary>
        /// Releases this instance's map handle and suppresses finalization. Other processes can
        /// still use the name only while they hold their own handles.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only a call with disposing true releases the map. A second call finds the field already
        /// null and does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_writeMemoryMap != null)
                {
                    _writeMemoryMap.Dispose();
                    _writeMemoryMap = null;
                }
            }
        }
    }
}
