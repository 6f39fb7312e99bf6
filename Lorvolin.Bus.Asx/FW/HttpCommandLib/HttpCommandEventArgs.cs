/*
 * Carries one HTTP command from the listener to its subscribers. The event args bundle the parsed
 * CGI and command types, lists of camera positions and alarm frames, screen count, group and
 * sequence values, and the time the request was taken. Two small value structs describe the camera
 * placed at each position and the latest alarm frame state for a position. The nine-argument
 * constructor forwards to the ten-argument one with DateTime.Now. So the time stamp is when the
 * args are built, unless a caller passes one or sets PlayDateTime later.
 */
using System;
using System.Collections.Generic;
using Lorvolin.Bus.Asx.FW.ExternalCommandLib.DataModel;

namespace Lorvolin.Bus.Asx.FW.HttpCommandLib
{
	/// <summary>
	/// ポジション情報
	/// </summary>
	public struct PosInfo
	{
		/// <summary>
		/// Screen position paired with the camera number shown there; both are plain ints with no
		/// range checks here.
		/// </summary>
		public int position;
		public int camereNo;

		public PosInfo(int positionParm, int camereNoParm)
		{
			position = positionParm;
			camereNo = camereNoParm;
		}
	}

	/// <summary>
	/// アラームフレーム表示最新情報
	/// </summary>
	public struct AlarmFrameInfo
	{
		public int position;
		/// <summary>
		/// Frame colour is kept as the raw 32-bit value passed in; nothing here converts or checks
		/// it.
		/// </summary>
		public UInt32 color;
		public bool effect;

		public AlarmFrameInfo(int positionParm, UInt32 colorParm, bool effectParm)
		{
			position = positionParm;
			color = colorParm;
			effect = effectParm;
		}
	}
	/// <summary>
	/// ＨＴＴＰ指令から受けたイベントデータ
	/// </summary>
	public class HttpCommandEventArgs : System.EventArgs
	{
		/// <summary>
		/// The parameterless constructor keeps these freshly constructed defaults; the full
		/// constructor overwrites them.
		/// </summary>
		private HttpCgiType _httpCgiType = new HttpCgiType();

		private HttpCommandType _httpCommandType = new HttpCommandType();

		private int _screenCount;
		private int _groupNo;
		private int _sequenceNo;
		private int _sequenceInterval;
		/// <summary>
		/// Both lists stay null unless the full constructor supplies them. They are stored by
		/// reference, so subscribers see and can change the caller's list objects.
		/// </summary>
		private List<PosInfo> _posInfo = null;
		private List<AlarmFrameInfo> _alarmFrame = null;

		private int _judgeScreenType;	//複数画面表示かどうか(0=単一、1=複数)

		/// <summary>
		/// No constructor takes this model; it is only filled through AlmCtlDataModel after
		/// creation.
		/// </summary>
		private AlarmControlDataModel _almCtlDataModel;

		/// <summary>
		/// GET系CGIの要求を受けた時刻
		/// </summary>
		private DateTime _playDate;

		public HttpCommandEventArgs()
		{
		}
		public HttpCommandEventArgs(
			HttpCgiType httpCgiType,
			HttpCommandType httpCommandType,
			List<PosInfo> posInfo,
			List<AlarmFrameInfo> alarmFrame,
			int screenCount,
			int groupNo,
			int sequenceNo,
			int sequenceInterval,
			int judgeScreenType,
			DateTime playDate)
		{
			_httpCgiType = httpCgiType;
			_httpCommandType = httpCommandType;
			_posInfo = posInfo;
			_screenCount = screenCount;
			_groupNo = groupNo;
			_sequenceNo = sequenceNo;
			_sequenceInterval = sequenceInterval;
			_alarmFrame = alarmFrame;
			_judgeScreenType = judgeScreenType;
			_playDate = playDate;
		}
		/// <summary>
		/// Same as the full constructor but stamps the current local time as the play date.
		/// </summary>
		public HttpCommandEventArgs(
			HttpCgiType httpCgiType,
			HttpCommandType httpCommandType,
			List<PosInfo> posInfo,
			List<AlarmFrameInfo> alarmFrame,
			int screenCount,
			int groupNo,
			int sequenceNo,
			int sequenceInterval,
			int judgeScreenType)
			: 
			this(httpCgiType, httpCommandType, 
			posInfo, alarmFrame, screenCount, 
			groupNo, sequenceNo, sequenceInterval, judgeScreenType,
			DateTime.Now)
		{
		}

		public HttpCgiType CgiType
		{
			get
			{
				return _httpCgiType;
			}
		}

		/// <summary>
		/// Settable, unlike most properties here, so a handler can retag the command after the args
		/// are created.
		/// </summary>
		public HttpCommandType CommandType
		{
			get
			{
				return _httpCommandType;
			}
			set
			{
				_httpCommandType = value;
			}
		}

		/// <summary>
		/// Returns the stored list instance itself, or null when none was given.
		/// </summary>
		public List<PosInfo> PosInfo
		{
			get
			{
				return _posInfo;
			}
		}

		public int ScreenCount
		{
			get
			{
				return _screenCount;
			}
		}

		public int GroupNo
		{
			get
			{
				return _groupNo;
			}
		}
		public int SequenceNo
		{
			get
			{
				return _sequenceNo;
			}
		}
		public int SequenceInterval
		{
			get
			{
				return _sequenceInterval;
			}
		}
		public List<AlarmFrameInfo> AlarmFrame
		{
			get
			{
				return _alarmFrame;
			}
		}

		/// <summary>
		/// 複数画面表示かどうか(0=単一、1=複数)
		/// </summary>
		public int JudgeScreenType
		{
			get
			{
				return _judgeScreenType;
			}
		}

		public AlarmControlDataModel AlmCtlDataModel
		{
			get
			{
				return _almCtlDataModel;
			}
			set
			{
				_almCtlDataModel = value;
			}
		}
		public DateTime PlayDateTime
		{
			get
			{
				return _playDate;
			}
			set
			{
				_playDate = value;
			}
		}
	}
}
