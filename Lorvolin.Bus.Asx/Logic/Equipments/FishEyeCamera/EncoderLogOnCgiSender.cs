/*
 * Logs on to a fisheye camera's encoder through one CGI request and turns the reply into a
 * LogOnInfo whose Result tells the caller whether the session can be used. SendCgi chooses a CGI
 * name and a codec argument from the image format and stream type. It sends them through CgiSender
 * over an HttpConnection built from the caller's network and credential settings. For JPEG it
 * replaces the reply's resolution with one derived by ChangeJpegResolution, which reads resolution
 * names from ConstantManager, converts them with ChangeJpegResolutionXML and narrows them with
 * CheckJpegResolutionRange against the model's capability list. The capture mode and the
 * four-stream setting can then downgrade an Ok result to an error, and a WebException becomes a
 * certificate, refused or timeout result instead of an exception.
 */
using System;
using System.Net;
using System.Security;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.CgiLib;
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.Logic.Equipments.Common;
using Lorvolin.Bus.Asx.Logic.Equipments.MegapixEncoder;
using Lorvolin.Bus.Asx.EquipmentControlAgent.Base;
using static Lorvolin.Bus.Asx.FW.CgiLib.HttpConnection;

namespace Lorvolin.Bus.Asx.Logic.Equipments.FishEyeCamera {
  /// <summary>
  /// エンコーダカメラLogOn clsclassu
  /// </summary>
  public class EncoderLogOnCgiSender {
    /// <summary>
    /// Codec tokens sent as the first CGI argument, followed by the channel parameter when there is
    /// one. SendCgi uses the JPEG token for image format 1 and picks a numbered H.264 or H.265
    /// token from streamType: 0 or 2 gives the _1 token, 3 gives _2, 4 gives _3 and 5 gives _4.
    /// </summary>
    private const string       VCODEC_MPEG4_1        = "mpeg-4";
    private const string       VCODEC_MPEG4_2        = "mpeg-4_2";
    /// <summary>
    /// The first H.264 token has no numeric suffix ("h264") while the later ones carry _2 to _4;
    /// the H.265 tokens follow the same pattern.
    /// </summary>
    private const string       VCODEC_H264_1         = "h264";
    private const string       VCODEC_H264_2         = "h264_2";
    private const string       VCODEC_H265_1         = "h265";
    private const string       VCODEC_H265_2         = "h265_2";
    private const string       VCODEC_H264_3         = "h264_3";
    private const string       VCODEC_H264_4         = "h264_4";
    private const string       VCODEC_H265_3         = "h265_3";
    private const string       VCODEC_H265_4         = "h265_4";
    private const string       VCODEC_JPEG           = "jpeg";
    private const string       VCODEC_MPEG4          = "mpeg-4";
    /// <summary>
    /// CGI name for the JPEG log-on path (image format 1). CheckRetry may append the retry suffix
    /// before the name is passed to CgiSender.CallCgi.
    /// </summary>
    private const string       CGI_NAME_MPEG_OR_JPEG = "FishEyeCameraMpegJpeg_Getuid_Cgi";
    /// <summary>
    /// CGI name shared by the H.264 (format 3) and H.265 (format 5) paths; only the codec token in
    /// the argument list tells the two apart.
    /// </summary>
    private const string       CGI_NAME_MPEG_OR_H264 = "FishEyeCameraMpegH264_Getuid_Cgi";
    /// <summary>
    /// Suffix appended by CheckRetry when the caller is in the DuringRetry state, so a retried
    /// log-on calls a different CGI name from the first attempt, for example
    /// FishEyeCameraMpegJpeg_Getuid_Cgi_Retry.
    /// </summary>
    private const string       RETRY_CGI_NAME        = "_Retry";

    /// <summary>
    /// Retry区分
    /// </summary>
    public enum RetryState
    {
        /// <summary>Retry区分中</summary>
        DuringRetry,
        /// <summary>Retry区分未</summary>
        NotRetry
    }

    /// <summary>
    /// Lock object that guards creation of the shared instance in Instance. It is static, so every
    /// caller takes the same monitor.
    /// </summary>
    private static object _syncRoot = new object();

    /// <summary>
    /// Lazily created shared instance. It stays null until Instance is first read, and nothing in
    /// this class resets it afterward.
    /// </summary>
    private static EncoderLogOnCgiSender    _encoderLogOnCgiSender = null;

    /// <summary>
    /// singleton 
    /// </summary>
    public static EncoderLogOnCgiSender Instance {
      // Uses double-checked locking. The unlocked null test lets every call after the first skip
      // the lock, and the second test inside the lock stops two threads that both saw null from
      // each building an instance.
      get {
        if (null == _encoderLogOnCgiSender) {
          lock( _syncRoot ) {
            if (null == _encoderLogOnCgiSender) {
              // Runs at most once per process, and only under the lock. The class declares no
              // instance fields, so construction does no work beyond allocation.
              _encoderLogOnCgiSender = new EncoderLogOnCgiSender();
            }
          }
        }
        // Returns the same object to every caller once it exists. SendCgi works only on locals and
        // parameters, so concurrent calls share no mutable state through this instance.
        return _encoderLogOnCgiSender;
      }
    }

    /// <summary>
    /// CGI送信
    /// </summary>
    /// <param name="retry">Retry区分</param>
    /// <param name="hostName">ホスト名</param>
    /// <param name="httpPort">httpポート番号</param>
    /// <param name="userName">ユーザー名</param>
    /// <param name="password">パスワード</param>
    /// <param name="cameraImageFormat">実機取得:JPEG制限機種:フォーマット</param>
    /// <param name="cameraResolution">実機取得:JPEG制限機種:解像度</param>
    /// <param name="streamType">ストリームタイプ</param>
    /// <param name="encoderChannel">エンコーダチャンネル</param>
    /// <param name="proxyName">プロキシ名</param>
    /// <param name="proxyPort">プロキシポート番号</param>
    /// <param name="proxySetting">プロキシ設定</param>
    /// <param name="fourStreamMode">4STREAMモード</param>
    /// <param name="screenNumber">分割数</param>
    /// <param name="dispCatalogName">dispCatalogName</param>
    /// <param name="version">version</param>
    /// <param name="layoutType">レイアウトタイプ</param>
    /// <param name="aspectTYpe">検出比率タイプ</param>
    /// <param name="ssl">ssl</param>
    /// <param name="authentication">authentication</param>
    /// <returns>カメラからの応答値</returns>
    public LogOnInfo SendCgi( RetryState retry, string hostName, int httpPort, string userName, SecureString password, int cameraImageFormat, ResolutionType cameraResolution, int streamType, int encoderChannel, string proxyName, int proxyPort, bool proxySetting, int fourStreamMode, int screenNumber, string dispCatalogName, string version, AreaLayoutType layoutType, AreaQuoridorType aspectTYpe, bool ssl, AuthenticationType authentication ) {
      // Sends one log-on CGI to the camera and returns the parsed reply, whose Result may be
      // rewritten here. Network errors arrive as WebException and are folded into Result. An
      // ArgumentException from a bad format, stream type, screen count or resolution name is not
      // caught and reaches the caller. The entry is logged before any work, so a call that throws
      // still leaves a trace.
      APLog.Print( "FishEyeCamera", APLog.LogLevel.INFORMATION, "EncoderLogOnCgiSender.SendCgi()" );
      // Starts with a fresh LogOnInfo so that the catch block has an object to set Result on if
      // HttpConnection or CallCgi throws a WebException. On success it is replaced by the object
      // CallCgi returns.
      LogOnInfo returnCode = new LogOnInfo();
      // Set by CheckRetry inside each branch and used only as the name passed to CallCgi.
      string cgiName = string.Empty;
      // Extra query text appended to the codec token. It stays empty unless four-stream mode is
      // requested.
      string param = "";

      // Only the value 1 adds a channel; 0, 2, negative numbers and every other value send the
      // codec token alone. The four-stream check after the switch also treats only 1 as
      // four-stream mode.
      if( fourStreamMode == 1 ) {
        // Example: encoderChannel 2 makes param "&ch=2". The JPEG path then sends "jpeg&ch=2" as
        // its first argument, and H.264 stream type 3 sends "h264_2&ch=2". A negative channel is
        // passed through as text, for example "&ch=-1".
        param += "&ch=" + encoderChannel.ToString();
      }

      // Only WebException is handled. Every ArgumentException thrown inside, and any other
      // exception type, leaves SendCgi unchanged.
      try {
        // Builds the connection from the caller's host, port, proxy, credential, SSL and
        // authentication settings. It is created inside the try, so any WebException thrown while
        // creating it goes through the same catch as a failed request.
        HttpConnection httpconn = new HttpConnection(hostName, httpPort, proxyName, proxyPort, proxySetting, userName, password, ssl, authentication, false );
        // Only image formats 1, 3 and 5 are handled; the case comments mark them as JPEG, H.264
        // and H.265.
        switch (cameraImageFormat) {
          case 1: //JPEG
            // The JPEG path uses its own CGI name; CheckRetry adds the retry suffix only when
            // retry is DuringRetry.
            cgiName = CheckRetry(CGI_NAME_MPEG_OR_JPEG, retry);
            // Every call in this method passes two arguments: the codec token with any channel
            // parameter, and CgiSender.GetRandomValue. The reply is cast to LogOnInfo, so a reply
            // of any other type throws InvalidCastException, which is not caught here.
            returnCode = (LogOnInfo)CgiSender.Instance.CallCgi( httpconn, cgiName, new String[] { VCODEC_JPEG + param, CgiSender.GetRandomValue } );

            // Resolution checks run only on a successful reply. A failed log-on keeps the
            // Resolution and Result that CallCgi produced.
            if (LogOnResult.Ok == returnCode.Result)
            {
                // Overwrites the reply's resolution with a value derived from the caller's
                // configured camera resolution, screen count, layout and aspect, using the capture
                // mode the camera reported. The mode checks below compare this derived value.
                returnCode.Resolution = this.ChangeJpegResolution(cameraResolution, screenNumber, returnCode.ImageCaptureMode, dispCatalogName, version, layoutType, aspectTYpe);

                // Each reported capture mode has its own set of resolutions that turn the log-on
                // into ResolutionError. Modes not named in this chain, such as Mode5 and Mode12_5,
                // leave an Ok result untouched whatever resolution was derived.
                if (returnCode.ImageCaptureMode == ImageCapture.Mode9)
                {
                    // Mode9 rejects only _2816; every other derived value passes.
                    if (returnCode.Resolution == (int)JpegResolutionType._2816)
                    {
                        returnCode.Result = LogOnResult.ResolutionError;
                    }
                }
                else if (returnCode.ImageCaptureMode == ImageCapture.Mode8)
                {
                    // Mode8 rejects _2992, WQHD and _2592. Example: a derived WQHD under Mode8
                    // sets ResolutionError, while FHD passes.
                    if (returnCode.Resolution == (int)JpegResolutionType._2992
                        || returnCode.Resolution == (int)JpegResolutionType.WQHD
                        || returnCode.Resolution == (int)JpegResolutionType._2592)
                    {
                        returnCode.Result = LogOnResult.ResolutionError;
                    }
                }
                else if (returnCode.ImageCaptureMode == ImageCapture.Mode4)
                {
                    // Mode4 rejects the same three values as Mode8 plus _2816.
                    if (returnCode.Resolution == (int)JpegResolutionType._2992
                        || returnCode.Resolution == (int)JpegResolutionType._2816
                        || returnCode.Resolution == (int)JpegResolutionType.WQHD
                        || returnCode.Resolution == (int)JpegResolutionType._2592)
                    {
                        returnCode.Result = LogOnResult.ResolutionError;
                    }
                }
                else if (returnCode.ImageCaptureMode == ImageCapture.Mode3)
                {
                    // Mode3 is the only allow-list: any derived value other than QXGA or QVGA is
                    // an error. CheckJpegResolutionRange falls back to VGA when nothing matches,
                    // so a JPEG_UXGA derivation under Mode3 that finds no capability match ends as
                    // ResolutionError.
                    if (returnCode.Resolution != (int)JpegResolutionType.QXGA
                        && returnCode.Resolution != (int)JpegResolutionType.QVGA)
                    {
                        returnCode.Result = LogOnResult.ResolutionError;
                    }
                }
                else if (returnCode.ImageCaptureMode == ImageCapture.Mode2)
                {
                    // Mode2 rejects QXGA and SXVGA as well as _2992, _2816, WQHD and _2592.
                    if (returnCode.Resolution == (int)JpegResolutionType.QXGA
                        || returnCode.Resolution == (int)JpegResolutionType.SXVGA
                        || returnCode.Resolution == (int)JpegResolutionType._2992
                        || returnCode.Resolution == (int)JpegResolutionType._2816
                        || returnCode.Resolution == (int)JpegResolutionType.WQHD
                        || returnCode.Resolution == (int)JpegResolutionType._2592)
                    {
                        returnCode.Result = LogOnResult.ResolutionError;
                    }
                }
                else if (returnCode.ImageCaptureMode == ImageCapture.Mode13)
                {
                    // Mode13 rejects FHD, _2992, _2816, WQHD and _2592. Unlike Mode2 it lets QXGA
                    // and SXVGA through.
                    if (returnCode.Resolution == (int)JpegResolutionType.FHD
                        || returnCode.Resolution == (int)JpegResolutionType._2992
                        || returnCode.Resolution == (int)JpegResolutionType._2816
                        || returnCode.Resolution == (int)JpegResolutionType.WQHD
                        || returnCode.Resolution == (int)JpegResolutionType._2592)
                    {
                        returnCode.Result = LogOnResult.ResolutionError;
                    }
                }
            }
            // A JPEG result, ResolutionError included, goes on to the four-stream check. That
            // check runs only on Ok, so a ResolutionError is never replaced by
            // FourStreamModeError.
            break;

          case 3: //H.264
            // streamType selects which numbered H.264 token is requested. Values 0 and 2 share the
            // first token, and 1 is not accepted.
            switch (streamType)
            {
              case 0:
              case 2:
                // The H.264 and H.265 stream types all use the same CGI name, with the retry
                // suffix applied as for JPEG.
                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                returnCode = (LogOnInfo)CgiSender.Instance.CallCgi(httpconn, cgiName, new String[] { VCODEC_H264_1 + param, CgiSender.GetRandomValue });
                break;

              case 3:
                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                // Stream type 3 requests the second H.264 token, h264_2.
                returnCode = (LogOnInfo)CgiSender.Instance.CallCgi(httpconn, cgiName, new String[] { VCODEC_H264_2 + param, CgiSender.GetRandomValue });
                break;

              case 4:
                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                // Stream type 4 requests h264_3.
                returnCode = (LogOnInfo)CgiSender.Instance.CallCgi(httpconn, cgiName, new String[] { VCODEC_H264_3 + param, CgiSender.GetRandomValue });
                break;

              case 5:
                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                // Stream type 5 requests h264_4, the last accepted H.264 stream type.
                returnCode = (LogOnInfo)CgiSender.Instance.CallCgi(httpconn, cgiName, new String[] { VCODEC_H264_4 + param, CgiSender.GetRandomValue });
                break;

              default: //ここには来ないはず
                // Any other streamType, including 1 and negative values, throws ArgumentException
                // before CallCgi is called. It is not a WebException, so it leaves SendCgi.
                throw new ArgumentException("streamType");
            }
            break;

          case 5: //H.265
            // Uses the same stream-type table as H.264, with the tokens h265, h265_2, h265_3 and
            // h265_4.
            switch (streamType)
            {
              case 0:
              case 2:
                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                returnCode = (LogOnInfo)CgiSender.Instance.CallCgi(httpconn, cgiName, new String[] { VCODEC_H265_1 + param, CgiSender.GetRandomValue });
                break;

              case 3:
                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                returnCode = (LogOnInfo)CgiSender.Instance.CallCgi(httpconn, cgiName, new String[] { VCODEC_H265_2 + param, CgiSender.GetRandomValue });
                break;

              case 4:
                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                returnCode = (LogOnInfo)CgiSender.Instance.CallCgi(httpconn, cgiName, new String[] { VCODEC_H265_3 + param, CgiSender.GetRandomValue });
                break;

              case 5:
                cgiName = CheckRetry(CGI_NAME_MPEG_OR_H264, retry);
                returnCode = (LogOnInfo)CgiSender.Instance.CallCgi(httpconn, cgiName, new String[] { VCODEC_H265_4 + param, CgiSender.GetRandomValue });
                break;

              default: //ここには来ないはず
                // As on the H.264 path, an unlisted streamType throws before any request is sent.
                throw new ArgumentException("streamType");
            }
            break;

          default: //ここには来ないはず
            // An image format other than 1, 3 or 5 throws before any CGI is called and is not
            // handled by the WebException catch. Format 2 and format 4 are rejected here.
            throw new ArgumentException("cameraImageFormat");
        }

        //4STREAM判定
        if (LogOnResult.Ok == returnCode.Result) {
          // FourStream and FourStream16_9 both count as a four-stream reply; every other
          // FishEyeImageMode counts as not four-stream.
          if (FishEyeImageModeType.FourStream == returnCode.FishEyeImageMode || FishEyeImageModeType.FourStream16_9 == returnCode.FishEyeImageMode) {
            // The reply and the request must agree: a four-stream reply is accepted only when
            // fourStreamMode is 1. Example: fourStreamMode 0 with a FourStream16_9 reply gives
            // FourStreamModeError.
            if (fourStreamMode != 1) {
              // レスポンスが4STREAMのとき4STREAM対応以外はエラー扱いする
              returnCode.Result = LogOnResult.FourStreamModeError;
            }
          }
          else {
            // The reverse case: asking for four-stream mode (value 1) and receiving any other
            // image mode is also FourStreamModeError. An Ok result survives only when request and
            // reply agree.
            if (fourStreamMode == 1) {
              // レスポンスが4STREAM以外のとき4STREAM対応の時はエラー扱いする
              returnCode.Result = LogOnResult.FourStreamModeError;
            }
          }
        }
      }
      catch( WebException ex ) {
        // Logs the exception message before mapping it, because after this point only the Result
        // code reaches the caller.
        APLog.Print( "FishEyeCamera", APLog.LogLevel.INFORMATION, "EncoderLogOnCgiSender.SendCgi() ★WebException ex=" + ex.Message );
        //Webイベントで証明書関係以外のエラーが発生した場合Timeoutエラーにする
        if (ex?.Data.Contains("errcode") == true)
        {
          // The errcode entry is unboxed directly to int, so it must hold a boxed int; any other
          // type throws InvalidCastException inside the catch block, and nothing here handles it.
          // Codes 1, 2, 4 and 16 map to CertificateErr, CertificateErrExpiredDate,
          // CertificateErrNameMismatch and HttpsConnectionRefused.
          var errCode = (int)ex?.Data["errcode"];
          //証明書エラーの場合
          if (errCode == 1)
          {
            returnCode.Result = LogOnResult.CertificateErr;
          }
          //有効期限エラーの場合
          else if (errCode == 2)
          {
            returnCode.Result = LogOnResult.CertificateErrExpiredDate;
          }
          else if (errCode == 4)
          {
            // Code 4 is the name-mismatch certificate result.
            returnCode.Result = LogOnResult.CertificateErrNameMismatch;
          }
          // HTTPS接続拒否の場合
          else if (errCode == 16)
          {
            // Code 16 is compared for equality only, so a value such as 17 does not match here and
            // falls through to Timeout.
            returnCode.Result = LogOnResult.HttpsConnectionRefused;
          }
          else
          {
            // Any errcode outside 1, 2, 4 and 16, for example 3 or 8, is reported as Timeout, the
            // same as a WebException with no errcode entry.
            returnCode.Result = LogOnResult.Timeout;
          }
        }
        else
        {
          // A WebException whose Data has no errcode key becomes Timeout.
          returnCode.Result = LogOnResult.Timeout;
        }
      }

      // Returns the reply from CallCgi with its Result possibly rewritten. When CallCgi throws, it
      // instead returns the fresh LogOnInfo created at the start, with only Result set by the
      // handler.
      return returnCode;
    }

    /// <summary>
    /// Returns the CGI name unchanged for NotRetry and with _Retry appended for DuringRetry.
    /// Example: FishEyeCameraMpegH264_Getuid_Cgi becomes FishEyeCameraMpegH264_Getuid_Cgi_Retry.
    /// The caller's string is not changed, because += on a string builds a new one.
    /// </summary>
    private string CheckRetry(string cgiName, RetryState retry)
    {
      string name = cgiName;

      // Equals on the enum compares values, so this is the same as retry ==
      // RetryState.DuringRetry. NotRetry, and any value outside the declared members, gets no
      // suffix.
      if (retry.Equals(RetryState.DuringRetry)) {
        name += RETRY_CGI_NAME;
      }

      return name;
    }

    /// <summary>
    /// JPEG解像度変換処理
    /// </summary>
    /// <param name="cameraResolution">カメラの解像度</param>
    /// <param name="screenNumber">分割数</param>
    /// <param name="imageCaptureMode">imageCaptureMode</param>
    /// <param name="dispCatalogName">dispCatalogName</param>
    /// <param name="version">version</param>
    /// <param name="layoutType">レイアウトタイプ</param>
    /// <param name="aspectType">検出比率タイプ</param>
    /// <returns>JPEG解像度</returns>
    private int ChangeJpegResolution( ResolutionType cameraResolution, int screenNumber, ImageCapture imageCaptureMode, string dispCatalogName, string version, AreaLayoutType layoutType, AreaQuoridorType aspectType) {
      // Derives the JPEG resolution to report for this log-on. Only cameraResolution JPEG_UXGA
      // uses the capture mode, screen count, layout and aspect: for the seven modes with key
      // groups it reads a name from ConstantManager, converts it and keeps it only if the model
      // supports it, otherwise VGA. Every other cameraResolution maps directly to a fixed
      // JpegResolutionType, and an unlisted one gives VGA.
      int jpegResolution;

      // Every lookup below runs on each call, even though at most one value is used. Each key
      // group feeds exactly one capture-mode branch: 1.3M feeds Mode13, 3M feeds Mode3, 4M feeds
      // Mode4, 8M feeds Mode8, 9M feeds Mode9, 5M feeds Mode5 and 12_5M feeds Mode12_5.
      string _1_3Ms1 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_1");
      string _1_3Ms2 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_2");
      // Variable numbers do not match key suffixes. _1_3Ms3_lr reads key _4 and serves screen
      // count 4, and _1_3Ms4s reads _5s for count 5. The key suffix, not the variable name, equals
      // the screen count, so follow the key when tracing a value.
      string _1_3Ms3_lr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_4");
      // Screen count 5 has an s key and an l key, chosen only by layout.
      string _1_3Ms4s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_5s");
      string _1_3Ms4l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_5l");
      string _1_3Ms5s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_6s");
      string _1_3Ms5l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_6l");
      // The key without a letter (_6) serves screen count 6 in a Standard or Double layout when
      // the aspect is not _3_2. The s key serves the _3_2 aspect, and l serves the other layouts.
      string _1_3Ms5_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_6");
      // Counts 9, 12, 16, 25, 36, 49 and 64 each have a single key, with no layout or aspect
      // variant.
      string _1_3Ms6 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_9");
      string _1_3Ms7 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_12");
      string _1_3Ms8 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_16");
      string _1_3Ms9 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_25");
      string _1_3Ms10 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_36");
      string _1_3Ms11 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_49");
      string _1_3Ms12 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_64");
      // Screen count 3 has three variants. s serves Standard or Double layouts, v serves other
      // layouts with aspect _2_3, and l serves other layouts with any other aspect.
      string _1_3Ms3s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_3s");
      string _1_3Ms3l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_3l");
      string _1_3Ms3v = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_3v");
      // Screen count 7 uses the same three-way split as count 3, through keys _7s, _7l and _7v.
      string _1_3Ms4s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_7s");
      string _1_3Ms4l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_7l");
      string _1_3Ms4v_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_7v");
      // Screen counts 10 and 13 split only on layout: s for Standard or Double, l otherwise.
      string _1_3Ms5s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_10s");
      string _1_3Ms5l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_10l");
      string _1_3Ms6s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_13s");
      string _1_3Ms6l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_1.3M_13l");
      // The 3M group feeds the Mode3 branch with the same suffix scheme as the 1.3M group.
      string _3Ms1 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_1");
      string _3Ms2 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_2");
      string _3Ms3_lr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_4");
      string _3Ms4s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_5s");
      string _3Ms4l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_5l");
      string _3Ms5s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_6s");
      string _3Ms5l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_6l");
      string _3Ms5_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_6");
      string _3Ms6 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_9");
      string _3Ms7 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_12");
      string _3Ms8 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_16");
      string _3Ms9 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_25");
      string _3Ms10 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_36");
      string _3Ms11 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_49");
      string _3Ms12 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_64");
      string _3Ms3s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_3s");
      string _3Ms3l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_3l");
      string _3Ms3v = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_3v");
      string _3Ms4s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_7s");
      string _3Ms4l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_7l");
      string _3Ms4v_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_7v");
      string _3Ms5s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_10s");
      string _3Ms5l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_10l");
      string _3Ms6s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_13s");
      string _3Ms6l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_3M_13l");
      // The 4M group feeds the Mode4 branch.
      string _4Ms1 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_1");
      string _4Ms2 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_2");
      string _4Ms3_lr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_4");
      string _4Ms4s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_5s");
      string _4Ms4l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_5l");
      string _4Ms5s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_6s");
      string _4Ms5l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_6l");
      string _4Ms5_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_6");
      string _4Ms6 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_9");
      string _4Ms7 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_12");
      string _4Ms8 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_16");
      string _4Ms9 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_25");
      string _4Ms10 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_36");
      string _4Ms11 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_49");
      string _4Ms12 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_64");
      string _4Ms3s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_3s");
      string _4Ms3l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_3l");
      string _4Ms3v = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_3v");
      string _4Ms4s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_7s");
      string _4Ms4l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_7l");
      string _4Ms4v_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_7v");
      string _4Ms5s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_10s");
      string _4Ms5l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_10l");
      string _4Ms6s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_13s");
      string _4Ms6l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_4M_13l");
      // The 8M group feeds the Mode8 branch.
      string _8Ms1 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_1");
      string _8Ms2 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_2");
      string _8Ms3_lr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_4");
      string _8Ms4s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_5s");
      string _8Ms4l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_5l");
      string _8Ms5s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_6s");
      string _8Ms5l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_6l");
      string _8Ms5_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_6");
      string _8Ms6 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_9");
      string _8Ms7 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_12");
      string _8Ms8 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_16");
      string _8Ms9 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_25");
      string _8Ms10 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_36");
      string _8Ms11 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_49");
      string _8Ms12 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_64");
      string _8Ms3s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_3s");
      string _8Ms3l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_3l");
      string _8Ms3v = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_3v");
      string _8Ms4s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_7s");
      string _8Ms4l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_7l");
      string _8Ms4v_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_7v");
      string _8Ms5s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_10s");
      string _8Ms5l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_10l");
      string _8Ms6s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_13s");
      string _8Ms6l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_8M_13l");
      // The 9M group feeds the Mode9 branch.
      string _9Ms1 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_1");
      string _9Ms2 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_2");
      string _9Ms3_lr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_4");
      string _9Ms4s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_5s");
      string _9Ms4l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_5l");
      string _9Ms5s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_6s");
      string _9Ms5l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_6l");
      string _9Ms5_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_6");
      string _9Ms6 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_9");
      string _9Ms7 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_12");
      string _9Ms8 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_16");
      string _9Ms9 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_25");
      string _9Ms10 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_36");
      string _9Ms11 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_49");
      string _9Ms12 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_64");
      string _9Ms3s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_3s");
      string _9Ms3l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_3l");
      string _9Ms3v = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_3v");
      string _9Ms4s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_7s");
      string _9Ms4l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_7l");
      string _9Ms4v_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_7v");
      string _9Ms5s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_10s");
      string _9Ms5l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_10l");
      string _9Ms6s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_13s");
      string _9Ms6l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_9M_13l");
      
      // The 5M group feeds the Mode5 branch.
      string _5Ms1 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_1");
      string _5Ms2 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_2");
      string _5Ms3_lr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_4");
      string _5Ms4s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_5s");
      string _5Ms4l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_5l");
      string _5Ms5s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_6s");
      string _5Ms5l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_6l");
      string _5Ms5_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_6");
      string _5Ms6 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_9");
      string _5Ms7 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_12");
      string _5Ms8 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_16");
      string _5Ms9 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_25");
      string _5Ms10 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_36");
      string _5Ms11 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_49");
      string _5Ms12 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_64");
      string _5Ms3s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_3s");
      string _5Ms3l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_3l");
      string _5Ms3v = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_3v");
      string _5Ms4s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_7s");
      string _5Ms4l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_7l");
      string _5Ms4v_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_7v");
      string _5Ms5s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_10s");
      string _5Ms5l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_10l");
      string _5Ms6s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_13s");
      string _5Ms6l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_5M_13l");

      // The 12_5M group feeds the Mode12_5 branch; its keys use an underscore in the prefix,
      // unlike the 1.3M keys, which use a dot.
      string _12_5Ms1 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_1");
      string _12_5Ms2 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_2");
      string _12_5Ms3_lr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_4");
      string _12_5Ms4s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_5s");
      string _12_5Ms4l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_5l");
      string _12_5Ms5s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_6s");
      string _12_5Ms5l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_6l");
      string _12_5Ms5_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_6");
      string _12_5Ms6 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_9");
      string _12_5Ms7 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_12");
      string _12_5Ms8 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_16");
      string _12_5Ms9 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_25");
      string _12_5Ms10 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_36");
      string _12_5Ms11 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_49");
      string _12_5Ms12 = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_64");
      string _12_5Ms3s = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_3s");
      string _12_5Ms3l = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_3l");
      string _12_5Ms3v = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_3v");
      string _12_5Ms4s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_7s");
      string _12_5Ms4l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_7l");
      string _12_5Ms4v_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_7v");
      string _12_5Ms5s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_10s");
      string _12_5Ms5l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_10l");
      string _12_5Ms6s_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_13s");
      string _12_5Ms6l_qr = ConstantManager.Instance.GetAsString("FISHEYE_JPEG_12_5M_13l");

      // Only JPEG_UXGA takes the per-mode lookup. The remaining cases translate cameraResolution
      // directly and skip CheckJpegResolutionRange, so their value is not compared against the
      // model's capability list.
      switch ( cameraResolution ) {
      case ResolutionType.JPEG_UXGA:
        // Under JPEG_UXGA the reported capture mode selects the key group. Mode3, Mode13, Mode4,
        // Mode8, Mode9, Mode5 and Mode12_5 share the same structure, and every other mode falls to
        // the fixed QVGA or VGA choice at the end.
        if (imageCaptureMode == ImageCapture.Mode3)
        {
            // Accepted screen counts are 1 to 7, 9, 10, 12, 13, 16, 25, 36, 49 and 64. Any other
            // count, including 0, 8 and 11, throws ArgumentException, which propagates out of
            // SendCgi.
            switch (screenNumber)
            {
                case 1:
                    // Example: Mode3 with one screen reads FISHEYE_JPEG_3M_1. If that value equals
                    // CameraModeName.QXGA, the branch yields QXGA before the range check.
                    jpegResolution = ChangeJpegResolutionXML(_3Ms1);
                    break;

                case 2:
                    jpegResolution = ChangeJpegResolutionXML(_3Ms2);
                    break;

                case 4:
                    // Screen count 4 has one key regardless of layout or aspect, even though the
                    // variable carries an _lr suffix.
                    jpegResolution = ChangeJpegResolutionXML(_3Ms3_lr);
                    break;

                case 5:
                    // Standard and Double layouts share the s key; every other AreaLayoutType uses
                    // l.
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_3Ms4s);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_3Ms4l);
                    }
                    break;

                case 6:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        // For count 6, aspect matters only in Standard or Double layouts: _3_2
                        // gives the s key, and any other aspect gives the unlettered _6 key.
                        if (aspectType == AreaQuoridorType._3_2)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_3Ms5s);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_3Ms5_qr);
                        }
                    }
                    else
                    {
                        // Layouts other than Standard and Double use the l key for count 6
                        // whatever the aspect.
                        jpegResolution = ChangeJpegResolutionXML(_3Ms5l);
                    }
                    break;

                // Counts 9 to 64 ignore layout and aspect.
                case 9:
                    jpegResolution = ChangeJpegResolutionXML(_3Ms6);
                    break;

                case 12:
                    jpegResolution = ChangeJpegResolutionXML(_3Ms7);
                    break;

                case 16:
                    jpegResolution = ChangeJpegResolutionXML(_3Ms8);
                    break;

                case 25:
                    jpegResolution = ChangeJpegResolutionXML(_3Ms9);
                    break;

                case 36:
                    jpegResolution = ChangeJpegResolutionXML(_3Ms10);
                    break;

                case 49:
                    jpegResolution = ChangeJpegResolutionXML(_3Ms11);
                    break;

                case 64:
                    jpegResolution = ChangeJpegResolutionXML(_3Ms12);
                    break;

                case 3:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_3Ms3s);
                    }
                    else
                    {
                        // The aspect test is the reverse of the count 6 case: only _2_3 selects
                        // the v key, and every other aspect, _3_2 included, uses l.
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_3Ms3l);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_3Ms3v);
                        }
                    }
                    break;

                case 7:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_3Ms4s_qr);
                    }
                    else
                    {
                        // Count 7 repeats the count 3 rule: outside Standard or Double layouts,
                        // _2_3 gives v and anything else gives l.
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_3Ms4l_qr);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_3Ms4v_qr);
                        }
                    }
                    break;

                case 10:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        // Count 10 has no aspect variant; only Standard or Double selects s.
                        jpegResolution = ChangeJpegResolutionXML(_3Ms5s_qr);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_3Ms5l_qr);
                    }
                    break;

                case 13:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        // Count 13 behaves like count 10.
                        jpegResolution = ChangeJpegResolutionXML(_3Ms6s_qr);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_3Ms6l_qr);
                    }
                    break;

                default:
                    // Throws before the range check; the text is passed as the exception message.
                    throw new ArgumentException("screenNumberError");
            }

            // Keeps the looked-up value only if the model named by dispCatalogName and version
            // lists a matching resolution; otherwise the result becomes VGA. Example: a looked-up
            // FHD on a model whose list has JPEG_FHD stays FHD, and on a model with no FHD entry
            // becomes VGA.
            jpegResolution = CheckJpegResolutionRange(jpegResolution, dispCatalogName, version);
        }
        else if (imageCaptureMode == ImageCapture.Mode13)
        {
            // Mode13 repeats the Mode3 structure with the 1.3M keys. SendCgi then rejects FHD,
            // _2992, _2816, WQHD and _2592 for Mode13, so a key naming one of those ends as
            // ResolutionError even when the model supports it.
            switch (screenNumber)
            {
                case 1:
                    jpegResolution = ChangeJpegResolutionXML(_1_3Ms1);
                    break;

                case 2:
                    jpegResolution = ChangeJpegResolutionXML(_1_3Ms2);
                    break;

                case 4:
                    jpegResolution = ChangeJpegResolutionXML(_1_3Ms3_lr);
                    break;

                case 5:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_1_3Ms4s);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_1_3Ms4l);
                    }
                    break;

                case 6:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        if (aspectType == AreaQuoridorType._3_2)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_1_3Ms5s);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_1_3Ms5_qr);
                        }
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_1_3Ms5l);
                    }
                    break;

                case 9:
                    jpegResolution = ChangeJpegResolutionXML(_1_3Ms6);
                    break;

                case 12:
                    jpegResolution = ChangeJpegResolutionXML(_1_3Ms7);
                    break;

                case 16:
                    jpegResolution = ChangeJpegResolutionXML(_1_3Ms8);
                    break;

                case 25:
                    jpegResolution = ChangeJpegResolutionXML(_1_3Ms9);
                    break;

                case 36:
                    jpegResolution = ChangeJpegResolutionXML(_1_3Ms10);
                    break;

                case 49:
                    jpegResolution = ChangeJpegResolutionXML(_1_3Ms11);
                    break;

                case 64:
                    jpegResolution = ChangeJpegResolutionXML(_1_3Ms12);
                    break;

                case 3:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_1_3Ms3s);
                    }
                    else
                    {
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_1_3Ms3l);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_1_3Ms3v);
                        }
                    }
                    break;

                case 7:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_1_3Ms4s_qr);
                    }
                    else
                    {
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_1_3Ms4l_qr);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_1_3Ms4v_qr);
                        }
                    }
                    break;

                case 10:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_1_3Ms5s_qr);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_1_3Ms5l_qr);
                    }
                    break;

                case 13:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_1_3Ms6s_qr);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_1_3Ms6l_qr);
                    }
                    break;

                default:
                    throw new ArgumentException("screenNumberError");
            }

            // Same range check as in the Mode3 branch; the fallback is VGA in every mode branch.
            jpegResolution = CheckJpegResolutionRange(jpegResolution, dispCatalogName, version);
        }
        else if (imageCaptureMode == ImageCapture.Mode4) {
          switch (screenNumber)
          {
            case 1:
              jpegResolution = ChangeJpegResolutionXML(_4Ms1);
              break;

            case 2:
              jpegResolution = ChangeJpegResolutionXML(_4Ms2);
              break;

            case 4:
              jpegResolution = ChangeJpegResolutionXML(_4Ms3_lr);
              break;

            case 5:
              if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                jpegResolution = ChangeJpegResolutionXML(_4Ms4s);
              }
              else {
                jpegResolution = ChangeJpegResolutionXML(_4Ms4l);
              }
              break;

            case 6:
              if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                if (aspectType == AreaQuoridorType._3_2) {
                    jpegResolution = ChangeJpegResolutionXML(_4Ms5s);
                }
                else {
                    jpegResolution = ChangeJpegResolutionXML(_4Ms5_qr);
                }
              }
              else {
                jpegResolution = ChangeJpegResolutionXML(_4Ms5l);
              }
              break;

            case 9:
              jpegResolution = ChangeJpegResolutionXML(_4Ms6);
              break;

            case 12:
              jpegResolution = ChangeJpegResolutionXML(_4Ms7);
              break;

            case 16:
              jpegResolution = ChangeJpegResolutionXML(_4Ms8);
              break;

            case 25:
              jpegResolution = ChangeJpegResolutionXML(_4Ms9);
              break;

            case 36:
              jpegResolution = ChangeJpegResolutionXML(_4Ms10);
              break;

            case 49:
              jpegResolution = ChangeJpegResolutionXML(_4Ms11);
              break;

            case 64:
              jpegResolution = ChangeJpegResolutionXML(_4Ms12);
              break;

            case 3:
              if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
              {
                  jpegResolution = ChangeJpegResolutionXML(_4Ms3s);
              }
              else
              {
                if (aspectType != AreaQuoridorType._2_3) {
                    jpegResolution = ChangeJpegResolutionXML(_4Ms3l);
                }
                else {
                    jpegResolution = ChangeJpegResolutionXML(_4Ms3v);
                }
              }
              break;

            case 7:
              if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
              {
                  jpegResolution = ChangeJpegResolutionXML(_4Ms4s_qr);
              }
              else {
                if (aspectType != AreaQuoridorType._2_3) {
                    jpegResolution = ChangeJpegResolutionXML(_4Ms4l_qr);
                }
                else {
                    jpegResolution = ChangeJpegResolutionXML(_4Ms4v_qr);
                }
              }
              break;

            case 10:
              if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                jpegResolution = ChangeJpegResolutionXML(_4Ms5s_qr);
              }
              else {
                jpegResolution = ChangeJpegResolutionXML(_4Ms5l_qr);
              }
              break;

            case 13:
              if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                jpegResolution = ChangeJpegResolutionXML(_4Ms6s_qr);
              }
              else {
                jpegResolution = ChangeJpegResolutionXML(_4Ms6l_qr);
              }
              break;

            default:
              throw new ArgumentException("screenNumberError");
          }

          // Narrowed value for Mode4; if it is one of the four rejected sizes, SendCgi turns the
          // log-on into ResolutionError.
          jpegResolution = CheckJpegResolutionRange(jpegResolution, dispCatalogName, version);
        }
        else if (imageCaptureMode == ImageCapture.Mode8)
        {
            // Mode8 uses the 8M keys. SendCgi afterwards rejects _2992, WQHD and _2592 for this
            // mode, so an 8M key naming one of them causes ResolutionError even if the capability
            // list contains it.
            switch (screenNumber)
            {
                case 1:
                    jpegResolution = ChangeJpegResolutionXML(_8Ms1);
                    break;

                case 2:
                    jpegResolution = ChangeJpegResolutionXML(_8Ms2);
                    break;

                case 4:
                    jpegResolution = ChangeJpegResolutionXML(_8Ms3_lr);
                    break;

                case 5:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_8Ms4s);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_8Ms4l);
                    }
                    break;

                case 6:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        if (aspectType == AreaQuoridorType._3_2)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_8Ms5s);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_8Ms5_qr);
                        }
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_8Ms5l);
                    }
                    break;

                case 9:
                    jpegResolution = ChangeJpegResolutionXML(_8Ms6);
                    break;

                case 12:
                    jpegResolution = ChangeJpegResolutionXML(_8Ms7);
                    break;

                case 16:
                    jpegResolution = ChangeJpegResolutionXML(_8Ms8);
                    break;

                case 25:
                    jpegResolution = ChangeJpegResolutionXML(_8Ms9);
                    break;

                case 36:
                    jpegResolution = ChangeJpegResolutionXML(_8Ms10);
                    break;

                case 49:
                    jpegResolution = ChangeJpegResolutionXML(_8Ms11);
                    break;

                case 64:
                    jpegResolution = ChangeJpegResolutionXML(_8Ms12);
                    break;

                case 3:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_8Ms3s);
                    }
                    else
                    {
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_8Ms3l);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_8Ms3v);
                        }
                    }
                    break;

                case 7:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_8Ms4s_qr);
                    }
                    else
                    {
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_8Ms4l_qr);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_8Ms4v_qr);
                        }
                    }
                    break;

                case 10:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                        jpegResolution = ChangeJpegResolutionXML(_8Ms5s_qr);
                    }
                    else {
                        jpegResolution = ChangeJpegResolutionXML(_8Ms5l_qr);
                    }
                    break;

                case 13:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                        jpegResolution = ChangeJpegResolutionXML(_8Ms6s_qr);
                    }
                    else {
                        jpegResolution = ChangeJpegResolutionXML(_8Ms6l_qr);
                    }
                    break;

                default:
                    throw new ArgumentException("screenNumberError");
            }

            // Range check for Mode8; a VGA fallback passes the later Mode8 check.
            jpegResolution = CheckJpegResolutionRange(jpegResolution, dispCatalogName, version);
        }
        else if (imageCaptureMode == ImageCapture.Mode9)
        {
            // Mode9 uses the 9M keys. The only value SendCgi later rejects for Mode9 is _2816.
            switch (screenNumber)
            {
                case 1:
                    jpegResolution = ChangeJpegResolutionXML(_9Ms1);
                    break;

                case 2:
                    jpegResolution = ChangeJpegResolutionXML(_9Ms2);
                    break;

                case 4:
                    jpegResolution = ChangeJpegResolutionXML(_9Ms3_lr);
                    break;

                case 5:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_9Ms4s);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_9Ms4l);
                    }
                    break;

                case 6:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        if (aspectType == AreaQuoridorType._3_2)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_9Ms5s);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_9Ms5_qr);
                        }
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_9Ms5l);
                    }
                    break;

                case 9:
                    jpegResolution = ChangeJpegResolutionXML(_9Ms6);
                    break;

                case 12:
                    jpegResolution = ChangeJpegResolutionXML(_9Ms7);
                    break;

                case 16:
                    jpegResolution = ChangeJpegResolutionXML(_9Ms8);
                    break;

                case 25:
                    jpegResolution = ChangeJpegResolutionXML(_9Ms9);
                    break;

                case 36:
                    jpegResolution = ChangeJpegResolutionXML(_9Ms10);
                    break;

                case 49:
                    jpegResolution = ChangeJpegResolutionXML(_9Ms11);
                    break;

                case 64:
                    jpegResolution = ChangeJpegResolutionXML(_9Ms12);
                    break;

                case 3:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_9Ms3s);
                    }
                    else
                    {
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_9Ms3l);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_9Ms3v);
                        }
                    }
                    break;

                case 7:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_9Ms4s_qr);
                    }
                    else
                    {
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_9Ms4l_qr);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_9Ms4v_qr);
                        }
                    }
                    break;

                case 10:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                        jpegResolution = ChangeJpegResolutionXML(_9Ms5s_qr);
                    }
                    else {
                        jpegResolution = ChangeJpegResolutionXML(_9Ms5l_qr);
                    }
                    break;

                case 13:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                        jpegResolution = ChangeJpegResolutionXML(_9Ms6s_qr);
                    }
                    else {
                        jpegResolution = ChangeJpegResolutionXML(_9Ms6l_qr);
                    }
                    break;

                default:
                    throw new ArgumentException("screenNumberError");
            }

            // Range check for Mode9.
            jpegResolution = CheckJpegResolutionRange(jpegResolution, dispCatalogName, version);
        }
        else if (imageCaptureMode == ImageCapture.Mode5)
        {
            // Mode5 uses the 5M keys. SendCgi has no rejection list for Mode5, so whatever
            // survives the range check is reported with an Ok result.
            switch (screenNumber)
            {
                case 1:
                    jpegResolution = ChangeJpegResolutionXML(_5Ms1);
                    break;

                case 2:
                    jpegResolution = ChangeJpegResolutionXML(_5Ms2);
                    break;

                case 4:
                    jpegResolution = ChangeJpegResolutionXML(_5Ms3_lr);
                    break;

                case 5:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) { 
                        jpegResolution = ChangeJpegResolutionXML(_5Ms4s);
                    }
                    else { 
                        jpegResolution = ChangeJpegResolutionXML(_5Ms4l);
                    }
                    break;

                case 6:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                        if (aspectType == AreaQuoridorType._3_2)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_5Ms5s);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_5Ms5_qr);
                        }
                    }
                    else {
                        jpegResolution = ChangeJpegResolutionXML(_5Ms5l);
                    }
                    break;

                case 9:
                    jpegResolution = ChangeJpegResolutionXML(_5Ms6);
                    break;

                case 12:
                    jpegResolution = ChangeJpegResolutionXML(_5Ms7);
                    break;

                case 16:
                    jpegResolution = ChangeJpegResolutionXML(_5Ms8);
                    break;

                case 25:
                    jpegResolution = ChangeJpegResolutionXML(_5Ms9);
                    break;

                case 36:
                    jpegResolution = ChangeJpegResolutionXML(_5Ms10);
                    break;

                case 49:
                    jpegResolution = ChangeJpegResolutionXML(_5Ms11);
                    break;

                case 64:
                    jpegResolution = ChangeJpegResolutionXML(_5Ms12);
                    break;

                case 3:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_5Ms3s);
                    }
                    else
                    {
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_5Ms3l);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_5Ms3v);
                        }
                    }
                    break;

                case 7:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_5Ms4s_qr);
                    }
                    else
                    {
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_5Ms4l_qr);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_5Ms4v_qr);
                        }
                    }
                    break;

                case 10:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                        jpegResolution = ChangeJpegResolutionXML(_5Ms5s_qr);
                    }
                    else {
                        jpegResolution = ChangeJpegResolutionXML(_5Ms5l_qr);
                    }
                    break;

                case 13:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double) {
                        jpegResolution = ChangeJpegResolutionXML(_5Ms6s_qr);
                    }
                    else {
                        jpegResolution = ChangeJpegResolutionXML(_5Ms6l_qr);
                    }
                    break;

                default:
                    throw new ArgumentException("screenNumberError");
            }

            // Range check for Mode5.
            jpegResolution = CheckJpegResolutionRange(jpegResolution, dispCatalogName, version);
        }
        else if (imageCaptureMode == ImageCapture.Mode12_5)
        {
            // Mode12_5 uses the 12_5M keys with the same structure as the other mode branches.
            switch (screenNumber)
            {
                case 1:
                    jpegResolution = ChangeJpegResolutionXML(_12_5Ms1);
                    break;

                case 2:
                    jpegResolution = ChangeJpegResolutionXML(_12_5Ms2);
                    break;

                case 4:
                    jpegResolution = ChangeJpegResolutionXML(_12_5Ms3_lr);
                    break;

                case 5:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_12_5Ms4s);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_12_5Ms4l);
                    }
                    break;

                case 6:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        if (aspectType == AreaQuoridorType._3_2)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_12_5Ms5s);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_12_5Ms5_qr);
                        }
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_12_5Ms5l);
                    }
                    break;

                case 9:
                    jpegResolution = ChangeJpegResolutionXML(_12_5Ms6);
                    break;

                case 12:
                    jpegResolution = ChangeJpegResolutionXML(_12_5Ms7);
                    break;

                case 16:
                    jpegResolution = ChangeJpegResolutionXML(_12_5Ms8);
                    break;

                case 25:
                    jpegResolution = ChangeJpegResolutionXML(_12_5Ms9);
                    break;

                case 36:
                    jpegResolution = ChangeJpegResolutionXML(_12_5Ms10);
                    break;

                case 49:
                    jpegResolution = ChangeJpegResolutionXML(_12_5Ms11);
                    break;

                case 64:
                    jpegResolution = ChangeJpegResolutionXML(_12_5Ms12);
                    break;

                case 3:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_12_5Ms3s);
                    }
                    else
                    {
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_12_5Ms3l);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_12_5Ms3v);
                        }
                    }
                    break;

                case 7:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_12_5Ms4s_qr);
                    }
                    else
                    {
                        if (aspectType != AreaQuoridorType._2_3)
                        {
                            jpegResolution = ChangeJpegResolutionXML(_12_5Ms4l_qr);
                        }
                        else
                        {
                            jpegResolution = ChangeJpegResolutionXML(_12_5Ms4v_qr);
                        }
                    }
                    break;

                case 10:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_12_5Ms5s_qr);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_12_5Ms5l_qr);
                    }
                    break;

                case 13:
                    if (layoutType == AreaLayoutType.Standard || layoutType == AreaLayoutType.Double)
                    {
                        jpegResolution = ChangeJpegResolutionXML(_12_5Ms6s_qr);
                    }
                    else
                    {
                        jpegResolution = ChangeJpegResolutionXML(_12_5Ms6l_qr);
                    }
                    break;

                default:
                    throw new ArgumentException("screenNumberError");
            }

            // Range check for Mode12_5. Like Mode5, this mode has no rejection list in SendCgi, so
            // the narrowed value is reported as is.
            jpegResolution = CheckJpegResolutionRange(jpegResolution, dispCatalogName, version);
        }

        else
        {

          // Capture modes without a key group, such as Mode2, ignore layout and aspect. Counts 9,
          // 16, 25, 36, 49 and 64 give QVGA, and every other count, invalid ones included, gives
          // VGA. This path applies no range check and never throws.
          switch( screenNumber ) {
          case 9:
          case 16:
          case 25:
          case 36:
          case 49:
          case 64:
            // Example: an unlisted mode with 16 screens gives QVGA, while the same mode with 4
            // screens gives VGA.
            jpegResolution = (int)JpegResolutionType.QVGA;
            break;
          default:
            jpegResolution = (int)JpegResolutionType.VGA;
            break;
          }
        }

        // Ends the JPEG_UXGA case. Every path above either assigns jpegResolution or throws, so
        // the value is set when the log line runs.
        break;
      // Direct mappings: each listed ResolutionType yields a fixed JpegResolutionType regardless
      // of mode, screen count or layout. JPEG, MPEG4 and H.264 types with the same size name map
      // to the same value.
      case ResolutionType.JPEG_QXGA:
      case ResolutionType.MPEG4_QXGA:
      case ResolutionType.H264_QXGA_60M:
        jpegResolution = (int)JpegResolutionType.QXGA;
        break;

      // Seven SXGA-family types, including the combined _AND_QVGA types and JPEG_SXVGA, all map to
      // SXVGA.
      case ResolutionType.JPEG_SXGA:
      case ResolutionType.MPEG4_SXGA:
      case ResolutionType.H264_SXGA:
      case ResolutionType.H264_SXGA_60M:
      case ResolutionType.JPEG_SXVGA:
      case ResolutionType.JPEG_SXGA_AND_QVGA:
      case ResolutionType.H264_SXGA_AND_QVGA:
        jpegResolution = (int)JpegResolutionType.SXVGA;
        break;

      // JPEG_XGA maps to SVGA; there is no separate XGA value in this table.
      case ResolutionType.JPEG_XGA:
        jpegResolution = (int)JpegResolutionType.SVGA;
        break;

      // The VGA group includes the thermal type, the multi-stream H.264 and H.265 types and the
      // combined _AND_QVGA types, fourteen entries in all.
      case ResolutionType.JPEG_VGA:
      case ResolutionType.THERMAL_VGA:
      case ResolutionType.MPEG4_VGA:
      case ResolutionType.H264_VGA:
      case ResolutionType.JPEG_VGA_LT_S:
      case ResolutionType.H264_VGA1_MULTI:
      case ResolutionType.H264_VGA2_MULTI:
      case ResolutionType.H264_VGA3_MULTI:
      case ResolutionType.H264_VGA4_MULTI:
      case ResolutionType.H264_VGA_MULTI:
      case ResolutionType.H265_VGA1_MULTI:
      case ResolutionType.H265_VGA2_MULTI:
      case ResolutionType.JPEG_VGA_AND_QVGA:
      case ResolutionType.H264_VGA_AND_QVGA:
        jpegResolution = (int)JpegResolutionType.VGA;
        break;

      // The QVGA group covers JPEG, thermal, MPEG4 and the single and multi-stream H.264 types.
      case ResolutionType.JPEG_QVGA:
      case ResolutionType.THERMAL_QVGA:
      case ResolutionType.MPEG4_QVGA:
      case ResolutionType.H264_QVGA:
      case ResolutionType.H264_QVGA1_MULTI:
      case ResolutionType.H264_QVGA2_MULTI:
      case ResolutionType.H264_QVGA_MULTI:
        jpegResolution = (int)JpegResolutionType.QVGA;
        break;

      case ResolutionType.JPEG_FHD:
        jpegResolution = (int)JpegResolutionType.FHD;
        break;

      // JPEG_SXGA_LT keeps its own SXGA_LT value instead of joining the SXVGA group.
      case ResolutionType.JPEG_SXGA_LT:
        jpegResolution = (int)JpegResolutionType.SXGA_LT;
        break;

      case ResolutionType.JPEG_WQHD:
      case ResolutionType.MPEG4_WQHD:
      case ResolutionType.H264_WQHD:
        jpegResolution = (int)JpegResolutionType.WQHD;
        break;

      case ResolutionType.JPEG_2592:
        jpegResolution = (int)JpegResolutionType._2592;
        break;

      case ResolutionType.JPEG_2816:
        jpegResolution = (int)JpegResolutionType._2816;
        break;

      case ResolutionType.JPEG_2992:
        jpegResolution = (int)JpegResolutionType._2992;
        break;

      case ResolutionType.JPEG_2192:
          jpegResolution = (int)JpegResolutionType._2192;
          break;

      // JPEG_4000 and JPEG_4096 map to _3520 and _3584, so the output value does not carry the
      // number in the input type's name.
      case ResolutionType.JPEG_4000:
          jpegResolution = (int)JpegResolutionType._3520;
          break;

      case ResolutionType.JPEG_4096:
          jpegResolution = (int)JpegResolutionType._3584;
          break;

      // Any ResolutionType not listed falls back to VGA instead of throwing.
      default:
        jpegResolution = (int)JpegResolutionType.VGA;
        break;
      }

      // Logs the result as a number, the integer value of the JpegResolutionType, before returning
      // it to SendCgi.
      APLog.Print( "FishEyeCamera", APLog.LogLevel.INFORMATION, "FishEyeCamera Resolution=" + jpegResolution );
      return jpegResolution;
    }

    /// <summary>
    /// 解像度変換処理XMLの項目から
    /// </summary>
    /// <param name="resolution">解像度</param>
    /// <returns>解像度</returns>
    private int ChangeJpegResolutionXML( string resolution ) {
        // Maps a resolution name read from ConstantManager to the integer of its
        // JpegResolutionType. Most cases compare against CameraModeName constants, while SXVGA,
        // 3520 and 3584 are matched as literal strings. String matching in a switch is exact and
        // case-sensitive, so a configured value in different case or with surrounding spaces is
        // rejected.
        int jpegResolution;

        switch (resolution)
        {
            case CameraModeName.QVGA:
                jpegResolution = (int)JpegResolutionType.QVGA;
                break;

            case CameraModeName.VGA:
                jpegResolution = (int)JpegResolutionType.VGA;
                break;

            case CameraModeName.SVGA:
                jpegResolution = (int)JpegResolutionType.SVGA;
                break;

            // Literal rather than a CameraModeName constant; the configured value must be exactly
            // SXVGA.
            case "SXVGA":
                jpegResolution = (int)JpegResolutionType.SXVGA;
                break;

            case CameraModeName.QXGA:
                jpegResolution = (int)JpegResolutionType.QXGA;
                break;

            case CameraModeName.FHD:
                jpegResolution = (int)JpegResolutionType.FHD;
                break;

            case CameraModeName.WQHD:
                jpegResolution = (int)JpegResolutionType.WQHD;
                break;

            case CameraModeName.Size2592:
                jpegResolution = (int)JpegResolutionType._2592;
                break;

            case CameraModeName.Size2816:
                jpegResolution = (int)JpegResolutionType._2816;
                break;

            case CameraModeName.Size2992:
                jpegResolution = (int)JpegResolutionType._2992;
                break;
            case CameraModeName.Size2192:
                jpegResolution = (int)JpegResolutionType._2192;
                break;
            // The configured names 3520 and 3584 map to the same members that JPEG_4000 and
            // JPEG_4096 produce in the direct mapping.
            case "3520":
                jpegResolution = (int)JpegResolutionType._3520;
                break;
            case "3584":
                jpegResolution = (int)JpegResolutionType._3584;
                break;

            // An unmatched name throws ArgumentNullException with JpegResolutionError as its
            // parameter name. So does a null value, because a null string matches no case label.
            // Nothing in this class catches it, so it aborts SendCgi.
            default:
                throw new ArgumentNullException("JpegResolutionError");
        }

        // Returns only a value taken from one of the cases above, since every other input throws.
        return jpegResolution;
    }

    /// <summary>
    /// リザルトnullチェック処理
    /// </summary>
    /// <param name="resolution">解像度</param>
    /// <param name="dispCatalogName">dispCatalogName</param>
    /// <param name="version">version</param>
    /// <returns>リザルト</returns>
    private int CheckJpegResolutionRange( int resolution, string dispCatalogName, string version ) {
        // Returns resolution when the capability list for dispCatalogName and version contains a
        // type that maps to the same JpegResolutionType, and VGA otherwise. An empty list, or one
        // with no matching entry, yields VGA. Example: resolution _2816 on a model whose list
        // stops at WQHD returns VGA.
        int jpegResolution = (int)JpegResolutionType.VGA;

        // The list is read in order and the loop stops at the first match. Only equality is
        // tested, so the order does not change the result.
        foreach ( ResolutionType type in CapabilityInfoCommon.GetResolutionTypes( dispCatalogName, version ) ) {
            // Reset for each entry; 0 marks a type this method does not translate.
            int tmpResolution = 0;

            // This mapping matches the direct cases in ChangeJpegResolution case for case, so a
            // change to one table should be mirrored in the other. JPEG_UXGA is not listed here
            // and is skipped like any other unlisted type.
            switch ( type ) {
            case ResolutionType.MPEG4_QXGA:
            case ResolutionType.H264_QXGA_60M:
            case ResolutionType.JPEG_QXGA:
                // The three QXGA-family types, one each for MPEG4, H.264 and JPEG, translate to
                // QXGA.
                tmpResolution = (int)JpegResolutionType.QXGA;
                break;

            case ResolutionType.JPEG_SXGA:
            case ResolutionType.MPEG4_SXGA:
            case ResolutionType.H264_SXGA:
            case ResolutionType.H264_SXGA_60M:
            case ResolutionType.JPEG_SXVGA:
            case ResolutionType.JPEG_SXGA_AND_QVGA:
            case ResolutionType.H264_SXGA_AND_QVGA:
                tmpResolution = (int)JpegResolutionType.SXVGA;
                break;

            case ResolutionType.JPEG_XGA:
                tmpResolution = (int)JpegResolutionType.SVGA;
                break;

            case ResolutionType.JPEG_VGA:
            case ResolutionType.THERMAL_VGA:
            case ResolutionType.H264_VGA:
            case ResolutionType.JPEG_VGA_LT_S:
            case ResolutionType.H264_VGA1_MULTI:
            case ResolutionType.H264_VGA2_MULTI:
            case ResolutionType.H264_VGA3_MULTI:
            case ResolutionType.H264_VGA4_MULTI:
            case ResolutionType.H264_VGA_MULTI:
            case ResolutionType.H265_VGA1_MULTI:
            case ResolutionType.H265_VGA2_MULTI:
            case ResolutionType.MPEG4_VGA:
            case ResolutionType.JPEG_VGA_AND_QVGA:
            case ResolutionType.H264_VGA_AND_QVGA:
                // This VGA group holds the same fourteen types as the VGA group in
                // ChangeJpegResolution, in a different order.
                tmpResolution = (int)JpegResolutionType.VGA;
                break;

            case ResolutionType.MPEG4_QVGA:
            case ResolutionType.THERMAL_QVGA:
            case ResolutionType.H264_QVGA:
            case ResolutionType.H264_QVGA1_MULTI:
            case ResolutionType.H264_QVGA2_MULTI:
            case ResolutionType.H264_QVGA_MULTI:
            case ResolutionType.JPEG_QVGA:
                tmpResolution = (int)JpegResolutionType.QVGA;
                break;

            case ResolutionType.JPEG_FHD:
                tmpResolution = (int)JpegResolutionType.FHD;
                break;

            case ResolutionType.JPEG_SXGA_LT:
                tmpResolution = (int)JpegResolutionType.SXGA_LT;
                break;

            case ResolutionType.JPEG_WQHD:
            case ResolutionType.MPEG4_WQHD:
            case ResolutionType.H264_WQHD:
                tmpResolution = (int)JpegResolutionType.WQHD;
                break;
            case ResolutionType.JPEG_2592:
                tmpResolution = (int)JpegResolutionType._2592;
                break;
            case ResolutionType.JPEG_2816:
                tmpResolution = (int)JpegResolutionType._2816;
                break;
            case ResolutionType.JPEG_2992:
                tmpResolution = (int)JpegResolutionType._2992;
                break;
            case ResolutionType.JPEG_2192:
                tmpResolution = (int)JpegResolutionType._2192;
                break;
            case ResolutionType.JPEG_4000:
                tmpResolution = (int)JpegResolutionType._3520;
                break;
            case ResolutionType.JPEG_4096:
                tmpResolution = (int)JpegResolutionType._3584;
                break;
            // Unlisted types, JPEG_UXGA included, produce 0 and are ignored by the test below.
            default:
                tmpResolution = 0;
                break;
            }

            // Skips untranslated entries so that they can never match.
            if ( 0 != tmpResolution ) {
                // Example: resolution WQHD with a list containing H264_WQHD matches on that entry,
                // because the JPEG, MPEG4 and H.264 WQHD types all translate to WQHD.
                if ( resolution == tmpResolution ) {
                    jpegResolution = resolution;
                    // Leaves the loop as soon as a match is found; later entries cannot change the
                    // result.
                    break;
                }
            }
        }

        // Returns either the matched input or the VGA default, so the result is never a size that
        // was not requested unless it is VGA.
        return jpegResolution;
    }

  }
}
