/*
 * Holds the extension part of an alarm: an ID marker, a declared size, a category, a message ID
 * and a NUL-terminated ASCII text. The data can come from bytes 20 onward of a binary buffer, be
 * synthesized from a text command, or be left empty for base-only alarms. IsOk accepts only ID
 * marker 1 with a declared size from 12 to 512. The category and message ID later drive
 * classification in PanapAlarmData.GetKind.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Lorvolin.Bus.Asx.Logic.AsServices.SyteTix;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
	/// <summary>
	/// PANAP拡張クラス
	/// </summary>
	public class PanapExtMsg
	{
		#region フィールド
		/// <summary>受信最大データサイズ</summary>
		public const int MaxDataSize = 512;

		/// <summary>最小データサイズ</summary>
		public const int MinDataSize = 12;

		/// <summary>簡易拡張データ用インデックス情報</summary>
		private ushort _idInfo;
		/// <summary>簡易拡因データサイズ</summary>
		private ushort _size;
		private int _category;
		/// <summary>拡張ID</summary>
		private byte _msgId;
		/// <summary>アラーム文</summary>
		private string _msgData;
		#endregion

		#region 初期化
		/// <summary>
		/// アラームメッセージを生成する。
		/// </summary>
		public PanapExtMsg()
		{
			// _size stays 0 here, so IsOk would fail. The base-only paths that use this
			// constructor never call IsOk.
			_idInfo = 1;
			_msgData = "";
		}

		/// <summary>
		/// アラームメッセージを生成する。
		/// </summary>
		/// <param name="receivedData">機器から受信したアラームメッセージ</param>
		public PanapExtMsg(byte[] receivedData)
		{
			if (receivedData == null)
			{
				throw new ArgumentNullException("receivedData");
			}
			// Bytes 20–21 hold the ID marker and bytes 22–23 the declared size, both byte-swapped
			// from the wire order.
			_idInfo = PanapAlarmData.ChangeEndian(System.BitConverter.ToUInt16(receivedData, 20));
			_size = PanapAlarmData.ChangeEndian(System.BitConverter.ToUInt16(receivedData, 22));
			// Byte 24 is the category and byte 25 the message ID. Bytes 26–27 are skipped.
			_category = (int)receivedData[24];
			_msgId = receivedData[25];

			// The text starts 8 bytes into the extension, at absolute offset 28.
			int offset = 8;
			int pos = PanapBaseMsg.DataSize + offset;
			int msglen;
			if (_size < MaxDataSize)
			{
				msglen = _size;
			}
			else
			{
				msglen = MaxDataSize;
			}
			// The declared size, capped at 512, includes the 8 header bytes, so they are
			// subtracted. For example, a size of 20 leaves 12 text bytes.
			msglen -= offset;
			// The length is clamped to the bytes actually present and never goes below 0, so a
			// short or oversized declaration cannot index past the buffer.
			if (msglen > receivedData.Length - pos) { msglen = receivedData.Length - pos; }
			if (msglen < 0) { msglen = 0; }
			int namelen;
			// The text ends at the first NUL byte or at the clamped length, whichever comes first.
			for (namelen = 0; namelen < msglen; namelen++)
			{
				if (receivedData[pos + namelen] == 0x00)
				{
					break;
				}
			}

			_msgData = Encoding.ASCII.GetString(receivedData, pos, namelen);
		}

		/// <summary>
		/// アラームメッセージを生成する。
		/// </summary>
		/// <param name="receivedData">機器から受信したアラームメッセージ</param>
		/// <param name="equipmentInfoTable">機器情報テーブル</param>
		public PanapExtMsg(
			byte[] receivedData,
			Dictionary<string, AlarmEquipmentInfo> equipmentInfoTable)
		{
			if (receivedData == null)
			{
				throw new ArgumentNullException("receivedData");
			}

			// Only the first comma-separated field, "cmd=", is read.
			string[] words = Encoding.ASCII.GetString(receivedData).Split(',');
			string cmd = "";

			// 各値にTRIMスペースを実施
			for (int i = 0; i < words.Length; i++)
			{
				words[i] = words[i].Trim();
			}

			// 各値を代入
			if (words[0].Contains("cmd=")) { cmd = words[0].Replace("cmd=", ""); }

			// These fixed values make IsOk pass: ID marker 1 and size 12.
			_idInfo = 0x0001;
			_size = MinDataSize;
			// Category 256 lies outside the 0–255 range that the binary form can carry. It must
			// exist in AlarmCategoryManager, or GetKind reports BadCategory.
			_category = 256;
			// "VMD" gives message ID 0, and any other command gives message ID 1. These IDs are
			// matched against the category's range table.
			if (cmd == "VMD")
			{
				_msgId = 0x00;
				_msgData = "VMD ALARM";
			}
			else
			{
				_msgId = 0x01;
				_msgData = "TERMINAL ALARM";
			}
		}

		/// <summary>
		/// 受信データが形式上問題ないか
		/// </summary>
		public bool IsOk()
		{
			// Both size limits are inclusive.
			if (_idInfo == 0x0001
				&& MinDataSize <= _size
				&& _size <= MaxDataSize)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// カテゴリIDを取得する。
		/// </summary>
		public int Category
		{
			get { return _category; }
		}

		/// <summary>
		/// 拡張IDを取得する。
		/// </summary>
		public byte MsgId
		{
			get { return _msgId; }
		}

		/// <summary>
		/// アラーム文を取得する。
		/// </summary>
		public string MsgData
		{
			get { return _msgData; }
			set { _msgData = value; }
		}

		/// <summary>
		/// データのサイズを取得する。
		/// </summary>
		public ushort Size
		{
			get { return _size; }
		}
		#endregion

		#region デバッグ出力
		/// <summary>
		/// オブジェクトのデータを文字列に変換する。
		/// </summary>
		/// <returns>変換後の文字列</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(base.ToString());

			sb.Append("*** PanapExtMsg ↓ ***" + "\r\n");
			sb.Append("IdInfo:" + this._idInfo + "\r\n");
			sb.Append("Size:" + this._size + "\r\n");
			sb.Append("Category:" + this._category + "\r\n");
			sb.Append("MsgId:" + this._msgId + "\r\n");
			sb.Append("MsgData:" + this._msgData + "\r\n");
			sb.Append("*** PanapExtMsg ↑ ***" + "\r\n");

			return sb.ToString();
		}
		#endregion
	}
}
