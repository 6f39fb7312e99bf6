/*
 * Turns the flat key/value audio file information from GetAudioFilesInfo into a list of dynamic
 * entries. Each lowercased key is mapped by GetAudioFileNo to a 1-based slot in a pre-built list,
 * and its value goes into the field that matches the key text. Only entries whose
 * BtnRegisterIsEnabled is true are returned. A null result from GetAudioFilesInfo is passed on as
 * null, and an empty result gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvolin.Bus.Asx.Logic.Setting
{
    /// <summary>交通信号制御実行ファイルに音声ファイル情報要求CGIを送信し、応答のXMLを解析する処理を提供します</summary>
    public partial class AudioFileCgiSender
    {
        #region メソッド

        /// <summary>交通信号制御実行ファイルに音声ファイル情報要求CGIを送信し、応答の音声ファイル情報一覧を取得します</summary>
        /// <returns>取得した音声ファイル情報一覧</returns>
        public List<dynamic> GetAudioFileList()
        {
            List<dynamic> apList = new List<dynamic>();  // 音声ファイル情報のリスト

            Dictionary<string, string> audioInfo = GetAudioFilesInfo();  // 音声ファイル情報取得実行
            // Null and empty are kept apart so a caller can tell a failed request from a request
            // that found no files.
            if (audioInfo == null)
            {
                // 音声ファイル情報が取得できない場合
                return null;
            }
            else if (audioInfo.Count == 0)
            {
                // 音声ファイル情報が無い場合
                return apList;
            }

            // The list has one slot per key, so when an entry has several keys, some slots stay
            // unfilled and are removed by the final filter.
            apList = GetEmptyAudioFileList(audioInfo.Count);  // 音声ファイル情報の空リスト作成

            // 音声ファイル情報のリストに、要素分の情報を設定
            for (int i = 0; i < audioInfo.Count; i++)
            {
                // The key is lowercased so the Contains checks below match regardless of case.
                string name = audioInfo.ElementAt(i).Key.ToLower();   // 要素キー名
                // Surrounding double quotes are removed, so a value of "\"abc\"" becomes abc.
                string value = audioInfo.ElementAt(i).Value.Trim('"');  // 値

                int num = this.GetAudioFileNo(name);  // 音声ファイル情報番号を取得する

                // The number is 1-based, so number 3 fills apList[2]; keys giving 0 or less are
                // ignored.
                if (num > 0)
                {
                    // 番号が有効の場合
                    // 音声ファイル情報リストの番号-1番目要素をもとに音声ファイル情報インスタンスに、
                    // 要素キー名、値の情報を設定
                    {
                        dynamic dynObj = apList[num - 1];
                        // 音声ファイル情報ありの場合、音声ファイル一覧ボタンを有効にする

                        dynObj.BtnRegisterIsEnabled = true;

                        // 音声ファイル情報ありの場合、必要情報を設定する
                        if (name.Contains("audiofile_name"))
                        {
                            dynObj.Name = value;
                        }
                        else if (name.Contains("audiofile_comment"))
                        {
                            dynObj.Comment = value;
                        }
                        else if (name.Contains("audiofile_filename"))
                        {
                            dynObj.FileName = value;
                            // Play and delete are enabled only when a non-empty file name was
                            // received.
                            dynObj.BtnPlayDeleteIsEnabled = !string.IsNullOrEmpty(value);
                        }
                        else if (name.Contains("audiofile_vol"))
                        {
                            dynObj.Volume = value;
                        }
                        else if (name.Contains("audiofile_playtime"))
                        {
                            int playTime;

                            // A play time that isn't an integer is stored as 0.
                            if (int.TryParse(value, out playTime))
                            {
                                dynObj.PlayTime = playTime;
                            }
                            else
                            {
                                dynObj.PlayTime = 0;
                            }
                        }
                        else if (name.Contains("audiofile_datasize"))
                        {
                            int dataSize;

                            // A data size that isn't an integer is stored as 0.
                            if (int.TryParse(value, out dataSize))
                            {
                                dynObj.FileSize = dataSize;
                            }
                            else
                            {
                                dynObj.FileSize = 0;
                            }
                        }
                    }
                }
            }

            // 使用する音声ファイル情報一覧を返す
            return apList.Where(x => (bool)x.BtnRegisterIsEnabled).ToList();
        }

        #endregion メソッド
    }
}
