/*
 * Saves and loads a settings model of type T as XML through XmlSerializer. Both methods return 0
 * on success; on any exception they log it under the type name and return -1. Read treats a
 * missing file as success and hands back a default-constructed model.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Lorvolin.Bus.Asx.FW.APLogLib;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// 施工設定ファイル（XML）の読み書き
    /// </summary>
    /// <typeparam name="T">設定モデル</typeparam>
    internal static class SettingFile<T> where T : new()
    {
        /// <summary>
        /// 設定を書き込む
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public static int Write(string path, T model)
        {
            try
            {
                // Creates any missing parent folders and does nothing when they already exist.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // FileMode.Create truncates an existing file, so its previous contents are
                // replaced by the new serialization.
                using (FileStream stream = new FileStream(path, FileMode.Create))
                {
                    new XmlSerializer(typeof(T)).Serialize(stream, model);
                }
                return 0;
            }
            catch (Exception ex)
            {
                APLog.PrintEx(typeof(T).Name, APLog.LogLevel.ERROR, "Write error : " + ex.ToString());
                return -1;
            }
        }

        /// <summary>
        /// 設定を読み込む（ファイルがなければ既定値）
        /// </summary>
        /// <returns>0:正常 -1:異常</returns>
        public static int Read(string path, out T model)
        {
            // Assigned before the try, so the caller always receives a non-null model. It holds
            // the defaults when the file is missing and also when deserialization throws.
            model = new T();
            try
            {
                if (File.Exists(path))
                {
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        model = (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                    }
                }
                return 0;
            }
            catch (Exception ex)
            {
                APLog.PrintEx(typeof(T).Name, APLog.LogLevel.ERROR, "Read error : " + ex.ToString());
                return -1;
            }
        }
    }
}
