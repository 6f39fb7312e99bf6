/*
 * Holds the 20-byte base part of an alarm and builds it in one of two ways. It can decode the
 * fixed binary layout of a received buffer, or it can fill the same fields from a comma-separated
 * text command plus a table lookup. Date and time fields are stored as BCD bytes and are decoded
 * only by Gmt through PanapAlarmData.BcdToDec. IsOk depends only on the extension-present flag. A
 * text-built message always sets that flag, while binary data passes only if its sender set it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lorvolin.Bus.Asx.Logic.AsDB;
using static Lorvolin.Bus.Asx.Logic.AsServices.SyteTix;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
	/// <summary>
	/// PANAP基本システムメッセージクラス
	/// </summary>
	public class PanapBaseMsg
	{
		#region フィールド
		/// <summary>総サイズ</summary>
		public const int DataSize = 20;

		/// <summary>送信元機器のIPアドレス </summary>
		private string _ipAddress;
		/// <summary>クライアントのログ番号</summary>
		private ushort _logNo;
		/// <summary>年（BCD）</summary>
		private byte _year;
		/// <summary>月（BCD）</summary>
		private byte _month;
		/// <summary>日（BCD）</summary>
		private byte _day;
		/// <summary>時（BCD）</summary>
		private byte _hour;
		/// <summary>分（BCD）</summary>
		private byte _minuites;
		/// <summary>秒（BCD）</summary>
		private byte _second;
		/// <summary>アラーム要因</summary>
		private byte _alarmType;
		/// <summary>カメラ番号（BCD）</summary>
		private byte _cameraNo;
		/// <summary>パディング領域</summary>
		private byte _padding;
		/// <summary>拡張メッセージ存在FLag</summary>
		private byte _extendMsgFlag;
		/// <summary>画像存在FLag</summary>
		private byte _imageFlag;
		/// <summary>画像枚数</summary>
		private byte _imageNum;
		/// <summary>フレームレート</summary>
		private byte _frameRate;
		/// <summary>アラーム送信前の画像枚数</summary>
		private byte _beforeNum;
		#endregion

		#region 初期化

		/// <summary>
		/// 基本メッセージを生成する
		/// </summary>
		/// <param name="receivedData">機器から送信された基本メッセージ</param>
		/// <exception cref="ArgumentNullException">receivedDataがnullである。</exception>
		public PanapBaseMsg(byte[] receivedData)
		{
			// There is no length check, so a buffer shorter than 20 bytes raises
			// IndexOutOfRangeException while the fields are read.
			if (receivedData == null)
			{
				throw new ArgumentNullException("receivedData");
			}
			// Bytes 0–3 are the sender IPv4 address, written as dotted decimal, for example
			// 192.168.0.10.
			_ipAddress = String.Format(null, "{0}.{1}.{2}.{3}",
				receivedData[0], receivedData[1], receivedData[2], receivedData[3]);
			// Bytes 4–5 hold the log number, byte-swapped by ChangeEndian after BitConverter reads
			// it in host order.
			_logNo = PanapAlarmData.ChangeEndian(System.BitConverter.ToUInt16(receivedData, 4));
			// Bytes 6–11 are BCD year (offset from 2000), month, day, hour, minute and second.
			_year = receivedData[6];
			_month = receivedData[7];
			_day = receivedData[8];
			_hour = receivedData[9];
			_minuites = receivedData[10];
			_second = receivedData[11];
			_alarmType = receivedData[12];
			// Byte 13 is the camera number in BCD, byte 14 is padding, and byte 15 bit 0x80 marks
			// that an extension follows.
			_cameraNo = receivedData[13];
			_padding = receivedData[14];
			_extendMsgFlag = receivedData[15];
			_imageFlag = receivedData[16];
			_imageNum = receivedData[17];
			_frameRate = receivedData[18];
			// Bytes 16–19 hold image flag, image count, frame rate and pre-alarm image count. They
			// are kept only for ToString.
			_beforeNum = receivedData[19];
		}

		/// <summary>
		/// 基本メッセージを生成する
		/// </summary>
		/// <param name="receivedData">機器から送信された基本メッセージ</param>
		/// <param name="equipmentInfoTable">機器情報テーブル</param>
		/// <param name="equipmentId">機器ID</param>
		/// <param name="cameraCh">カメラチャンネル</param>
		/// <exception cref="ArgumentNullException">receivedDataがnullである。</exception>
		public PanapBaseMsg(
			byte[] receivedData,
			Dictionary<string, AlarmEquipmentInfo> equipmentInfoTable,
			out int equipmentId,
			out int cameraCh)
		{
			if (receivedData == null)
			{
				throw new ArgumentNullException("receivedData");
			}
			// The fields are located by position: the first comma-separated field must hold "cmd="
			// and the second "cameraID=".
			string[] words = Encoding.ASCII.GetString(receivedData).Split(',');
			string cmd = "";
			string camId = "";
			equipmentId = 0;
			cameraCh = 0;

			// 各値にTRIMスペースを実施
			for (int i = 0; i < words.Length; i++)
			{
				words[i] = words[i].Trim();
			}

			// 各値を代入
			if (words[0].Contains("cmd=")) { cmd = words[0].Replace("cmd=", ""); }
			// If the second field lacks "cameraID=", camId stays empty and int.Parse throws
			// FormatException.
			if (words[1].Contains("cameraID=")) { camId = words[1].Replace("cameraID=", ""); }

			int cameraId = new AsDB.Camera().GetCameraID(int.Parse(camId));

			foreach (KeyValuePair<string, AlarmEquipmentInfo> alarmEquipmentInfo in equipmentInfoTable)
			{
				// The channels of each entry are probed from 1 upward until ContainsCameraChannel
				// is false.
				for (short i = 1; alarmEquipmentInfo.Value.ContainsCameraChannel(i); i++)
				{
					if (cameraId == alarmEquipmentInfo.Value.GetCameraId(i))
					{
						// IPアドレス・CH・機器IDを取得
						_ipAddress = alarmEquipmentInfo.Value.IPAddress;
						cameraCh = i;
						equipmentId = alarmEquipmentInfo.Value.EquipmentId;
						// The break leaves only the channel loop, so a later table entry with the
						// same camera ID replaces these values. If no entry matches, _ipAddress
						// stays null and both outputs stay 0.
						break;
					}
				}
			}

			// The text form has no timestamp, so the server's current local time is used instead.
			_logNo = 0;
			DateTime now = DateTime.Now;
			// For example, 2024 becomes 24, which DateToBCD stores as 0x24.
			int iYear = Math.Abs(now.Year - 2000);
			_year = DateToBCD(iYear);
			_month = DateToBCD(now.Month);
			_day = DateToBCD(now.Day);
			_hour = DateToBCD(now.Hour);
			_minuites = DateToBCD(now.Minute);
			_second = DateToBCD(now.Second);
			// "VMD" maps to alarm type 2, and any other command maps to 1.
			if (cmd == "VMD")
			{
				_alarmType = 0x02;
			}
			else
			{
				_alarmType = 0x01;
			}
			// The channel is stored in BCD, for example channel 12 becomes 0x12.
			_cameraNo = DateToBCD(cameraCh);
			_padding = 0x00;
			// Setting bit 0x80 makes IsOk pass for every text-built message.
			_extendMsgFlag = 0x80;
			_imageFlag = 0x00;
			_imageNum = 0x00;
			_frameRate = 0x00;
			_beforeNum = 0x00;
		}
		#endregion

		#region メソッド
		/// <summary>
		/// 10進数をBCD に置き換える。
		/// </summary>
		/// <param name="number">10進数</param>
		/// <returns>BCD</returns>
		private byte DateToBCD(int number)
		{
			int bPart = number / 10;
			int aPart = number % 10;

			// Tens go in the high nibble and units in the low nibble, so 45 becomes 0x45.
			return (byte)((bPart << 4) | aPart);
		}

		/// <summary>
		/// 受信データが形式上問題ないか
		/// </summary>
		public bool IsOk()
		{
			return this.DoesExistExtendMsg();
		}

		/// <summary>
		/// 拡張メッセージがあるかどうか
		/// </summary>
		public bool DoesExistExtendMsg()
		{
			// Only bit 0x80 of byte 15 is tested.
			return (0 < (_extendMsgFlag & 0x80));
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 送信元機器のIPアドレスを取得する。
		/// </summary>
		public string IPAddress
		{
			get { return _ipAddress; }
		}

		/// <summary>アラーム要因</summary>
		public byte AlarmType
		{
			get { return _alarmType; }
		}

		/// <summary>
		/// アラーム発生時刻(GMT)を取得する。
		/// </summary>
		public DateTime Gmt
		{
			get
			{
				// The BCD year is taken as years after 2000.
				int iYear = 2000 + PanapAlarmData.BcdToDec(_year);
				// A BCD byte that BcdToDec cannot read becomes 0, and a month or day of 0 makes
				// the DateTime constructor throw ArgumentOutOfRangeException.
				return new DateTime(
					iYear,
					PanapAlarmData.BcdToDec(_month),
					PanapAlarmData.BcdToDec(_day),
					PanapAlarmData.BcdToDec(_hour),
					PanapAlarmData.BcdToDec(_minuites),
					PanapAlarmData.BcdToDec(_second));
			}
		}

		/// <summary>カメラ番号（BCD）</summary>
		public byte CameraNo
		{
			get { return _cameraNo; }
		}
		#endregion

		#region デバッグ出力

		/// <summary>
		/// データの中身を出力する
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(base.ToString());

			sb.Append("*** PanapBaseMsg ↓ ***" + "\r\n");
			sb.Append("IpAddress:" + this._ipAddress.ToString() + "\r\n");
			sb.Append("LogNo:" + this._logNo.ToString() + "\r\n");
			sb.Append("Year:" + this._year.ToString() + "\r\n");
			sb.Append("Month:" + this._month.ToString() + "\r\n");
			sb.Append("Day:" + this._day.ToString() + "\r\n");
			sb.Append("Hour:" + this._hour.ToString() + "\r\n");
			sb.Append("Minuites:" + this._minuites.ToString() + "\r\n");
			sb.Append("Second:" + this._second.ToString() + "\r\n");
			sb.Append("AlarmType:" + this._alarmType.ToString() + "\r\n");
			sb.Append("CameraNo:" + this._cameraNo.ToString() + "\r\n");
			sb.Append("Padding:" + this._padding.ToString() + "\r\n");
			sb.Append("ExtendMsgFlag:" + this._extendMsgFlag.ToString() + "\r\n");
			sb.Append("ImageFlag:" + this._imageFlag.ToString() + "\r\n");
			sb.Append("ImageNum:" + this._imageNum.ToString() + "\r\n");
			sb.Append("FrameRate:" + this._frameRate.ToString() + "\r\n");
			sb.Append("BeforeNum:" + this._beforeNum.ToString() + "\r\n");
			sb.Append("*** PanapBaseMsg ↑ ***" + "\r\n");

			return sb.ToString();
		}
		#endregion
	}
}
