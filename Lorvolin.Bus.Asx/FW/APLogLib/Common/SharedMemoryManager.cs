/*
 * Wraps named memory-mapped files, keyed by SharedMemoryName, that carry raw bytes or a serialized
 * Hashtable of strings. An instance creates or opens a map and holds it in _writeMemoryMap until
 * Dispose. The static methods instead reopen the map by name on each call, so they find it only
 * while some handle, such as an owning instance, keeps it open. The byte helpers write, read or
 * zero from offset 0 and log failures instead of throwing. ClearMemoryMapHashtable must seed a
 * table before AddMemoryMapHashtable or MemoryMapHashtableContains can deserialize it through
 * HashtableBinder; errors in these three methods reach the caller.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Lorvolin.Bus.Asx.FW.APLogLib.Common
{
	/// <summary>
	/// 共有メモリの管理クラス
	/// </summary>
	public class SharedMemoryManager : IDisposable
	{
		/// <summary>
		/// Owned handle that keeps the named map alive for the static methods; Dispose(bool)
		/// releases it and sets it to null.
		/// </summary>
		private MemoryMappedFile _writeMemoryMap;

		/// <summary>
		/// Hidden so that every instance is built with a name and a size.
		/// </summary>
		private SharedMemoryManager() { }

		public SharedMemoryManager(SharedMemoryName mapName, long size)
		{
			// CreateNew throws if a map with this name already exists, so each name has only one
			// creator.
			_writeMemoryMap = MemoryMappedFile.CreateNew(mapName.DisplayName(), size);
		}

		public SharedMemoryManager(SharedMemoryName mapName, long size, MemoryMappedFileAccess fileAccess,
									MemoryMappedFileOptions fileOptions, MemoryMappedFileSecurity fileSecurity,
									HandleInheritability handle)
		{
			// CreateOrOpen attaches to an existing map of the same name instead of failing.
			_writeMemoryMap = MemoryMappedFile.CreateOrOpen(mapName.DisplayName(), size, fileAccess, fileOptions, fileSecurity, handle);
		}

		/// <summary>
		/// 指定名共有メモリ、オフセット０へのバイト列書き込み
		/// </summary>
		/// <param name="mapName">書き込みたいメモリ名を入れてください</param>
		/// <param name="date">書き込みデータ</param>
		public static void WriteMemoryMap(SharedMemoryName mapName, byte[] date)
		{
			// Writes the whole array from offset 0, and bytes after it keep their old values; an
			// array longer than the view makes the write throw, which is logged at Error level.
			try
			{
                //メモリを開く
                using (MemoryMappedFile luncherMappedFile = MemoryMappedFile.OpenExisting(mapName.DisplayName()))
				{
                    //メモリ（ファイル）ストリームを作成
                    using (MemoryMappedViewStream fileStream = luncherMappedFile.CreateViewStream())
                    {
                        //メモリにバイナリデータを書き込む
                        var writer = new BinaryWriter(fileStream);
                        writer.Write(date);
                    }
				}
			}
			catch (FileNotFoundException)
			{
				// A missing name means no handle keeps the map open, so it is logged only at Debug
				// level.
				Log(APLog.LogLevel.Debug, "WriteMemoryMap() Error name=" + mapName.DisplayName() + " Dispose済み");
			}
			catch (Exception ex)
			{
				Log(APLog.LogLevel.Error, "WriteMemoryMap() Error name=" + mapName.DisplayName() + " ex=" + ex.Message + ", StackTrace=" + ex.StackTrace);
			}
		}
		/// <summary>
		/// 指定名共有メモリ、オフセット０へのバイト列書き込み
		/// </summary>
		/// <param name="mapName">書き込みたいメモリ名を入れてください</param>
		/// <param name="date">書き込みデータ</param>
		public static void WriteMemoryMap(SharedMemoryName mapName, byte[] date, int index, int count)
		{
			// The target is always offset 0 of the map: with index 4 and count 8, date[4..11]
			// lands in map bytes 0..7.
			try
			{
                //メモリを開く
                using (MemoryMappedFile luncherMappedFile = MemoryMappedFile.OpenExisting(mapName.DisplayName()))
				{
                    //メモリ（ファイル）ストリームを作成
                    using (MemoryMappedViewStream fileStream = luncherMappedFile.CreateViewStream())
                    {
                        //メモリにバイナリデータを書き込む
                        var writer = new BinaryWriter(fileStream);
                        writer.Write(date, index, count);
                    }
				}
			}
			catch (FileNotFoundException)
			{
				Log(APLog.LogLevel.Debug, "WriteMemoryMap() Error name=" + mapName.DisplayName() + " Dispose済み");
			}
			catch (Exception ex)
			{
				Log(APLog.LogLevel.Error, "WriteMemoryMap() Error name=" + mapName.DisplayName() + " ex=" + ex.Message + ", StackTrace=" + ex.StackTrace);
			}
		}

		/// <summary>
		/// 指定名共有メモリ、オフセット０からビュー全体のバイトの読み込み
		/// </summary>
		/// <param name="mapName">Optionで定義した共有メモリ名を入れてください</param>
		/// <returns>読み込みデータ</returns>
		public static byte[] ReadMemoryMap(SharedMemoryName mapName)
		{
			// Stays null when the map is missing or the read fails, so callers check for null
			// rather than catching an exception.
			byte[] returnBytes = null;
			try
			{
				using (MemoryMappedFile mmap = MemoryMappedFile.OpenExisting(mapName.DisplayName()))
				using (MemoryMappedViewStream vstream = mmap.CreateViewStream())
                {
                    //メモリからバイナリデータを読み込む
                    var reader = new BinaryReader(vstream);
                    // Reads the full view length from offset 0, including trailing bytes that were
                    // never written.
                    returnBytes = reader.ReadBytes((int)vstream.Length);
				}
				return returnBytes;
			}
			catch (FileNotFoundException)
			{
				Log(APLog.LogLevel.Debug, "ReadMemoryMap() Error name=" + mapName.DisplayName() + " Dispose済み");
				return returnBytes;
			}
			catch (Exception ex)
			{
				Log(APLog.LogLevel.Error, "ReadMemoryMap() Error name=" + mapName.DisplayName() + " ex=" + ex.Message + ", StackTrace=" + ex.StackTrace);
				return returnBytes;
			}
		}

		/// <summary>
		/// 指定名共有メモリ、オフセット０から指定サイズバイトの0クリア
		/// </summary>
		/// <param name="mapName">Optionで定義した共有メモリ名を入れてください</param>
		public static void ClearMemoryMap(SharedMemoryName mapName, int size)
		{
			try
			{
                //メモリを開く
                using (MemoryMappedFile luncherMappedFile = MemoryMappedFile.OpenExisting(mapName.DisplayName()))
				{
                    //メモリ（ファイル）ストリームを作成
                    using (MemoryMappedViewStream fileStream = luncherMappedFile.CreateViewStream())
                    {
                        //メモリにバイナリデータを書き込む
                        var writer = new BinaryWriter(fileStream);
                        // Zeroes size bytes from offset 0; a size of 0 writes nothing, and a size
                        // beyond the view throws and is logged.
                        writer.Write(new byte[size]);
                    }
				}
			}
			catch (FileNotFoundException)
			{
				Log(APLog.LogLevel.Debug, "ClearMemoryMap() Error name=" + mapName.DisplayName() + " Dispose済み");
			}
			catch (Exception ex)
			{
				Log(APLog.LogLevel.Error, "ClearMemoryMap() Error name=" + mapName.DisplayName() + " ex=" + ex.Message + ", StackTrace=" + ex.StackTrace);
			}
		}


		/// <summary>
		/// 指定名共有メモリ、オフセット０からのハッシュテーブル０クリア
		/// </summary>
		/// <param name="mapName">Optionで定義した共有メモリ名を入れてください</param>
		public static void ClearMemoryMapHashtable(SharedMemoryName mapName)
		{
            // Unlike the byte helpers, this method catches nothing, so a missing map or a failed
            // write reaches the caller.
            MemoryMappedViewStream stream = null;

            using (MemoryMappedFile mmap = MemoryMappedFile.OpenExisting(mapName.DisplayName()))
            using (stream = mmap.CreateViewStream())
            {
            stream.Position = 0;

            // Any non-zero byte means data is already present, and that data is left untouched;
            // only an all-zero view gets a new table.
            for (int i = 0; i < stream.Capacity; i++)
            {
                if (stream.ReadByte() != 0)
                {
                    return;
                }
            }

            stream.Position = 0;

			BinaryFormatter formatter = new BinaryFormatter();
            // A synchronized table serializes as Hashtable+SyncHashtable, which is why
            // HashtableBinder allows that type when the table is read back.
            Hashtable hashtable = Hashtable.Synchronized(new Hashtable());
            formatter.Serialize(stream, hashtable);
            }
		}

		/// <summary>
		/// 指定名共有メモリ、オフセット０からのハッシュテーブルへのkey:value追加
		/// </summary>
		/// <param name="key">ハッシュテーブルのKey名</param>
		/// <param name="value">ハッシュテーブルのValue値</param>
		/// <param name="mapName">Optionで定義した共有メモリ名を入れてください</param>
		public static void AddMemoryMapHashtable(SharedMemoryName mapName, string key, string value)
		{
            MemoryMappedViewStream stream = null;
            MemoryMappedFile mmap = null;
            try
            {
                mmap = MemoryMappedFile.OpenExisting(mapName.DisplayName(), MemoryMappedFileRights.FullControl);
                stream = mmap.CreateViewStream();

                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new HashtableBinder();

				// The cast also accepts the SyncHashtable written by ClearMemoryMapHashtable,
				// because that type derives from Hashtable.
				Hashtable hashtable = (Hashtable)formatter.Deserialize(stream);
                // If the key already exists, the memory is left unchanged and the stored value is
                // not replaced.
                if (!hashtable.Contains(key))
                {
                    hashtable.Add(key, value);
                    stream.Position = 0; // Serializeと同じStreamで、Serialize完了後処理をしていないので、次に使えない状態になっています。なので、Position指定してやることで回避。（Clearもできるし、念のため）

                    //データ領域初期化
                    for (int i = 0; i < stream.Capacity; i++)
                    {
                        // Zeroing the whole capacity leaves every byte after the newly serialized
                        // table at zero.
                        stream.WriteByte(0);
                    }
                    stream.Position = 0; // Serializeと同じStreamで、Serialize完了後処理をしていないので、次に使えない状態になっています。なので、Position指定してやることで回避。（Clearもできるし、念のため）

                    // If the larger table no longer fits in the view, this write throws, and the
                    // region has already been zeroed.
                    formatter.Serialize(stream, hashtable);
                }
            }
            finally
            {
                // Closed in finally so that the view and map handles are released even when
                // deserialization throws.
                if (stream != null)
                    stream.Close();
                if (mmap != null)
                    mmap.Dispose();
            }
		}

		/// <summary>
		/// 指定名共有メモリ、オフセット０からのハッシュテーブルの指定Keyの有無
		/// </summary>
		/// <param name="key">ハッシュテーブルのKey名</param>
		/// <param name="mapName">Optionで定義した共有メモリ名を入れてください</param>
		public static bool MemoryMapHashtableContains(SharedMemoryName mapName, string key)
		{
            MemoryMappedViewStream stream = null;
            MemoryMappedFile mmap = null;
            try
            {
                mmap = MemoryMappedFile.OpenExisting(mapName.DisplayName(), MemoryMappedFileRights.FullControl);
                stream = mmap.CreateViewStream();

                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new HashtableBinder();
				// Only reads the table, so a lookup never changes the memory.
				Hashtable hashtable = (Hashtable)formatter.Deserialize(stream);
                if (hashtable.Contains(key))
                {
                    return true;
                }
                return false;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
                if (mmap != null)
                    mmap.Dispose();
            }
		}

		/// <summary>
		/// 共有メモリ上のハッシュテーブル復元時に許可する型の制限
		/// </summary>
		private sealed class HashtableBinder : SerializationBinder
		{
			/// <summary>
			/// BinaryFormatter calls this for each type named in the stream before it creates that
			/// type.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Types from any assembly other than mscorlib go straight to the exception.
				if (assemblyName != null && assemblyName.StartsWith("mscorlib", StringComparison.Ordinal))
				{
					switch (typeName)
					{
						case "System.Collections.Hashtable":
						case "System.Collections.Hashtable+SyncHashtable":
						case "System.String":
						case "System.Collections.IComparer":
						case "System.Collections.IHashCodeProvider":
						case "System.Collections.IEqualityComparer":
							// Returning null lets the formatter resolve the allowed type itself.
							return null;
					}
				}
				// The exception aborts Deserialize, so a table holding any other type, such as a
				// non-string value, cannot be read.
				throw new SerializationException("SharedMemoryManager() 許可されていない型です type=" + typeName);
			}
		}

		/// <summary>
		/// LDCログ出力
		/// </summary>
		/// <param name="msg">msg</param>
		private static void Log(APLog.LogLevel level, string msg = "")
		{
			// Every message gets the same category and the class-name prefix.
			APLog.Print("Equipments.Common", level, "SharedMemoryManager() " + msg);
		}


		/// <summary>
		/// リソースの解放
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// リソースの解放
		/// </summary>
		/// <param name="disposing">管理対象のリソースを破棄するときはtrue、そうでないときはfalse</param>
		protected virtual void Dispose(bool disposing)
		{
			// Only an explicit Dispose releases the map, and the null check makes repeated calls
			// do nothing.
			if (disposing && _writeMemoryMap != null)
			{
				_writeMemoryMap.Dispose();
				_writeMemoryMap = null;
			}
		}
	}
}
