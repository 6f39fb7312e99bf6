/*
 * Passes the equipment being dragged between processes through the named shared memory
 * ASM_DragDrop. An instance creates the shared memory and keeps it until Dispose, while the static
 * write, read and clear methods reach it by name. Write serialises the model behind an 8-byte
 * header, and Read checks that header before deserialising.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// ドラッグ＆ドロップ中の装置情報をプロセス間で受け渡す共有メモリ（ASM_DragDrop）
    /// 形式: [Int32 データ長][Int32 DragDropEffects][EquipmentModel のバイナリ]、データ長 0 はデータなし
    /// </summary>
    public class DragDropMemoryMap : IDisposable
    {
        /// <summary>共有メモリのサイズ</summary>
        private const int MapSize = 64 * 1024;

        /// <summary>共有メモリ（生成したプロセスが保持する間だけ存在する）</summary>
        private SharedMemoryManager _map;

        /// <summary>
        /// コンストラクタ（共有メモリを生成する）
        /// </summary>
        public DragDropMemoryMap()
        {
            try
            {
                // A failure to create the map is only logged; _map stays null, and Dispose then
                // does nothing.
                _map = new SharedMemoryManager(SharedMemoryName.ASM_DragDrop, MapSize);
            }
            catch (Exception ex)
            {
                APLog.Print("DragDropMemoryMap", APLog.LogLevel.Error, "DragDropMemoryMap() " + ex.Message);
            }
        }

        /// <summary>
        /// ドラッグ中の装置情報を書き込む
        /// </summary>
        public static void WriteMemoryMap(EquipmentModel eq, DragDropEffects effect)
        {
            if (eq == null)
            {
                // A null model clears the data instead of writing, so readers then find no data.
                ClearMemoryMap();
                return;
            }
            using (MemoryStream body = new MemoryStream())
            {
                new BinaryFormatter().Serialize(body, eq);
                // The 8 bytes are the length and effect headers; if the body plus headers would
                // not fit in 64 KiB, the size is logged and nothing is written.
                if (body.Length + 8 > MapSize)
                {
                    APLog.Print("DragDropMemoryMap", APLog.LogLevel.Error, "WriteMemoryMap() too large " + body.Length);
                    return;
                }
                using (MemoryStream data = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(data))
                {
                    // The header order must match ReadMemoryMap: body length at offset 0, effect
                    // at offset 4, body from offset 8.
                    writer.Write((int)body.Length);
                    writer.Write((int)effect);
                    writer.Write(body.ToArray());
                    writer.Flush();
                    SharedMemoryManager.WriteMemoryMap(SharedMemoryName.ASM_DragDrop, data.ToArray());
                }
            }
        }

        /// <summary>
        /// ドラッグ中の装置情報を読み込む
        /// </summary>
        /// <returns>データがあれば true</returns>
        public static bool ReadMemoryMap(out EquipmentModel eq, out DragDropEffects effect)
        {
            eq = null;
            effect = DragDropEffects.None;
            byte[] data = SharedMemoryManager.ReadMemoryMap(SharedMemoryName.ASM_DragDrop);
            if (data == null || data.Length < 8)
            {
                return false;
            }
            int length = BitConverter.ToInt32(data, 0);
            // Rejects a length of zero, which marks no data, and any length that would run past
            // the bytes read; with 108 bytes read, a length up to 100 is accepted.
            if (length <= 0 || length > data.Length - 8)
            {
                return false;
            }
            try
            {
                effect = (DragDropEffects)BitConverter.ToInt32(data, 4);
                using (MemoryStream body = new MemoryStream(data, 8, length))
                {
                    // A body that deserialises to something other than an EquipmentModel leaves eq
                    // null, and the method returns false.
                    eq = new BinaryFormatter().Deserialize(body) as EquipmentModel;
                }
            }
            catch (Exception ex)
            {
                APLog.Print("DragDropMemoryMap", APLog.LogLevel.Error, "ReadMemoryMap() " + ex.Message);
                eq = null;
            }
            return eq != null;
        }

        /// <summary>
        /// ドラッグ中の装置情報を消す
        /// </summary>
        public static void ClearMemoryMap()
        {
            SharedMemoryManager.ClearMemoryMap(SharedMemoryName.ASM_DragDrop, 8);
        }

        /// <summary>
        /// 共有メモリを解放する
        /// </summary>
        public void Dispose()
        {
            _map?.Dispose();
            _map = null;
        }
    }
}
