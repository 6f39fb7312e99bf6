/*
 * Captures a still frame from a video ActiveX control hosted as an AxWebMedia, and pairs it with a
 * timestamp for printing. Each of the four IPrint methods logs its call and passes a capture kind
 * to GetImageCommon. GetImageCommon makes the matching control call and wraps the image in a
 * VideoImage. It then picks how ChangeAsDateTime turns the control's frame date string into an
 * AsDateTime. That choice depends on the control's status and, in playback, on the equipment's
 * DisplayImage value for the camera.
 */
using System;
using System.Drawing;
using AxWEBMEDIALib;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.FW.Equipments;

namespace Lorvolin.Bus.Asx.Logic.Equipments.briveBex
{
	/// <summary>
	/// Printコンポネントクラス
	/// </summary>
	public class PrintComponent : IPrint, ICommand
	{
		/// <summary>イメージ取得区分</summary>
		private enum GetImageType
		{
			/// <summary>Image取得</summary>
			Image,
			/// <summary>DecodeImage取得</summary>
			DecodeImage,
			/// <summary>FishEyeDecodeImage取得</summary>
			FishEyeDecodeImage,
			/// <summary>VisibilityEnhancementDecodeImage取得</summary>
			VisibilityEnhancementDecodeImage
		};

		/// <summary>装置情報</summary>
		private briveBexComponent _equipment;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public PrintComponent(IEquipment equipment)
		{
			// The cast throws InvalidCastException when the equipment is not a briveBexComponent,
			// so a wrong type fails at construction rather than on first capture.
			_equipment = (briveBexComponent)equipment;
		}

		#region IPrintメンバ

		/// <summary>
		/// GetImageDataメソッド
		/// </summary>
		/// <param name="activeX">ActiveX</param>
		/// <param name="playState">プレイ状態</param>
		/// <returns>画像情報</returns>
		public VideoImage GetImageData(IVideoActiveX activeX, int playState)
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "PrintComponent.GetImageData()");

			// Size 0 is passed because only the fish-eye capture reads the size argument.
			return GetImageCommon(activeX, GetImageType.Image, 0);
		}

		/// <summary>
		/// GetDecodeImageDataメソッド
		/// </summary>
		/// <param name="activeX">ActiveX</param>
		/// <param name="playState">プレイ状態</param>
		/// <returns>画像情報</returns>
		public VideoImage GetDecodeImageData(IVideoActiveX activeX, int playState)
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "PrintComponent.GetDecodeImageData()");

			return GetImageCommon(activeX, GetImageType.DecodeImage, 0);
		}

		/// <summary>
		/// GetFishEyeDecodeImageDataメソッド
		/// </summary>
		/// <param name="activeX">ActiveX</param>
		/// <param name="size">画像サイズ</param>
		/// <param name="playState">プレイ状態</param>
		/// <returns>画像情報</returns>
		public VideoImage GetFishEyeDecodeImageData(IVideoActiveX activeX, int size, int playState)
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "PrintComponent.GetFishEyeDecodeImageData()");

			// The single size value becomes both the width and the height of the fish-eye image.
			return GetImageCommon(activeX, GetImageType.FishEyeDecodeImage, size);
		}

		/// <summary>
		/// GetVisibilityEnhancementDecodeImageDataメソッド
		/// </summary>
		/// <param name="activeX">ActiveX</param>
		/// <param name="playState">プレイ状態</param>
		/// <returns>画像情報</returns>
		public VideoImage GetVisibilityEnhancementDecodeImageData(IVideoActiveX activeX, int playState)
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "CameraPrintComponent.GetVisibilityEnhancementDecodeImageData()");

			return GetImageCommon(activeX, GetImageType.VisibilityEnhancementDecodeImage, 0);
		}

		#endregion

		/// <summary>
		/// GetImageDataメソッド(ActiveXのメソッドをコール)
		/// </summary>
		/// <param name="activeX">ActiveX</param>
		/// <param name="type">イメージ取得区分</param>
		/// <param name="size">画像サイズ</param>
		/// <returns>画像情報</returns>
		private VideoImage GetImageCommon(IVideoActiveX activeX, GetImageType type, Int32 size)
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "PrintComponent.GetImageCommon()");

			if (activeX == null)
			{
				throw new ArgumentNullException("activeX");
			}

			// The host must be an AxWebMedia; any other control type makes this cast throw
			// InvalidCastException.
			AxWebMedia media = (AxWEBMEDIALib.AxWebMedia)activeX.AxHost;
			// These start empty and zero because the visibility-enhancement call takes them by
			// ref, so any value the control does not set stays at these defaults.
			string dateTimeString = string.Empty;
			int dateMode = 0;

			APLog.Print("briveBex", APLog.LogLevel.Middle, "PrintComponent.GetImageCommon() ActiveX GetImage Start");

			Image img = null;
			switch (type)
			{
				case GetImageType.Image:
					img = media.GetImageData(out dateTimeString, out dateMode);
					break;
				case GetImageType.DecodeImage:
					img = media.GetDecodeImageData(out dateTimeString, out dateMode);
					break;
				case GetImageType.FishEyeDecodeImage:
					// Passing size twice requests a square image, for example 480 gives 480 by
					// 480.
					img = media.GetFishEyeDecodeImageData(out dateTimeString, out dateMode, size, size);
					break;
				case GetImageType.VisibilityEnhancementDecodeImage:
					img = media.GetDecodeImageData2(ref dateTimeString, ref dateMode);
					break;
				// An unlisted capture kind leaves img null, so the method returns null below.
				default:
					img = null;
					break;
			}

			APLog.Print("briveBex", APLog.LogLevel.Middle, "PrintComponent.GetImageCommon ActiveX GetImage End");

			// A null image from the control yields null instead of a VideoImage, so callers must
			// check before printing.
			if (img == null)
			{
				return null;
			}

			VideoImage videoImage = new VideoImage();
			videoImage.Image = img;

			// The frame's time zone is read after the capture and is used only by the conversions
			// below.
			int timeZone = media.FrameTimeZone;

			// A status other than Playback, Live or Pause leaves PrintDateTime at whatever
			// VideoImage sets by default.
			switch (activeX.Status)
			{
				case VideoActiveXStatus.Playback:
					// DisplayImage is indexed by the camera id. Any value other than 1 converts
					// with zone 0, and uses the current time when the control returned no date
					// string.
					if (_equipment.DisplayImage[activeX.CameraId] == 1 /* return Local Time */)
					{
						// ChangeAsDateTime returns null for an empty date string, so PrintDateTime
						// can be null on this branch.
						videoImage.PrintDateTime = ChangeAsDateTime(timeZone, dateTimeString, dateMode);
					}
					else
					{
						if (!string.IsNullOrEmpty(dateTimeString))
						{
							videoImage.PrintDateTime = ChangeAsDateTime(0, dateTimeString, dateMode);
						}
						else
						{
							videoImage.PrintDateTime = AsDateTime.FromNow();
						}
					}
					break;
				case VideoActiveXStatus.Live:
				case VideoActiveXStatus.Pause:
					// Live and paused frames always use the frame's time zone, and they also get a
					// null time when the date string is empty.
					videoImage.PrintDateTime = ChangeAsDateTime(timeZone, dateTimeString, dateMode);
					break;
			}

			return videoImage;
		}

		/// <summary>
		/// タイムゾーン付フレーム日時をAsDateTimeで取得する
		/// </summary>
		/// <param name="timeZone">タイムゾーン</param>
		/// <param name="frameDate">フレーム日時</param>
		/// <param name="timeMode">タイムモード</param>
		/// <returns>AsDateTime</returns>
		private static AsDateTime ChangeAsDateTime(int timeZone, string frameDate, int timeMode)
		{
			APLog.Print("briveBex", APLog.LogLevel.Middle, "PrintComponent.ChangeAsDateTime()");

			// This stays null when frameDate is null or empty, and callers store that null
			// directly as PrintDateTime.
			AsDateTime dateTime = null;

			if (!string.IsNullOrEmpty(frameDate))
			{
				DateTime myDateTime = AsDateTime.GetDateTimeFromString(frameDate, true);

				bool addHour = false;
				// Time mode 1 moves the parsed time forward one hour and tells FromLocalTime so
				// through addHour. For example, a parsed 10:00 becomes 11:00.
				if (timeMode == 1)
				{
					addHour = true;
					myDateTime = myDateTime.AddHours(1);
				}

				dateTime = AsDateTime.FromLocalTime(myDateTime, timeZone, addHour);
			}

			return dateTime;
		}
	}
}
