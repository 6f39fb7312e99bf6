/*
 * Holds the sender-information part of an alarm: MAC address, camera number, the sender's BCD
 * timestamp and its time-zone offset. It can be read from the last 24 bytes of a binary buffer,
 * built from a MAC string alone, or built from a text command plus an equipment record from AsDB.
 * The signed offset in minutes is always derived from the sign byte and the BCD hour and minute
 * bytes, and Gmt combines it with the summer-time flag. IsOk checks only that the ID marker is 2.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.AsDB;
using static Lorvolin.Bus.Asx.Logic.AsServices.SyteTix;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
	/// <summary>
	/// PANAP送信側機器情報クラス
	/// </summary>
	public class PanapSenderInfo
	{
		#region フィールド
		/// <summary>データサイズ</summary>
		public const int DataSize = 24;

		/// <summary>簡易送信データ用インデックス情報</summary>
		private ushort _idInfo;
		/// <summary>簡易送信情報データサイズ</summary>
		private ushort _size;
		/// <summary>機器のMac アドレス</summary>
		private string _macAddr;
		/// <summary>送出するカメラ画像の番号</summary>
		private ushort _camNo;
		/// <summary>年（BCD）</summary>
		private byte _year;
		/// <summary>月（BCD）</summary>
		private byte _month;
		/// <summary>日（BCD）</summary>
		private byte _day;
		/// <summary>時（BCD）</summary>
		private byte _hour;
		/// <summary>分（BCD）</summary>
		private byte _min;
		/// <summary>秒（BCD）</summary>
		private byte _sec;
		/// <summary>タイムゾーン</summary>
		private byte _tmz;
		/// <summary>タイムゾーン（時）</summary>
		private byte _tmzHour;
		/// <summary>タイムゾーン（分）</summary>
		private byte _tmzMin;
		/// <summary>サマータイム</summary>
		private byte _summer;
		/// <summary>GMTと機器で動作する場所の時刻の差異 [min]</summary>
		private int _timeZone;
		#endregion

		#region 初期化
		/// <summary>
		/// データを初期化する
		/// </summary>
		/// <param name="macAddress">機器のMac アドレス</param>
		public PanapSenderInfo(string macAddress)
		{
			// ID marker 2 passes IsOk. Camera number 1 becomes the single alarm channel for
			// base-only messages.
			_idInfo = 0x0002;
			_macAddr = macAddress;
			_camNo = 0x0001;
		}

		/// <summary>
		/// 送信側の機器情報データを生成する。
		/// </summary>
		/// <param name="receivedData">機器から受信した機器情報データ</param>
		public PanapSenderInfo(byte[] receivedData)
		{
			if (receivedData == null)
			{
				throw new ArgumentNullException("receivedData");
			}
			// The block is taken from the end of the buffer, so it is found for both the 44-byte
			// form and longer full messages.
			int offset = receivedData.Length - PanapSenderInfo.DataSize;
			_idInfo = PanapAlarmData.ChangeEndian(System.BitConverter.ToUInt16(receivedData, offset));
			_size = PanapAlarmData.ChangeEndian(System.BitConverter.ToUInt16(receivedData, offset + 2));
			// Bytes +4 to +9 are formatted as a dash-separated uppercase hexadecimal MAC address,
			// for example 00-80-45-1A-2B-3C.
			_macAddr = string.Format(null, "{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
				receivedData[offset + 4],
				receivedData[offset + 5],
				receivedData[offset + 6],
				receivedData[offset + 7],
				receivedData[offset + 8],
				receivedData[offset + 9]);
			// The camera number is a raw 16-bit value and is not BCD in this layout. Bytes +12 to
			// +17 are the BCD timestamp.
			_camNo = PanapAlarmData.ChangeEndian(System.BitConverter.ToUInt16(receivedData, offset + 10));
			_year = receivedData[offset + 12];
			_month = receivedData[offset + 13];
			_day = receivedData[offset + 14];
			_hour = receivedData[offset + 15];
			_min = receivedData[offset + 16];
			_sec = receivedData[offset + 17];
			// Byte +18 is the offset sign, bytes +19 and +20 are the BCD hours and minutes, and
			// byte +21 is the summer-time flag. Bytes +22 and +23 are not read.
			_tmz = receivedData[offset + 18];
			_tmzHour = receivedData[offset + 19];
			_tmzMin = receivedData[offset + 20];
			_summer = receivedData[offset + 21];

			// For example, hour 0x09 and minute 0x30 give 9×60+30 = 570 minutes.
			int timeZone = ((PanapAlarmData.BcdToDec(_tmzHour) * 60) + PanapAlarmData.BcdToDec(_tmzMin));
			// A sign byte of 0 makes the offset negative, so the example above gives -570. Any
			// nonzero sign byte keeps it positive.
			_timeZone = (_tmz == 0 ? -timeZone : timeZone);
		}

		/// <summary>
		/// 送信側の機器情報データを生成する。
		/// </summary>
		/// <param name="receivedData">機器から受信した機器情報データ</param>
		/// <param name="equipmentInfoTable">機器情報テーブル</param>
		/// <param name="eqID">eqID</param>
		/// <param name="camCH">camCH</param>
		public PanapSenderInfo(
			byte[] receivedData,
			Dictionary<string, AlarmEquipmentInfo> equipmentInfoTable,
			int eqID,
			int camCH)
		{
			if (receivedData == null)
			{
				throw new ArgumentNullException("receivedData");
			}
			// The MAC address must be in the third comma-separated field, as "macAddr=", or it
			// stays empty.
			string[] words = Encoding.ASCII.GetString(receivedData).Split(',');
			string macAddr = "";

			// 各値にTRIMスペースを実施
			for (int i = 0; i < words.Length; i++)
			{
				words[i] = words[i].Trim();
			}

			// 各値を代入
			if (words[2].Contains("macAddr=")) { macAddr = words[2].Replace("macAddr=", ""); }

			EquipmentModel model;
			using (AsDB.EquipmentInfo asdbEquipmentInfo = new EquipmentInfo())
			{
				// The equipment record supplies the time-zone offset in minutes and an optional
				// time-zone ID.
				asdbEquipmentInfo.GetEquipmentInfo(eqID, out model);
			}

			_idInfo = 0x0002;
			_size = 18;
			_macAddr = macAddr;
			// The channel is stored in BCD, so channel 12 becomes 0x12, which is 18. This value is
			// what CameraNo returns.
			_camNo = DateToBCD(camCH);
			DateTime now = DateTime.Now;
			// This gives a span of minus model.TimeZone minutes. Only its absolute hours and
			// minutes are kept, and the sign goes into _tmz.
			TimeSpan tsTimeZone = now.AddMinutes(model.TimeZone * -1) - now;
			int iYear = Math.Abs(now.Year - 2000);
			_year = DateToBCD(iYear);
			_month = DateToBCD(now.Month);
			_day = DateToBCD(now.Day);
			_hour = DateToBCD(now.Hour);
			_min = DateToBCD(now.Minute);
			_sec = DateToBCD(now.Second);
            // Worked example: for TimeZone -540, the span is +9h, _tmz is 0, and _timeZone is
            // -540. For +330, the span is -5h30m, _tmz is 1, and _timeZone is +330.
            if (model.TimeZone < 0)
            {
                _tmz = 0x00;
            }
            else
            {
			    _tmz = 0x01;
            }
			_tmzHour = DateToBCD(Math.Abs(tsTimeZone.Hours));
			_tmzMin = DateToBCD(Math.Abs(tsTimeZone.Minutes));

			// サーバ端末の時刻を元に、対象機器のタイムゾーンでサマータイムかどうか
			bool IsDaylightSavingTime = false;
			// Without a time-zone ID, summer time is reported as off.
			if (model.TimeZoneArea != null && model.TimeZoneArea != "")
			{
				// An ID unknown to the system makes FindSystemTimeZoneById throw
				// TimeZoneNotFoundException.
				TimeZoneInfo info = TimeZoneInfo.FindSystemTimeZoneById(model.TimeZoneArea);
				IsDaylightSavingTime = info.IsDaylightSavingTime(now);
			}
			if (IsDaylightSavingTime)
			{
				_summer = 0x01;
			}
			else
			{
				_summer = 0x00;
			}
			// The offset is rebuilt from the encoded bytes, the same way as in the binary
			// constructor, so both forms stay consistent.
			int timeZone = ((PanapAlarmData.BcdToDec(_tmzHour) * 60) + PanapAlarmData.BcdToDec(_tmzMin));
			_timeZone = (_tmz == 0 ? -timeZone : timeZone);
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

			return (byte)((bPart << 4) | aPart);
		}

		/// <summary>
		/// タイムゾーン変換する。
		/// </summary>
		/// <param name="TimeZone">タイムゾーン</param>
		public void SetNewGMTForASF900(int TimeZone)
		{
			// The stored BCD timestamp is decoded, shifted by TimeZone minutes and re-encoded. The
			// shift can roll the day, month or year.
			int Year = 2000 + PanapAlarmData.BcdToDec(_year);
			int Month = PanapAlarmData.BcdToDec(_month);
			int Day = PanapAlarmData.BcdToDec(_day);
			int Hour = PanapAlarmData.BcdToDec(_hour);
			int Min = PanapAlarmData.BcdToDec(_min);
			int Sec = PanapAlarmData.BcdToDec(_sec);

			DateTime dtTemp = new DateTime(Year, Month, Day, Hour, Min, Sec);

			dtTemp = dtTemp.AddMinutes(TimeZone);

			// The decimal digits are parsed as hexadecimal, which is BCD encoding. For example,
			// minute 45 becomes 0x45, and year 2024 becomes 24, then 0x24.
			_year = (byte)Convert.ToInt32((dtTemp.Year - 2000).ToString(), 16);

			_month = (byte)Convert.ToInt32(dtTemp.Month.ToString(), 16);
			_day = (byte)Convert.ToInt32(dtTemp.Day.ToString(), 16);
			_hour = (byte)Convert.ToInt32(dtTemp.Hour.ToString(), 16);
			_min = (byte)Convert.ToInt32(dtTemp.Minute.ToString(), 16);
			_sec = (byte)Convert.ToInt32(dtTemp.Second.ToString(), 16);
		}

		/// <summary>
		/// 受信データが形式上問題ないか
		/// </summary>
		public bool IsOk()
		{
			// Only ID marker 2 is accepted, and the other fields are not checked.
			if (_idInfo == 0x0002)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 機器のMac アドレスを取得する。
		/// </summary>
		public string MacAddress
		{
			get { return _macAddr; }
		}

		/// <summary>
		/// 送出するカメラの番号を入手する。
		/// </summary>
		public ushort CameraNo
		{
			get
			{
				return _camNo;
			}
		}

		/// <summary>
		/// 送信側機器時刻(GMT)を取得する。
		/// </summary>
		public DateTime Gmt
		{
			get
			{
				int iYear = 2000 + PanapAlarmData.BcdToDec(_year);
				// The conversion to GMT is done by AsDateTime.FromLocalTime, using the current
				// TimeZone and Summertime values. Setting either property therefore changes the
				// result.
				return AsDateTime.FromLocalTime(
					new DateTime(
						iYear,
						PanapAlarmData.BcdToDec(_month),
						PanapAlarmData.BcdToDec(_day),
						PanapAlarmData.BcdToDec(_hour),
						PanapAlarmData.BcdToDec(_min),
						PanapAlarmData.BcdToDec(_sec)),
					this.TimeZone, this.Summertime).Gmt;
			}
		}

		/// <summary>
		/// 送信側機器の時刻とGMTとの差異 [min] を取得・設定する。
		/// </summary>
		public int TimeZone
		{
			get { return _timeZone; }
			set { _timeZone = value; }
		}

		/// <summary>
		/// サマータイムかどうかを取得する。
		/// </summary>
		public bool Summertime
		{
			get { return (_summer != 0); }
			// true is stored as 1 and false as 0.
			set { _summer = Convert.ToByte(value); }
		}
		#endregion

		#region デバッグ出力

		/// <summary>
		/// データの中身を出力する
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(base.ToString());

			sb.Append("*** PanapSenderInfo ↓ ***" + "\r\n");
			sb.Append("IdInfo:" + this._idInfo.ToString() + "\r\n");
			sb.Append("Size:" + this._size.ToString() + "\r\n");
			sb.Append("MacAddr:" + this._macAddr + "\r\n");
			sb.Append("CamNo:" + this._camNo.ToString() + "\r\n");
			sb.Append("Year:" + this._year.ToString() + "\r\n");
			sb.Append("Month:" + this._month.ToString() + "\r\n");
			sb.Append("Day:" + this._day.ToString() + "\r\n");
			sb.Append("Hour:" + this._hour.ToString() + "\r\n");
			sb.Append("Min:" + this._min.ToString() + "\r\n");
			sb.Append("Sec:" + this._sec.ToString() + "\r\n");
			sb.Append("Tmz:" + this._tmz.ToString() + "\r\n");
			sb.Append("TmzHour:" + this._tmzHour.ToString() + "\r\n");
			sb.Append("TmzMin:" + this._tmzMin.ToString() + "\r\n");
			sb.Append("Summer:" + this._summer.ToString() + "\r\n");
			sb.Append("*** PanapSenderInfo ↑ ***" + "\r\n");

			return sb.ToString();
		}
		#endregion
	}
}
