/*
 * Asks the connected device over CGI for its remaining audio-file capacity, maps an audio file
 * name to a MIME type, and sums a file's bytes as a checksum. The capacity query builds its
 * connection from the class's shared ConnectionInfo.
 */
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>
    /// オーディオファイルCGI送信機能
    /// </summary>
    public partial class AudioFileCgiSender
    {
        /// <summary>
        /// オーディオファイル残量容量情報取得
        /// </summary>
        /// <returns>オーディオファイル残量容量情報</returns>
        public long? GetAudioFileRemainingCapacity()
        {
            try
            {
                var conn = new HttpConnection(
                    ConnectionInfo.IpAddress,
                    ConnectionInfo.Port,
                    ConnectionInfo.ProxyIpAddress,
                    ConnectionInfo.ProxyPort,
                    ConnectionInfo.IsProxy,
                    ConnectionInfo.UserName,
                    SecureStringConverter.Encode(ConnectionInfo.Password),
                    ConnectionInfo.IsSSL,
                    ConnectionInfo.AuthenticationType
                    );
                string inputKey = "audiofile_remaining_capacity";
                // The reply is expected as a dictionary; any other type becomes null through the
                // cast.
                var result = CgiSender.Instance.CallCgi(conn, "Get_Data_Cgi",
                            1.0f, new Dictionary<string, string> {
                                {  "req", inputKey }
                            }
                            ) as Dictionary<string, string>;
                // The reply keys are upper case, so the lookup uses
                // "AUDIOFILE_REMAINING_CAPACITY". A null reply or a missing key throws, and the
                // general catch below logs it and returns 0.
                if (result?.ContainsKey(inputKey.ToUpper()) == true)
                {
                    long remainingCapacity;
                    // Surrounding quotes are stripped before parsing, so "\"12345\"" yields 12345.
                    // A non-numeric value falls through to return 0.
                    if (Int64.TryParse(result[inputKey.ToUpper()].Trim('"'), out remainingCapacity))//Tryなのは、falseのときは例外が発生しstransactionスコープが解除されないので、その防止
                    {
                        return remainingCapacity;
                    }
                }
                else
                {
                    throw new NullReferenceException();
                }
            }
            catch (WebException ex)
            {
                APLog.Print("ASM300", APLog.LogLevel.CRIT,
                    $"GetAudioFilesInfo()でエラー発生。" + ex?.ToString());
                // A network failure returns null, unlike other failures, which return 0.
                return default;
            }
            catch (Exception ex)
            {
                APLog.Print("ASM300", APLog.LogLevel.CRIT,
                    $"GetAudioFileRemainingCapacity()でエラー発生。" + ex?.ToString());
            }
            return 0;
        }

        /// <summary>
        /// コンテンツタイプ取得
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string GetContentType(string fileName)
        {
            var contentType = string.Empty;
            // The match is case-sensitive, so ".WAV" or any other extension gives an empty string.
            switch (Path.GetExtension(fileName))
            {
                case ".wav":
                    contentType = "audio/wav";
                    break;
                case ".mp3":
                    contentType = "audio/mpeg";
                    break;
            }
            return contentType;
        }
        /// <summary>
        /// チェックサム取得
        /// </summary>
        /// <param name="fileInfo"></param>
        /// <returns></returns>
        private int GetCheckSum(FileInfo fileInfo)
        {
            var ret = 0;
            // FileMode.Open throws if the file does not exist, and nothing here catches that.
            using (var fs = fileInfo.Open(FileMode.Open))
            using (var ms = new MemoryStream())
            {
                fs.CopyTo(ms);
                foreach (var b in ms.ToArray())
                {
                    // Bytes are added as unsigned values, so the bytes 0x01 and 0xFF sum to 256.
                    // An empty file gives 0.
                    ret += b;
                }
            }
            return ret;
        }
    }
}
