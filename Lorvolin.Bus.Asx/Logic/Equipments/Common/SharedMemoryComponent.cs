/*
 * Keeps a table of 256 fixed 20-byte rows of equipment ID, area number, UID and wait flag. The
 * table lives in a named shared memory map, so that processes can see each other's logons. When
 * the map cannot be read or is shorter than 5120 bytes, a per-process zero-filled table for that
 * name is used instead. Reads go through Read, which returns the shared bytes or a copy of the
 * local table. Writes go through Update, which applies a change and writes the whole table back to
 * shared memory, or changes the local table in place. A row whose ID is 0 counts as free. The
 * internal lock only serializes calls within this process.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 共有メモリの機器UIDテーブル操作クラス
    /// </summary>
    /// <remarks>
    /// 行(機器ID、エリア番号、UID、処理待ちフラグ)を共有メモリ(SharedMemoryManager)に置き、
    /// ライブ画面のプロセス間で機器のUIDを共有する。共有メモリが作成されていない名前(NONE等)は
    /// プロセス内のテーブルを使う。排他は呼出し側のMutexで行う。
    /// </remarks>
    public static class SharedMemoryComponent
    {
        /// <summary>
        /// テーブルの行数
        /// </summary>
        public const int ROW_COUNT = 256;

        /// <summary>
        /// 1行のバイト数(機器ID:4、エリア番号:4、UID:8、処理待ちフラグ:4)
        /// </summary>
        public const int ROW_SIZE = 20;

        /// <summary>
        /// エリア番号なし(機器単位の行)
        /// </summary>
        private const int NO_AREA = -1;

        /// <summary>
        /// Serializes the local-table lookups and each read-modify-write within this process; it
        /// does not coordinate other processes.
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        /// One fallback table per memory name, created zero-filled on first use.
        /// </summary>
        private static readonly Dictionary<SharedMemoryName, byte[]> _localTables = new Dictionary<SharedMemoryName, byte[]>();

        #region UID

        /// <summary>
        /// 機器のUIDを設定する(機器の全行、行がなければ機器単位の行を追加)
        /// </summary>
        public static void EquipmentIDProcPartSet(SharedMemoryName name, int equipmentId, long uid)
        {
            Update(name, table =>
            {
                bool found = false;
                // Every row of the equipment gets the UID, whatever its area number.
                for (int row = 0; row < ROW_COUNT; row++)
                {
                    if (GetId(table, row) == equipmentId)
                    {
                        SetUid(table, row, uid);
                        found = true;
                    }
                }
                if (!found)
                {
                    // A row with area -1 is added only when the equipment has no row at all. If
                    // all 256 rows are taken, AddRow returns -1 and the UID is not stored.
                    AddRow(table, equipmentId, NO_AREA, uid);
                }
            });
        }

        /// <summary>
        /// 機器とエリアのUIDを設定する(行がなければ追加)
        /// </summary>
        public static void EquipmentIDProcPartSet(SharedMemoryName name, int equipmentId, int areaNo, long uid)
        {
            Update(name, table =>
            {
                // A row matches only on both ID and area, so the area -1 row and per-area rows are
                // kept apart.
                int row = FindRow(table, equipmentId, areaNo);
                if (row < 0)
                {
                    AddRow(table, equipmentId, areaNo, uid);
                }
                else
                {
                    SetUid(table, row, uid);
                }
            });
        }

        /// <summary>
        /// 機器のUIDを検索する
        /// </summary>
        /// <returns>UID(ログオンしていなければ0)</returns>
        public static long EquipmentIDSearch(SharedMemoryName name, int equipmentId)
        {
            byte[] table = Read(name);
            for (int row = 0; row < ROW_COUNT; row++)
            {
                // Returns the first row with a positive UID. Rows with UID 0, such as ones added
                // only to hold a wait flag, are passed over.
                if (GetId(table, row) == equipmentId && GetUid(table, row) > 0)
                {
                    return GetUid(table, row);
                }
            }
            return 0;
        }

        /// <summary>
        /// 機器のUIDを検索する(再生/ライブの区別なく機器の行を見る)
        /// </summary>
        public static long EquipmentIDSearchNew(SharedMemoryName name, int equipmentId, bool playBack)
        {
            return EquipmentIDSearch(name, equipmentId);
        }

        /// <summary>
        /// 機器を使っているエリアの数
        /// </summary>
        public static int EquipmentIDSearchCount(SharedMemoryName name, int equipmentId)
        {
            byte[] table = Read(name);
            int count = 0;
            for (int row = 0; row < ROW_COUNT; row++)
            {
                // Every row of the equipment with a positive UID is counted, including the area -1
                // row. Two area rows plus an area -1 row, all with UIDs, give 3.
                if (GetId(table, row) == equipmentId && GetUid(table, row) > 0)
                {
                    count++;
                }
            }
            return count;
        }

        #endregion

        #region 処理待ちフラグ

        /// <summary>
        /// 機器の処理待ちフラグを設定する
        /// </summary>
        public static void EquipmentIDProcWaitFlgSetInfoShare(SharedMemoryName name, int equipmentId, int state)
        {
            Update(name, table =>
            {
                bool found = false;
                for (int row = 0; row < ROW_COUNT; row++)
                {
                    if (GetId(table, row) == equipmentId)
                    {
                        // Every row of the equipment gets the same flag.
                        SetFlag(table, row, state);
                        found = true;
                    }
                }
                if (!found)
                {
                    // The new row has UID 0, so the UID searches and the count do not treat it as
                    // a logon.
                    int row = AddRow(table, equipmentId, NO_AREA, 0);
                    if (row >= 0)
                    {
                        SetFlag(table, row, state);
                    }
                }
            });
        }

        /// <summary>
        /// 機器の処理待ちフラグを取得する
        /// </summary>
        public static int EquipmentIDProcWaitFlgCheckInfoShare(SharedMemoryName name, int equipmentId)
        {
            byte[] table = Read(name);
            for (int row = 0; row < ROW_COUNT; row++)
            {
                // Returns the first nonzero flag among the equipment's rows, or 0 if there is
                // none.
                if (GetId(table, row) == equipmentId && GetFlag(table, row) != 0)
                {
                    return GetFlag(table, row);
                }
            }
            return 0;
        }

        /// <summary>
        /// 全機器の処理待ちフラグを落とす
        /// </summary>
        public static void EquipmentIDProcWaitFlgAllOff(SharedMemoryName name)
        {
            Update(name, table =>
            {
                for (int row = 0; row < ROW_COUNT; row++)
                {
                    // All 256 rows are cleared, free ones included; IDs and UIDs are left as they
                    // are.
                    SetFlag(table, row, 0);
                }
            });
        }

        #endregion

        #region テーブル

        private static byte[] Read(SharedMemoryName name)
        {
            lock (_lock)
            {
                byte[] shared = SharedMemoryManager.ReadMemoryMap(name);
                // Shared memory is used only if the map returns at least ROW_COUNT * ROW_SIZE
                // (5120) bytes.
                if (shared != null && shared.Length >= ROW_COUNT * ROW_SIZE)
                {
                    return shared;
                }
                byte[] local;
                if (!_localTables.TryGetValue(name, out local))
                {
                    local = new byte[ROW_COUNT * ROW_SIZE];
                    _localTables[name] = local;
                }
                // The local table is cloned so readers cannot change it outside Update.
                return (byte[])local.Clone();
            }
        }

        private static void Update(SharedMemoryName name, Action<byte[]> change)
        {
            lock (_lock)
            {
                byte[] shared = SharedMemoryManager.ReadMemoryMap(name);
                if (shared != null && shared.Length >= ROW_COUNT * ROW_SIZE)
                {
                    change(shared);
                    // The change was applied to the bytes just read, and the full 5120 bytes are
                    // written back from offset 0. A change made by another process between this
                    // read and write is not merged.
                    SharedMemoryManager.WriteMemoryMap(name, shared, 0, ROW_COUNT * ROW_SIZE);
                    return;
                }
                byte[] local;
                if (!_localTables.TryGetValue(name, out local))
                {
                    local = new byte[ROW_COUNT * ROW_SIZE];
                    _localTables[name] = local;
                }
                // The local table is changed in place, so the next Read sees the update.
                change(local);
            }
        }

        private static int FindRow(byte[] table, int equipmentId, int areaNo)
        {
            for (int row = 0; row < ROW_COUNT; row++)
            {
                // The area number is stored at offset 4 of the row.
                if (GetId(table, row) == equipmentId && BitConverter.ToInt32(table, row * ROW_SIZE + 4) == areaNo)
                {
                    return row;
                }
            }
            return -1;
        }

        private static int AddRow(byte[] table, int equipmentId, int areaNo, long uid)
        {
            for (int row = 0; row < ROW_COUNT; row++)
            {
                // The first row with ID 0 is taken; an equipment ID of 0 would look the same as a
                // free row.
                if (GetId(table, row) == 0)
                {
                    Array.Copy(BitConverter.GetBytes(equipmentId), 0, table, row * ROW_SIZE, 4);
                    Array.Copy(BitConverter.GetBytes(areaNo), 0, table, row * ROW_SIZE + 4, 4);
                    SetUid(table, row, uid);
                    // Any flag left in the reused slot is cleared.
                    SetFlag(table, row, 0);
                    return row;
                }
            }
            return -1;
        }

        /// <summary>
        /// Row layout by offset: ID at 0, area at 4, UID at 8, flag at 16. BitConverter uses the
        /// machine's byte order for all of these values.
        /// </summary>
        private static int GetId(byte[] table, int row)
        {
            return BitConverter.ToInt32(table, row * ROW_SIZE);
        }

        private static long GetUid(byte[] table, int row)
        {
            return BitConverter.ToInt64(table, row * ROW_SIZE + 8);
        }

        private static void SetUid(byte[] table, int row, long uid)
        {
            Array.Copy(BitConverter.GetBytes(uid), 0, table, row * ROW_SIZE + 8, 8);
        }

        private static int GetFlag(byte[] table, int row)
        {
            return BitConverter.ToInt32(table, row * ROW_SIZE + 16);
        }

        private static void SetFlag(byte[] table, int row, int flag)
        {
            Array.Copy(BitConverter.GetBytes(flag), 0, table, row * ROW_SIZE + 16, 4);
        }

        #endregion
    }
}
