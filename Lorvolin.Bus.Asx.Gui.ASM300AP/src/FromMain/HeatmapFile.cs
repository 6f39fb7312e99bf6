/*
 * Serializes a HeatmapData object as XML into the given file after creating the folder. An
 * existing file at that path is overwritten, and the stream is closed even if serialization
 * throws.
 */
using System.IO;
using System.Xml.Serialization;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// ヒートマップファイル（XML）の書き込み
    /// </summary>
    public static class HeatmapFile
    {
        /// <summary>
        /// ヒートマップファイルを書き込む
        /// </summary>
        /// <param name="directory">フォルダ（無ければ作成する）</param>
        /// <param name="fileName">フルパスファイル名</param>
        /// <param name="data">書き込む内容</param>
        public static void Write(string directory, string fileName, HeatmapData data)
        {
            Directory.CreateDirectory(directory);
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(HeatmapData)).Serialize(stream, data);
            }
        }
    }
}
