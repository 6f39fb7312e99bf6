/*
 * Turns one received alarm buffer into a validated alarm record made of three parts: a base
 * message, an extension message and sender information. The constructor first classifies the
 * buffer with GetMessageType. It then builds the parts with the constructor overloads that fit
 * that shape: a binary layout, a comma-separated text command, or a base message alone that is
 * completed from the equipment table. Each part is checked with its IsOk, the alarm kind is looked
 * up through AlarmCategoryManager, and SetChannels fills the channel list. Any path that does not
 * return throws InvalidReceivedDataException, so a constructed instance always has all three parts
 * and at least one channel. BcdToDec and ChangeEndian are shared helpers that the other message
 * classes also call.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using static Lorvolin.Bus.Asx.Logic.AsServices.SyteTix;

namespace Lorvolin.Bus.Asx.Logic.AsServices
{
	#region PANAP受信データ

	/// <summary>
	/// PANAP受信データクラス
	/// </summary>
	public class PanapAlarmData
	{
		/// <summary>
		/// カテゴリの種類
		/// </summary>
		public enum CategoryKind
		{
			/// <summary>独自カテゴリ（FMサーバー連携等）</summary>
			Original = 0xfe
		}

		#region フィールド
		/// <summary>機器から送信された基本システムメッセージ</summary>
		private PanapBaseMsg _baseMsg;
		/// <summary>機器から送信されたアラーム拡張メッセージ</summary>
		private PanapExtMsg _extMsg;
		/// <summary>機器から送信された送信側機器情報メッセージ</summary>
		private PanapSenderInfo _senderInfo;
		/// <summary>受信データから推測されるアラームの種類</summary>
		private PanapKind _kind;
		/// <summary>機器から受信したメッセージタイプ</summary>
		private MessageType _messageType;

		/// <summary>発生したアラームに対するチャンネル番号。</summary>
		private Collection<short> _channels = new Collection<short>();
		#endregion

		#region 初期化
		/// <summary>
		/// アラームデータを生成する。
		/// </summary>
		/// <param name="receivedData">機器から受信したアラームのバイナリデータ</param>
		/// <param name="equipmentInfoTable">機器情報テーブルデータ</param>
		/// <exception cref="InvalidReceivedDataException">
		/// 受け取ったデータが、形式不正の場合。
		/// </exception>
		public PanapAlarmData(
			byte[] receivedData, 
			System.Collections.Generic.Dictionary<string,AlarmEquipmentInfo> equipmentInfoTable)
		{
			string reasonText;
			// Only the no-matching-equipment, bad-category and bad-message-ID branches replace
			// this default, so every other rejection is reported as a format error.
			InvalidReceivedDataReason reason = InvalidReceivedDataReason.BadFormat;
			_messageType = GetMessageType(receivedData);
			switch (_messageType)
			{
				case MessageType.Base:
					_baseMsg = new PanapBaseMsg(receivedData);
					string ipAddress = _baseMsg.IPAddress;
					// A bare base message carries only an IP address, so the sender is resolved by
					// scanning the table for the first entry with that IP address.
					foreach (System.Collections.Generic.KeyValuePair<string, AlarmEquipmentInfo> alarmEqInfo in equipmentInfoTable)
					{
						if (ipAddress == alarmEqInfo.Value.IPAddress)
						{
							// The table key is passed as the MAC address, and this constructor
							// fixes the camera number at 1. The resulting channel list is
							// therefore always [1].
							_senderInfo = new PanapSenderInfo(alarmEqInfo.Key);
							// This extension part is empty, with message text "" and category 0,
							// so Category and Message still return values for base-only data.
							_extMsg = new PanapExtMsg();
							_kind = GetKind(MessageType.Base);
							SetChannels(_kind, _senderInfo.CameraNo, _extMsg.MsgData);
							return;
						}
					}
					// This path is reached only when no table entry has the received IP address.
					reasonText = "IPADDRESS:" + ipAddress;
                    reason = InvalidReceivedDataReason.NoMatchEquipment;
					break;

				case MessageType.BaseAndSenderInfo:
					_baseMsg = new PanapBaseMsg(receivedData);
					_senderInfo = new PanapSenderInfo(receivedData);
					// Only the sender part is checked here, because the base message of this shape
					// carries no extension flag.
					if (_senderInfo.IsOk())
					{
						_extMsg = new PanapExtMsg();
						_kind = GetKind(MessageType.BaseAndSenderInfo);
						SetChannels(_kind, _senderInfo.CameraNo, _extMsg.MsgData);
						return;
					}
					reasonText = "Sender Info NG";
					break;

				case MessageType.All:
					_baseMsg = new PanapBaseMsg(receivedData);
					// Each part is parsed only after the part before it passes its IsOk, and the
					// first failure decides reasonText.
					if (_baseMsg.IsOk())
					{
						_extMsg = new PanapExtMsg(receivedData);
						if (_extMsg.IsOk())
						{
							_senderInfo = new PanapSenderInfo(receivedData);
							if (_senderInfo.IsOk())
							{
								_kind = GetKind(MessageType.All);
								// Only these four kinds are accepted; any other kind from the
								// category range table falls into the MessageId branch below.
								if ((_kind == PanapKind.Alarm)
									|| (_kind == PanapKind.Emergency)
									|| (_kind == PanapKind.Delete)
									|| (_kind == PanapKind.Etc))
								{
									if (this.IsCameraNoOk())
									{
										// SetChannels returns false only for an Emergency message
										// with a malformed channel mask.
										if (SetChannels(_kind, _senderInfo.CameraNo, _extMsg.MsgData))
										{
											return;
										}
										reasonText = "Channel NG";
									}
									else
									{
										reasonText = "Camera No NG";
									}
								}
								else if (_kind == PanapKind.BadCategory)
								{
									reasonText = "Category NG";
									reason = InvalidReceivedDataReason.BadCategory;
								}
								else
								{
									reasonText = "MessageId NG";
									reason = InvalidReceivedDataReason.BadMessageId;
								}
							}
							else
							{
								reasonText = "Sender Info NG";
							}
						}
						else
						{
							reasonText = "Ext Message NG";
						}
					}
					else
					{
						reasonText = "Base Message NG";
					}
					break;

                case MessageType.VI:
                    int equipmentId,androidCh;
                    // This constructor also resolves the equipment ID and camera channel from the
                    // table, and the sender-info constructor below needs both.
                    _baseMsg = new PanapBaseMsg(
						receivedData, 
						equipmentInfoTable,
                        out equipmentId,
                        out androidCh);
                    if (_baseMsg.IsOk())
					{
						_extMsg = new PanapExtMsg(receivedData,equipmentInfoTable);
						if (_extMsg.IsOk())
						{
                            _senderInfo = new PanapSenderInfo(receivedData, equipmentInfoTable ,equipmentId, androidCh);
							if (_senderInfo.IsOk())
							{
								// The text message is classified as MessageType.All, because its
								// extension part is built with a fixed category and message ID
								// that GetKind can look up.
								_kind = GetKind(MessageType.All);
								if ((_kind == PanapKind.Alarm)
									|| (_kind == PanapKind.Emergency)
									|| (_kind == PanapKind.Delete)
									|| (_kind == PanapKind.Etc))
								{
									if (this.IsCameraNoOk())
									{
										if (SetChannels(_kind, _senderInfo.CameraNo, _extMsg.MsgData))
										{
											return;
										}
										reasonText = "Channel NG";
									}
									else
									{
										reasonText = "Camera No NG";
									}
								}
								else if (_kind == PanapKind.BadCategory)
								{
									reasonText = "Category NG";
									reason = InvalidReceivedDataReason.BadCategory;
								}
								else
								{
									reasonText = "MessageId NG";
									reason = InvalidReceivedDataReason.BadMessageId;
								}
							}
							else
							{
								reasonText = "Sender Info NG";
							}
						}
						else
						{
							reasonText = "Ext Message NG";
						}
					}
					else
					{
						reasonText = "Base Message NG";
					}
					break;

				// This covers MessageType.Error, a buffer shorter than 32 bytes whose length is
				// neither 20 nor 44.
				default:
					reasonText = "Length NG";
					break;
			}
            // Every branch that does not return ends here, so a half-built object never escapes
            // the constructor.
            throw new InvalidReceivedDataException(reasonText, reason, 0, 0);
		}

		/// <summary>
		/// メッセージの要素から受信データの分類を行う。
		/// </summary>
		/// <param name="msgType">メッセージタイプ</param>
		/// <returns>アラームの種類</returns>
		private PanapKind GetKind(MessageType msgType)
		{
			// Messages without an extension are always Alarm, because the category needed for
			// classification exists only in the extension.
			PanapKind kind;
			switch (msgType)
			{
				case MessageType.Base:
					kind = PanapKind.Alarm;
					break;
				case MessageType.BaseAndSenderInfo:
					kind = PanapKind.Alarm;
					break;
				case MessageType.All:
					{
						kind = PanapKind.BadMessageId;
						// An unknown category gives BadCategory, and a known category with no
						// range that covers MsgId stays BadMessageId. The first range that
						// includes MsgId (Min and Max are inclusive) decides the kind.
						if (AlarmCategoryManager.Instance.ContainsCategoryKey(_extMsg.Category))
						{
							foreach (System.Collections.Generic.KeyValuePair<int, AlarmCategoryManager.RangeData> rangeData
								in AlarmCategoryManager.Instance.GetRangeTable(_extMsg.Category))
							{
								if (_extMsg.MsgId >= rangeData.Value.Min
									&& _extMsg.MsgId <= rangeData.Value.Max)
								{
									kind = rangeData.Value.Kind;
									break;
								}
							}
						}
						else
						{
							kind = PanapKind.BadCategory;
						}
					}
					break;
				default:
					// Error is returned only for message types that are never passed in by the
					// constructor.
					kind = PanapKind.Error;
					break;

			}
			return kind;
		}
		#endregion

		#region プロパティ
		/// <summary>
		/// 機器から送信された基本システムメッセージを取得する。
		/// </summary>
		public PanapBaseMsg BaseMsg
		{
			get { return _baseMsg; }
		}

		/// <summary>
		/// 機器から送信されたアラーム拡張メッセージを取得する。
		/// </summary>
		public PanapExtMsg ExtMsg
		{
			get { return _extMsg; }
		}

		/// <summary>
		/// 機器から送信された送信側機器情報メッセージを取得する。
		/// </summary>
		public PanapSenderInfo SenderInfo
		{
			get { return _senderInfo; }
		}

		/// <summary>
		/// 受信データから認識したカテゴリを取得する。
		/// </summary>
		public int Category
		{
			// _extMsg is set on every path that succeeds, so this property does not depend on the
			// message shape.
			get { return _extMsg.Category; }
		}

		/// <summary>
		/// 受信データから認識した拡張IDを取得する。
		/// </summary>
		public byte MsgId
		{
			get { return _extMsg.MsgId; }
		}

		/// <summary>
		/// 機器から受信したメッセージタイプを取得する。
		/// </summary>
		public MessageType ReceiveMessageType
		{
			get { return _messageType; }
		}

		/// <summary>
		/// 受信データから認識したアラーム送信先機器のアドレスを取得する。
		/// </summary>
		public string MacAddress
		{
			// For base-only messages this returns the equipment-table key that was used as the MAC
			// address.
			get { return _senderInfo.MacAddress; }
		}

		/// <summary>
		/// アラーム発生チャンネル番号を取得する。
		/// </summary>
		public System.Collections.ObjectModel.Collection<short> Channels
		{
			get { return _channels; }
		}

		/// <summary>
		/// アラームメッセージを取得する。
		/// </summary>
		public string Message
		{
			get { return _extMsg.MsgData; }
		}

		/// <summary>
		/// 受信データから推測されるアラームの種類を取得する。
		/// </summary>
		public PanapKind Kind
		{
			get { return _kind; }
		}

		/// <summary>
		/// 受信データから認識したアラーム要因を取得する。
		/// </summary>
		public byte AlarmReason
		{
			get
			{
				// 基本形式の場合は、基本メッセージのアラーム要因を返す。
				if (_messageType == MessageType.Base
					|| _messageType == MessageType.BaseAndSenderInfo)
				{
					// Both base-only shapes report the raw alarm-type byte.
					return _baseMsg.AlarmType;
				}

				// 拡張形式の場合、、
				// ビデオ動体、アラーム入力の場合は、アラーム要因からアラーム要因を抽出し
				// それ以外の場合は、「アラーム要因」を0（未定義）とする。
				if (_extMsg.Category == 2 && _extMsg.MsgId == 0)
				{
					// The base alarm type is passed on only for extended messages with category 2
					// and message ID 0. Text messages use category 256, so they report 0.
					return _baseMsg.AlarmType;
				}
				return 0;
			}
		}
		#endregion

		#region デバッグ出力

		/// <summary>
		/// データの中身を出力する
		/// </summary>
		public override string ToString()
		{
			// The output begins with the default object text from base.ToString and uses CRLF line
			// breaks.
			StringBuilder sb = new StringBuilder(base.ToString());

			sb.Append("*** PanapAlarmData ↓ ***" + "\r\n");
			sb.Append(_baseMsg.ToString());
			sb.Append(_extMsg.ToString());
			sb.Append(_senderInfo.ToString());
			for (int i = 0; i < _channels.Count; i++)
			{
				sb.Append("channel:" + _channels[i] + "\r\n");
			}
			sb.Append("Kind:" + Kind.ToString() + "\r\n");
			sb.Append("*** PanapAlarmData ↑ ***" + "\r\n");

			return sb.ToString();
		}
		#endregion

		#region メソッド

		/// <summary>
		///	受信データ種類を判断する。
		/// </summary>
		/// <param name="receivedData">受信データ</param>
		/// <returns>メッセージタイプ</returns>
		private static MessageType GetMessageType(byte[] receivedData)
		{
			// The text form is tested first, so a binary buffer is classified by its length only
			// if its ASCII text lacks any of the three markers.
			string message = Encoding.ASCII.GetString(receivedData);
			if (message.Contains("cmd=")
				&& message.Contains("cameraID=")
				&& message.Contains("macAddr="))
			{
				return MessageType.VI;
			}

			// Length tests in order: 20 bytes is Base, 20+24=44 is BaseAndSenderInfo, and 20+12=32
			// or more is All. A 44-byte buffer therefore never reaches the All test.
			int basedataSize = PanapBaseMsg.DataSize;
			if (receivedData.Length == basedataSize)
			{
				return MessageType.Base;
			}
			if (receivedData.Length == basedataSize + PanapSenderInfo.DataSize)
			{
				return MessageType.BaseAndSenderInfo;
			}
			if (receivedData.Length >= basedataSize + PanapExtMsg.MinDataSize)
			{
				return MessageType.All;
			}
			return MessageType.Error;
		}

		/// <summary>
		/// 受け取ったデータの中身がおかしくないか。
		/// </summary>
		/// <returns>おかしくないか。</returns>
		private bool IsCameraNoOk()
		{
			// Etc accepts any camera number.
			if (this.Kind == PanapKind.Etc)
			{
				return true;
			}
			else if (this.Kind == PanapKind.Emergency)
			{
				// An Emergency message must have camera number 0, because its channels come from
				// the message text instead.
				if (this._senderInfo.CameraNo != 0)
				{
					return false;
				}
			}
			else
			{
				// Other kinds need a nonzero camera number, except under category 0xfd.
				if (this._senderInfo.CameraNo == 0)
				{
					if (this._extMsg.Category != 0xfd)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		///  緊急のチャンネル情報を取得する。
		/// </summary>
		/// <param name="message">チャンネル情報を表す16進文字列</param>
		/// <returns>チャンネルのビットフラグ</returns>
		private static ulong GetEmargencyChannelFlag(string message)
		{
			// Each character adds one hexadecimal digit of 4 bits, most significant first. For
			// example, "0000000A" gives 0xA, which is binary 1010.
			ulong channelFlag = 0;
			byte[] bytes = Encoding.ASCII.GetBytes(message);
			for (int i = 0; i < bytes.Length; i++)
			{
				channelFlag <<= (8 / 2);
				ulong temp = bytes[i];
				// Digits, A–F and a–f map to 0–15, and any other character counts as 0 instead of
				// causing a failure.
				if (0x30 <= temp && temp <= 0x39)
				{
					temp -= 0x30;
				}
				else if (0x41 <= temp && temp <= 0x46)
				{
					temp = 0x0a + temp - 'A';
				}
				else if (0x61 <= temp && temp <= 0x66)
				{
					temp = 0x0a + temp - 'a';
				}
				else
				{
					temp = 0;
				}
				channelFlag |= temp;
			}
			return channelFlag;
		}

		/// <summary>
		/// アラームのチャンネルにセットする。
		/// </summary>
		/// <param name="alarmKind">アラームの種類</param>
		/// <param name="cameraNo">カメラ番号</param>
		/// <param name="message">アラームメッセージ</param>
		/// <returns>チャンネルをセットできたか</returns>
		private bool SetChannels(PanapKind alarmKind, ushort cameraNo, string message)
		{
			if (alarmKind == PanapKind.Emergency)
			{
				// The literal text "EMERGENCY" stands for channel 1 alone.
				if (message == "EMERGENCY")
				{
					_channels.Add(System.Convert.ToInt16(1));
					return true;
				}
				// Only 8 or 16 hexadecimal characters are accepted, giving 32 or 64 bits. Both fit
				// in the ulong because 16×4=64.
				int max = 0;
				int chMax = message.Length;
				switch (chMax)
				{
					case 8:
						max = 32;
						break;
					case 16:
						max = 64;
						break;
					default:
						return false;
				}
				ulong channelFlag = GetEmargencyChannelFlag(message);
				// Bit j means channel j+1, starting from the lowest bit. With "00000005" (0b101),
				// channels 1 and 3 are added.
				for (short j = 0; j < max; j++)
				{
					if ((channelFlag & 0x1) > 0)
					{
						_channels.Add(Convert.ToInt16(j + 1));
					}
					channelFlag >>= 1;
				}
				// A mask with no bits set is rejected.
				return (0 < _channels.Count);
			}
			else
			{
				// 緊急メッセージ以外の通常アラーム（メッセージを伴ったものを含む）
				// メッセージ以外はすべてカメラ番号にチャンネルを入れる
				_channels.Add(System.Convert.ToInt16(cameraNo));
				// Non-emergency kinds always succeed, with a single channel equal to the camera
				// number.
				return true;
			}
		}

		/// <summary>
		/// バイト値をBCDから変換してデシマルに置き換える
		/// </summary>
		/// <param name="value">バイト値</param>
		/// <returns>10進数値</returns>
		public static int BcdToDec(byte value)
		{
			int decValue = 0;
			// The byte's hexadecimal digits are read as decimal, so 0x25 becomes 25. A byte with a
			// nibble above 9, such as 0x1A, fails the parse and gives 0.
			if (int.TryParse(value.ToString("x"), out decValue))
			{
				return decValue;
			}
			return 0;
		}

		/// <summary>
		/// UInt32のValueのEndianを変換する。
		/// </summary>
		/// <param name="value">変換前の値</param>
		/// <returns>変換後の値</returns>
		public static uint ChangeEndian(uint value)
		{
			byte[] x;
			x = System.BitConverter.GetBytes(value);
			// The byte order is reversed whatever the host order is, so 0x1234 becomes 0x3412.
			Array.Reverse(x);
			return System.BitConverter.ToUInt32(x, 0);
		}

		/// <summary>
		/// Int16のValueのEndianを変換する。
		/// </summary>
		/// <param name="value">変換前の値</param>
		/// <returns>変換後の値</returns>
		public static ushort ChangeEndian(ushort value)
		{
			byte[] x;
			x = System.BitConverter.GetBytes(value);
			Array.Reverse(x);
			return System.BitConverter.ToUInt16(x, 0);
		}
		#endregion
	}
	#endregion
}
