/*
 * Drives an external lamp and buzzer over TCP for one alarm. Init copies the lamp and buzzer
 * patterns and durations from a linkage setting, choosing the buzzer by face-match score
 * thresholds. ExDeviceControlOn then sends one start line and remembers whether it went out, and
 * Terminate sends STOP only after a successful start. Send opens a fresh connection for each line
 * and reads the device address from the database each time, so setting changes apply to the next
 * call. Without Init both patterns keep their off values and ExDeviceControlOn sends nothing.
 */
using System;
using System.Net.Sockets;
using System.Text;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.SettingDataModel;
using Lorvolin.Bus.Asx.Logic.Setting.ExDeviceSettingModel;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 外部機器（ランプ＆ブザー）制御
    /// アラーム連動設定からランプとブザー（顔照合はスコアの閾値ごと）の鳴動パターンを決め、
    /// 外部機器設定の IP アドレス・ポートへ TCP で送る。
    /// 送る行: "LAMP=<パターン> LAMPTIME=<秒> BUZZER=<パターン> BUZZERTIME=<秒>"（停止は "STOP"）。
    /// 機器固有の通信手順はリポジトリに無いため、この行形式はここで決めたもの。
    /// </summary>
    public class ExDeviceControl
    {
        /// <summary>
        /// Milliseconds, used both as the wait for the connection and as the stream write timeout.
        /// </summary>
        private const int TIMEOUT = 3000;

        private ExDeviceLinkageModel.LightingPattern _lighting = ExDeviceLinkageModel.LightingPattern.None;
        private int _lightingTime;
        private ExDeviceLinkageModel.BuzzerPattern _buzzer = ExDeviceLinkageModel.BuzzerPattern.Nothing;
        private int _buzzerTime;
        /// <summary>
        /// True only after a start line was sent successfully; Terminate uses it to decide whether
        /// STOP is needed.
        /// </summary>
        private bool _on;

        /// <summary>
        /// 鳴動する連動設定を設定する
        /// </summary>
        /// <param name="info">アラーム連動設定</param>
        /// <param name="score">顔照合のスコア（顔照合でないアラームは 0）</param>
        public void Init(ExDeviceLinkageModel info, double score)
        {
            _lighting = info.LightingType;
            _lightingTime = info.LightingTime;
            _buzzerTime = info.BuzzerTime;
            _buzzer = info.BuzzerType;
            // 顔照合はスコアが高い閾値から順に、超えた閾値のブザーにする
            if (score > 0)
            {
                // Thresholds are checked from 4 down and a threshold of 0 is skipped, so with
                // Threshold4 = 90, Threshold3 = 80 and score 85 the buzzer becomes BuzzerType3; if
                // no threshold is reached, BuzzerType from the setting stays.
                if (score >= info.Threshold4 && info.Threshold4 > 0) _buzzer = info.BuzzerType4;
                else if (score >= info.Threshold3 && info.Threshold3 > 0) _buzzer = info.BuzzerType3;
                else if (score >= info.Threshold2 && info.Threshold2 > 0) _buzzer = info.BuzzerType2;
                else if (score >= info.Threshold1 && info.Threshold1 > 0) _buzzer = info.BuzzerType1;
            }
        }

        /// <summary>
        /// ランプ＆ブザーを開始する
        /// </summary>
        /// <returns>開始したとき true、ランプもブザーも設定 OFF か送信失敗のとき false</returns>
        public bool ExDeviceControlOn()
        {
            // When both are off nothing is sent and _on keeps its previous value.
            if (_lighting == ExDeviceLinkageModel.LightingPattern.None && _buzzer == ExDeviceLinkageModel.BuzzerPattern.Nothing)
            {
                return false;
            }
            _on = Send(string.Format("LAMP={0} LAMPTIME={1} BUZZER={2} BUZZERTIME={3}", (int)_lighting, _lightingTime, (int)_buzzer, _buzzerTime));
            return _on;
        }

        /// <summary>
        /// 終了する（鳴動中なら停止を送る）
        /// </summary>
        public void Terminate()
        {
            if (_on)
            {
                // _on is cleared even if STOP fails, so a second Terminate does not send it again.
                Send("STOP");
                _on = false;
            }
        }

        private static bool Send(string command)
        {
            ExDeviceSetting setting = new ExDeviceSetting();
            try
            {
                // A failed lookup, a disabled device or an empty address counts as a send failure
                // and is not logged.
                if (ASDBRemoteObjectWrapper.GetExDeviceSetting(ref setting) != 0 || setting == null || !setting.ExDeviceUsed || string.IsNullOrEmpty(setting.IPAddress))
                {
                    return false;
                }
                using (TcpClient client = new TcpClient())
                {
                    // A failed connect surfaces from Wait as an exception and ends in the catch
                    // below; a timeout returns false, and the using block closes the client either
                    // way.
                    if (!client.ConnectAsync(setting.IPAddress, setting.PortNo).Wait(TIMEOUT))
                    {
                        APLog.Print("ExDeviceControl", APLog.LogLevel.ERROR, "Send() 接続タイムアウト " + setting.IPAddress + ":" + setting.PortNo);
                        return false;
                    }
                    // Each command goes out as one ASCII line ended by CR LF.
                    byte[] data = Encoding.ASCII.GetBytes(command + "\r\n");
                    NetworkStream stream = client.GetStream();
                    stream.WriteTimeout = TIMEOUT;
                    stream.Write(data, 0, data.Length);
                }
                APLog.Print("ExDeviceControl", APLog.LogLevel.INFO, "Send() " + command);
                return true;
            }
            catch (Exception ex)
            {
                APLog.Print("ExDeviceControl", APLog.LogLevel.ERROR, "Send() " + ex.Message);
                return false;
            }
        }
    }
}
