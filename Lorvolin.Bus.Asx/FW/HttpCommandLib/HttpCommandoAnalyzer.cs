/*
 * Reads an HTTP request's query into a command type, numeric settings and position and frame
 * lists, and sets StatusCode to OK only when every parameter parses. Unlike the text-message
 * parser, an absent or empty number becomes 0 and an empty list item is an error.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Lorvolin.Bus.Asx.FW.HttpCommandLib
{
	/// <summary>
	/// 外部制御（HTTP）要求の解析
	/// 要求の書式はクエリ: command=コマンド名(HttpCommandType), group, sequence, interval, screen, judge,
	/// pos=位置:カメラ番号 (複数可、カンマ区切り), frame=位置:色:効果(0/1) (複数可、カンマ区切り)
	/// </summary>
	public class HttpCommandoAnalyzer
	{
		public HttpStatusCode StatusCode { get; private set; }
		public HttpCgiType CgiType { get; private set; }
		public HttpCommandType CommandoTyep { get; private set; }
		public List<PosInfo> PosInfos { get; private set; }
		public List<AlarmFrameInfo> AlarmFrameInfos { get; private set; }
		public int ScreenCount { get; private set; }
		public int GroupNo { get; private set; }
		public int SequenceNo { get; private set; }
		public int Interval { get; private set; }
		public int JudgeScreenType { get; private set; }

		/// <summary>
		/// コンストラクタ：要求を解析する。解析できない要求は BadRequest
		/// </summary>
		public HttpCommandoAnalyzer(HttpListenerRequest request)
		{
			PosInfos = new List<PosInfo>();
			AlarmFrameInfos = new List<AlarmFrameInfo>();
			// Preset to BadRequest so that both the early return and every caught failure leave
			// it; only reaching the end sets OK.
			StatusCode = HttpStatusCode.BadRequest;
			try
			{
				// A missing key reads as null, and a repeated key reads as its values joined by
				// commas, so "pos=1:2&pos=3:4" becomes "1:2,3:4" while a repeated group fails to
				// parse.
				var query = request.QueryString;
				HttpCommandType command;
				// A missing command is null, for which TryParse returns false.
				if (!Enum.TryParse(query["command"], out command) || command == HttpCommandType.None)
				{
					return;
				}
				// CgiType is set only once the command is recognised and stays None otherwise.
				CgiType = HttpCgiType.EXTERNAL;
				CommandoTyep = command;
				GroupNo = ReadNumber(query["group"]);
				SequenceNo = ReadNumber(query["sequence"]);
				Interval = ReadNumber(query["interval"]);
				ScreenCount = ReadNumber(query["screen"]);
				JudgeScreenType = ReadNumber(query["judge"]);
				foreach (string[] item in ReadItems(query["pos"], 2))
				{
					PosInfos.Add(new PosInfo(int.Parse(item[0]), int.Parse(item[1])));
				}
				foreach (string[] item in ReadItems(query["frame"], 3))
				{
					AlarmFrameInfos.Add(new AlarmFrameInfo(int.Parse(item[0]), UInt32.Parse(item[1]), item[2] == "1"));
				}
				StatusCode = HttpStatusCode.OK;
			}
			catch (FormatException)
			{
				StatusCode = HttpStatusCode.BadRequest;
			}
			catch (OverflowException)
			{
				StatusCode = HttpStatusCode.BadRequest;
			}
		}

		private static int ReadNumber(string value)
		{
			// null or "" gives 0, while "abc" throws FormatException and ends as BadRequest.
			return String.IsNullOrEmpty(value) ? 0 : int.Parse(value);
		}

		private static IEnumerable<string[]> ReadItems(string value, int count)
		{
			if (String.IsNullOrEmpty(value))
			{
				yield break;
			}
			// Empty entries are not removed, so a trailing comma in "1:2," yields an empty item
			// with one part and throws FormatException.
			foreach (string item in value.Split(','))
			{
				string[] parts = item.Split(':');
				if (parts.Length != count)
				{
					throw new FormatException(item);
				}
				yield return parts;
			}
		}
	}
}
