/*
 * Fetches the detected and registered face images of a face matching alarm from the face matching
 * server on a background thread. It also resolves the category name and passes everything to the
 * GetFaceThumbCompleted delegate. The single shared instance is reached through Instance.
 * Subscribers must assign the delegate before starting, and they are called on the worker thread.
 * GetImage fetches each image over HTTP; a failure gives null with a false flag instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Controllers
{
    /// <summary>
    /// 顔照合アラームの顔画像（検知顔・登録顔）を顔照合サーバから別スレッドで取得する
    /// </summary>
    public class FaceThumbThreadManager
    {
        /// <summary>
        /// 顔画像取得完了
        /// </summary>
        public delegate void DelegateGetFaceThumbCompleted(Image dctImage, bool dctResult, Image regImage, bool regResult, string faceCategory, string remarks, string areaName);

        /// <summary>取得完了の通知先</summary>
        public DelegateGetFaceThumbCompleted GetFaceThumbCompleted;

        /// <summary>
        /// Created at type initialization; the private constructor keeps it the only instance.
        /// </summary>
        private static readonly FaceThumbThreadManager _instance = new FaceThumbThreadManager();

        /// <summary>
        /// インスタンス
        /// </summary>
        public static FaceThumbThreadManager Instance
        {
            get { return _instance; }
        }

        private FaceThumbThreadManager()
        {
        }

        /// <summary>
        /// 顔画像の取得を開始する（結果は GetFaceThumbCompleted へ）
        /// </summary>
        /// <param name="data">顔照合アラーム</param>
        /// <param name="encryptionKey">暗号化キー（ヘッダーで渡す）</param>
        /// <param name="ipAddress">顔照合サーバのアドレス</param>
        /// <param name="port">顔照合サーバのポート</param>
        /// <param name="gmt">アラーム日時</param>
        public void StartFaceThumbThread(AlarmEventArgs.FaceMatchingAlarmData data, string encryptionKey, string ipAddress, int port, DateTime gmt)
        {
            // Each call starts its own thread, so several alarms can be fetched at once and their
            // completions may arrive in any order.
            Thread thread = new Thread(() =>
            {
                bool dctResult, regResult;
                // The two images are fetched one after the other; either may be null with its flag
                // false while the other succeeds.
                Image dctImage = GetImage(ipAddress, port, data.DctPath, encryptionKey, out dctResult);
                Image regImage = GetImage(ipAddress, port, data.RegPath, encryptionKey, out regResult);
                List<string> categories = FMServerDataManager.Instance.GetCategoryList();
                // A category index outside the list, for example 5 with three categories, or -1,
                // gives an empty name.
                string category = data.Category >= 0 && data.Category < categories.Count ? categories[data.Category] : string.Empty;
                APLog.Print("FaceThumbThreadManager", APLog.LogLevel.Info, "StartFaceThumbThread() gmt=" + gmt + " dct=" + dctResult + " reg=" + regResult);
                // Remarks and area name are always passed empty; no callback happens if the
                // delegate is null at this moment.
                GetFaceThumbCompleted?.Invoke(dctImage, dctResult, regImage, regResult, category, string.Empty, string.Empty);
            });
            // As a background thread it does not keep the process alive at exit.
            thread.IsBackground = true;
            thread.Start();
        }

        //サーバ上のパスの画像を取得する（パスが無い・取得できないときは null）
        private static Image GetImage(string ipAddress, int port, string path, string encryptionKey, out bool result)
        {
            result = false;
            // A null or empty path returns null with result false and sends no request.
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            try
            {
                using (WebClient client = new WebClient())
                {
                    if (!string.IsNullOrEmpty(encryptionKey))
                    {
                        client.Headers["X-Encryption-Key"] = encryptionKey;
                    }
                    // Leading slashes are trimmed from the path, so "/a/b.jpg" and "a/b.jpg"
                    // request the same URL after the port.
                    byte[] bytes = client.DownloadData("http://" + ipAddress + ":" + port + "/" + path.TrimStart('/'));
                    // The memory stream is left open, as Image.FromStream needs it for the image's
                    // lifetime.
                    Image image = Image.FromStream(new MemoryStream(bytes));
                    result = true;
                    return image;
                }
            }
            catch (Exception ex)
            {
                // Network and decoding errors alike are logged and give null with result false.
                APLog.Print("FaceThumbThreadManager", APLog.LogLevel.Info, "GetImage() path=" + path + " ex=" + ex.Message);
                return null;
            }
        }
    }
}
