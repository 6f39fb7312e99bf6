/*
 * Drives playback, stepping, jumps, text and recording for the equipment groups shown in this
 * control. Step, jump and pause requests are dropped while the shared _playState is Stop. GoToLast
 * and the GoToPlay overloads start playback from any state and overwrite _playState. Each request
 * fetches the groups with GetVideoCtrList, asks for the play, text or record command for each
 * equipment, and passes the group's video controls with the shared-memory name, mutex and image
 * count. PlayStreamType persists between calls and chooses the normal or extended stream (st2);
 * the two dispatch helpers restart the frame-clearing timer after sending their requests.
 */
using Lorvolin.Bus.Asx.FW.Common;
using Lorvolin.Bus.Asx.FW.Commands;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.Equipments;
using Lorvolin.Bus.Asx.FW.Equipments;
using Lorvolin.Bus.Asx.FW.APLogLib;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain
{
  /// <summary>
  /// ImageAreaUCクラスの再生・記録制御
  /// </summary>
  public partial class ImageAreaUC : UserControl
  {
    #region フレーム再生
    /// <summary>
    /// フレーム再生
    /// </summary>
    public void FramePlay()
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "FramePlay() Start");
      // Frame stepping is forwarded only when something is playing. In the Stop state the call
      // only logs, so callers need not check the state first.
      if (_playState != PlayStateType.Stop)
      {
        //レイアウト反映
        this.ExecutivePlayCommand(PlayCommand.FramePlay);
      }

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "FramePlay() End");
    }
    #endregion

    #region 逆フレーム再生
    /// <summary>
    /// 逆フレーム再生
    /// </summary>
    public void BackFramePlay()
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "BackFramePlay() Start");
      // This uses the same guard as FramePlay: a stopped area ignores the request, and otherwise
      // BackFramePlay goes to every executable group through ExecutivePlayCommand.
      if (_playState != PlayStateType.Stop)
      {
        //レイアウト反映
        this.ExecutivePlayCommand(PlayCommand.BackFramePlay);
      }

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "BackFramePlay() End");
    }
    #endregion

    #region ジャンプ
    /// <summary>
    /// ジャンプ
    /// </summary>
    /// <param name="interval">ジャンプ間隔</param>
    public void Jump(TimeSpan interval)
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "Jump() Start");
      // Jumps go through ExecutivePlayCommandJump because they also need the interval and choose
      // normal or SD search from _playState. Nothing is sent while stopped.
      if (_playState != PlayStateType.Stop)
      {
        //レイアウト反映
        this.ExecutivePlayCommandJump(PlayCommand.Jump, interval);
      }

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "Jump() End");
    }
    #endregion

    #region 逆ジャンプ
    /// <summary>
    /// 逆ジャンプ
    /// </summary>
    /// <param name="interval">ジャンプ間隔</param>
    public void BackJump(TimeSpan interval)
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "BackJump() Start");
      // This mirrors Jump with the same interval; the helper routes PlayCommand.BackJump to
      // IPlay.BackJump for each group.
      if (_playState != PlayStateType.Stop)
      {
        //レイアウト反映
        this.ExecutivePlayCommandJump(PlayCommand.BackJump, interval);
      }

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "BackJump() End");
    }
    #endregion

    #region 一時停止
    /// <summary>
    /// 一時停止
    /// </summary>
    public void Pause()
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "Pause() Start");
      // Pause is sent per group and _playState is left unchanged, so later steps and jumps still
      // pass their guards after a pause.
      if (_playState != PlayStateType.Stop)
      {
        //レイアウト反映
        this.ExecutivePlayCommand(PlayCommand.Pause);
      }

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "Pause() End");
    }
    #endregion

    #region 最新映像(GoToLast取得)
    /// <summary>
    /// GoToLast取得
    /// </summary>
    public void GoToLast()
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "GoToLast() Start");
      // Coming from Stop, the greyed-out display is removed without a layout update. The video
      // frames are rebuilt by ReSizeArea once the request has been sent.
      if (_playState == PlayStateType.Stop)
      {
        // 現在のエリアに配置されているグレーアウト表示を削除
        this.StopAllImage(NetworkErrorStatus.DoNotUpdateLayout);
      }

      //現在の再生状態を写す
      _playState = PlayStateType.Play;

      // This runs after _playState has been forced to Play, even from PlaySD, and before the
      // request goes out. Both GoToPlay overloads and GoToPlayForSearch use the same order.
      this.AxChangeASR500();

      //レイアウト反映
      this.ExecutivePlayCommand(PlayCommand.GoToLast);


      //ビデオフレーム再作成
      this.ReSizeArea();

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "GoToLast() End");
    }
    #endregion

    #region 指定時刻取得
    /// <summary>
    /// 指定時刻取得
    /// </summary>
    /// <param name="gotoTime">取得日時</param>
    /// <param name="sdSearchStatus">SD検索状態</param>
    /// <param name="st2">全画面SESへ戻った場合 true(メイン画面からの呼び出しの場合は常にfalse)</param>
    public void GoToPlay(AsDateTime gotoTime, SdSearchStatus sdSearchStatus, bool st2 = false)
    {
      // Time-based playback for all groups is accepted in any state, including Stop. st2 chooses
      // the extended stream and is written back into PlayStreamType for later commands.
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "GoToPlay() Start");

      if (_playState == PlayStateType.Stop)
      {
        // 現在のエリアに配置されているグレーアウト表示を削除
        this.StopAllImage(NetworkErrorStatus.DoNotUpdateLayout);
      }

      //今までの再生状態を上書きする
      if (sdSearchStatus == SdSearchStatus.Normal)
      {
        // Normal search status means Play. Any other SdSearchStatus value sets PlaySD, which later
        // makes jumps send SdSearchStatus.Search with the normal stream.
        _playState = PlayStateType.Play;
      }
      else
      {
        _playState = PlayStateType.PlaySD;
      }

      this.AxChangeASR500();

      // Each VideoCtrs carries one equipment ID, its area number and the video controls grouped
      // under it. One play command is queried and issued per group.
      List<VideoCtrs> videoCtrList = this.GetVideoCtrList();

      foreach (VideoCtrs videoCtrs in videoCtrList)
      {

        QueryCommandParameter commandParameter = new QueryCommandParameter();
        commandParameter.EquipmentId = videoCtrs.EquipmentId;
        // The command is looked up per equipment. A group whose equipment cannot execute play at
        // this moment is skipped while the other groups still start.
        CommandInfo commandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, commandParameter);

        // Only executable groups get fish-eye and MOR preparation and GoToDate. The target time is
        // converted from gotoTime.LocalTime through EquipmentManager.ToAsDateTime for that group's
        // equipment ID.
        if (commandInfo.CommandStatus == CommandStatus.Executable)
        {
          //エコ画処理を変更
          foreach (IVideoActiveX video in videoCtrs.iVideoActiveX)
          {
            // Fish-eye cropping is prepared for playback on every control in the group before the
            // stream is requested.
            this.SetFishEyeCropBeforeStartLive(video, PlayStateType.Play);

            // With MOR checking on, a control whose PCMORLearnStat is -1, whose MOR text is shown
            // and whose learn mode is not Auto has title 4 removed and MOR text disabled before
            // playback. The same block recurs in every play path here.
            if (this._pcMorCheckFlag
                && video.PCMORLearnStat == -1
                && video.MorTextEnable
                && video.MORInitialLearnMode != (int)MorLearnMode.Auto)
            {
              video.DeleteTitle(4);
              video.MorTextEnable = false;
            }
          }

          //レイアウト反映
          (commandInfo.Command as IPlay).GoToDate(
            videoCtrs.iVideoActiveX.ToArray(),
            EquipmentManager.ToAsDateTime(videoCtrs.EquipmentId, gotoTime.LocalTime),
            sdSearchStatus,
            this._parentimageCount,
            this._shareMemName,
            videoCtrs.AreaNo,
            this._shareMemMutex,
            0,
            0,
            st2
            );
          // PlayStreamType becomes 2 for an extended-stream request and 1 otherwise, so later
          // GoToLast and StartPlay dispatches reuse that stream. It is only written for groups
          // that were executable.
          this.PlayStreamType = (st2 ? 2 : 1);
        }

        commandParameter = null;
        commandInfo = null;
      }

      // The list is emptied and the reference dropped after use; every group loop in this file
      // ends this way.
      videoCtrList.Clear();
      videoCtrList = null;

      //ビデオフレーム再作成
      this.ReSizeArea();

      // The audio-extraction check runs only after all groups have been asked to play and the
      // frames are rebuilt.
      this.CheckSelectAreaExtractionAudioEnable(true);

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "GoToPlay() End");
    }
    #endregion

    #region 指定時刻検索用
    /// <summary>
    /// 指定時刻検索の場合
    /// </summary>
    /// <param name="gotoTime">取得日時</param>
    /// <param name="sdSearchStatus">SD検索状態</param>
    /// <param name="StreamType">
    /// 再生映像種別：1(通常映像)または2(延長画像)
    /// ※真黒映像取得などで取得したい映像が決まっている場合に指定可
    /// </param>
    /// <param name="goToLast">GoToLastか否かの指定、デフォルト:false</param>
    /// <remarks>
    /// GoToLastからの場合は、取得時刻を明示指定していないため、
    /// 画面側の再生種別により、通常画像か延長画像かを区別しGoToLast(true/false)で取得。
    /// </remarks>
    public void GoToPlayForSearch(AsDateTime gotoTime, SdSearchStatus sdSearchStatus, int StreamType = 1, bool goToLast = false)
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "GoToPlayForSearch() Start");

      //GoToLastでのst2(延長画像フラグ)の引数をfalseにすると通常映像になり、
      //エコ画や真黒映像のチェックを行っている箇所を通らない為、
      //ここで予めフラグを設定する。(StreamType=2:延長画像が指定された場合は、trueを指定)
      bool st2;
      // StreamType 2 maps to st2 true, and 1 or any other value maps to false. For example,
      // StreamType 0 gives false, requests the normal stream and leaves PlayStreamType at 1.
      if (StreamType == 2)
        st2 = true;
      else
        st2 = false;

      //今までの再生状態を上書きする
      if (sdSearchStatus == SdSearchStatus.Normal)
      {
        // No Stop check or greyed-out removal comes before this, and no ReSizeArea follows. The
        // state is overwritten directly from sdSearchStatus.
        _playState = PlayStateType.Play;
      }
      else
      {
        _playState = PlayStateType.PlaySD;
      }

      this.AxChangeASR500();

      // Groups are walked exactly as in GoToPlay, with the same per-equipment command lookup and
      // control preparation.
      List<VideoCtrs> videoCtrList = this.GetVideoCtrList();


      foreach (VideoCtrs videoCtrs in videoCtrList)
      {

        QueryCommandParameter commandParameter = new QueryCommandParameter();
        commandParameter.EquipmentId = videoCtrs.EquipmentId;
        CommandInfo commandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, commandParameter);

        if (commandInfo.CommandStatus == CommandStatus.Executable)
        {

          //エコ画処理を変更
          foreach (IVideoActiveX video in videoCtrs.iVideoActiveX)
          {
            this.SetFishEyeCropBeforeStartLive(video, PlayStateType.Play);

            if (this._pcMorCheckFlag
                && video.PCMORLearnStat == -1
                && video.MorTextEnable
                && video.MORInitialLearnMode != (int)MorLearnMode.Auto)
            {
              video.DeleteTitle(4);
              video.MorTextEnable = false;
            }
          }
          //レイアウト反映
          IPlay play = (commandInfo.Command as IPlay);

          // With goToLast, neither the time nor sdSearchStatus reaches the equipment; only st2
          // chooses between the latest normal and extended video. Otherwise gotoTime goes to
          // GoToDate as given, without the ToAsDateTime conversion used in GoToPlay.
          if (goToLast)
          {
            play.GoToLast(
            videoCtrs.iVideoActiveX.ToArray(),
            this._parentimageCount,
            this._shareMemName,
            videoCtrs.AreaNo,
            this._shareMemMutex,
            st2);

          }
          else
          {
            play.GoToDate(
            videoCtrs.iVideoActiveX.ToArray(),
            gotoTime,
            sdSearchStatus,
            this._parentimageCount,
            this._shareMemName,
            videoCtrs.AreaNo,
            this._shareMemMutex,
            0,
            0,
            st2
            );
          }

          play = null;


          // This is written per executable group: with StreamType 2 every group sets 2, and
          // otherwise 1.
          this.PlayStreamType = (st2 ? 2 : 1);
        }

        commandParameter = null;
        commandInfo = null;
      }

      videoCtrList.Clear();
      videoCtrList = null;

      // The audio check is the last step; no frame rebuild precedes it in this path.
      this.CheckSelectAreaExtractionAudioEnable(true);

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "GoToPlayForSearch() End");
    }
    #endregion

    #region 指定時刻取得
    /// <summary>
    /// 指定時刻取得
    /// </summary>
    /// <param name="iVideoActiveX">ビデオ機材（グループ化対応）</param>
    /// <param name="gotoTime">取得日時</param>
    /// <param name="sdSearchStatus">SD検索状態</param>
    /// <param name="areaNo">エリア番号</param>
    public void GoToPlay(IVideoActiveX[] iVideoActiveX, AsDateTime gotoTime, SdSearchStatus sdSearchStatus, int areaNo)
    {
      // This variant works on one caller-supplied set of controls and area number instead of
      // GetVideoCtrList. iVideoActiveX must hold at least one element, because its first entry
      // supplies the equipment ID.
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "GoToPlay() Start");

      if (_playState == PlayStateType.Stop)
      {
        // 現在のエリアに配置されているグレーアウト表示を削除
        this.StopAllImage(NetworkErrorStatus.DoNotUpdateLayout);
      }

      //今までの再生状態を上書きする
      if (sdSearchStatus == SdSearchStatus.Normal)
      {
        _playState = PlayStateType.Play;
      }
      else
      {
        _playState = PlayStateType.PlaySD;
      }

      this.AxChangeASR500();

      QueryCommandParameter commandParameter = new QueryCommandParameter();
      //最初の機器IDでコマンドを問い合わせる
      commandParameter.EquipmentId = iVideoActiveX[0].EquipmentId;
      // All controls in the array share the command and time conversion of the first control's
      // equipment. If that equipment cannot execute play, nothing is sent and only the audio check
      // runs.
      CommandInfo commandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, commandParameter);

      // Here st2 comes from the current PlayStreamType: 1 gives false, and any other value,
      // including 0 after StopPlay or 2, gives true. PlayStreamType itself is not changed.
      if (commandInfo.CommandStatus == CommandStatus.Executable)
      {
        //エコ画処理を変更
        foreach (IVideoActiveX video in iVideoActiveX)
        {
          this.SetFishEyeCropBeforeStartLive(video, PlayStateType.Play);

          if (this._pcMorCheckFlag
            && video.PCMORLearnStat == -1
              && video.MorTextEnable
              && video.MORInitialLearnMode != (int)MorLearnMode.Auto)
          {
            video.DeleteTitle(4);
            video.MorTextEnable = false;
          }
        }
        //レイアウト反映
        (commandInfo.Command as IPlay).GoToDate(
          iVideoActiveX,
          EquipmentManager.ToAsDateTime(iVideoActiveX[0].EquipmentId, gotoTime.LocalTime),
          sdSearchStatus,
          this._parentimageCount,
          this._shareMemName,
          areaNo,
          this._shareMemMutex,
          0,
          0,
          (this.PlayStreamType == 1 ? false : true));
      }

      // Unlike the first overload, no ReSizeArea call comes before this check.
      this.CheckSelectAreaExtractionAudioEnable(true);

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "GoToPlay() End");
    }
    #endregion

    #region レイアウト反映(Jump/BackJump時)
    /// <summary>
    /// レイアウト反映(Jump/BackJump時)
    /// </summary>
    /// <param name="playCommand">コマンド</param>
    /// <param name="interval">インターバル</param>
    private void ExecutivePlayCommandJump(PlayCommand playCommand, TimeSpan interval)
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "ExecutivePlayCommandJump() Start");


      // Jump or BackJump is sent to each executable group. The direction comes from playCommand
      // and the search mode from _playState.
      List<VideoCtrs> videoCtrList = this.GetVideoCtrList();

      foreach (VideoCtrs videoCtrs in videoCtrList)
      {
        QueryCommandParameter commandParameter = new QueryCommandParameter();
        commandParameter.EquipmentId = videoCtrs.EquipmentId;
        CommandInfo commandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, commandParameter);

        if (commandInfo.CommandStatus == CommandStatus.Executable)
        {
          IPlay play = (commandInfo.Command as IPlay);
          //エコ画処理を変更
          foreach (IVideoActiveX video in videoCtrs.iVideoActiveX)
          {
            // Fish-eye and MOR preparation run for every control even if no jump is sent
            // afterwards.
            this.SetFishEyeCropBeforeStartLive(video, PlayStateType.Play);

            if (this._pcMorCheckFlag
              && video.PCMORLearnStat == -1
                && video.MorTextEnable
                && video.MORInitialLearnMode != (int)MorLearnMode.Auto)
            {
              video.DeleteTitle(4);
              video.MorTextEnable = false;
            }
          }
          //レイアウト反映
          switch (this._playState)
          {
            // In normal playback the jump keeps the last chosen stream: PlayStreamType 2 requests
            // extended video and any other value requests normal video, both with
            // SdSearchStatus.Normal.
            case PlayStateType.Play:
              // 真黒映像（ジャンプ時）が、通常/延長どちらを取得したかを確認
              bool st2 = (PlayStreamType == 2);
              // A playCommand other than Jump or BackJump matches neither branch, so nothing is
              // sent for the group.
              if (PlayCommand.Jump.Equals(playCommand))
              {
                play.Jump(
                videoCtrs.iVideoActiveX.ToArray(),
                interval,
                SdSearchStatus.Normal,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                this._parentimageCount,
                0,
                0,
                st2);
              }
              else if (PlayCommand.BackJump.Equals(playCommand))
              {
                play.BackJump(
                videoCtrs.iVideoActiveX.ToArray(),
                interval,
                SdSearchStatus.Normal,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                this._parentimageCount,
                0,
                0,
                st2);
              }


              break;
            // In SD playback, jumps use SdSearchStatus.Search and request the normal stream (st2
            // false) whatever PlayStreamType holds.
            case PlayStateType.PlaySD:
              if (PlayCommand.Jump.Equals(playCommand))
              {
                play.Jump(
                videoCtrs.iVideoActiveX.ToArray(),
                interval,
                SdSearchStatus.Search,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                this._parentimageCount,
                0,
                0,
                false);
              }
              else if (PlayCommand.BackJump.Equals(playCommand))
              {
                play.BackJump(
                videoCtrs.iVideoActiveX.ToArray(),
                interval,
                SdSearchStatus.Search,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                this._parentimageCount,
                0,
                0,
                false);
              }

              break;
          }
          // A _playState other than Play or PlaySD matches neither case, so that group gets no
          // jump request.
          play = null;
        }

        commandParameter = null;
        commandInfo = null;
      }

      videoCtrList.Clear();
      videoCtrList = null;

      // The frame-clearing timer, if created, is stopped and started again so that its countdown
      // begins after this command.
      if (this._draw4PtzFrameTimer != null)
      {
        // フレーム消去タイマ
        this._draw4PtzFrameTimer.Stop();
        this._draw4PtzFrameTimer.Start();
      }

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "ExecutivePlayCommandJump() End");
    }
    #endregion

    #region レイアウト反映
    /// <summary>
    /// レイアウト反映
    /// </summary>
    /// <param name="playCommand">コマンド</param>
    private void ExecutivePlayCommand(PlayCommand playCommand)
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "ExecutivePlayCommand() Start");


      // Every non-jump play command is dispatched to each executable group, after each control is
      // prepared and the stream flag st2 is resolved.
      List<VideoCtrs> videoCtrList = this.GetVideoCtrList();

      foreach (VideoCtrs videoCtrs in videoCtrList)
      {
        QueryCommandParameter commandParameter = new QueryCommandParameter();
        commandParameter.EquipmentId = videoCtrs.EquipmentId;
        CommandInfo commandInfo = CommandManager.Instance.QueryCommand(COMMANDNAME_PLAY, commandParameter);

        if (commandInfo.CommandStatus == CommandStatus.Executable)
        {
          IPlay play = (commandInfo.Command as IPlay);

          foreach (IVideoActiveX video in videoCtrs.iVideoActiveX)
          {
            // A stop request marks each control's StreamType as Idle before StopPlay is sent.
            if (playCommand == PlayCommand.StopPlay)
            {
              video.StreamType = (int)PlayMode.Idle;
            }

            //エコ画処理を変更
            this.SetFishEyeCropBeforeStartLive(video, PlayStateType.Play);

            if (this._pcMorCheckFlag
              && video.PCMORLearnStat == -1
                && video.MorTextEnable
                && video.MORInitialLearnMode != (int)MorLearnMode.Auto)
            {
              video.DeleteTitle(4);
              video.MorTextEnable = false;
            }
          }

          // 通常画像取得
          bool st2 = false;   // デフォルトFALSE

          // PlayStreamType 2 gives extended and 1 gives normal. Otherwise, such as 0 after a stop,
          // extended is chosen only outside Balloon mode with SettingData.PlayStreamMode 1, and
          // that choice is saved as 2. Because the value is written inside the loop, later groups
          // in the same call take the first branch.
          if (PlayStreamType == 2)
          {
            // 2:延長画像取得
            st2 = true;
          }
          else if (PlayStreamType == 1)
          {
            // 1:通常画像取得
            st2 = false;
          }
          else if (!AreaMode.Equals(AreaModeType.Balloon) &&
                   SettingData.Instance.PlayStreamMode == 1)
          {
            // 2:延長画像取得(複数回線モードのみ有効)
            st2 = true;
            PlayStreamType = 2;
          }


          // st2 reaches only GoToLast and StartPlay; the other calls take no stream flag. Argument
          // order differs between calls: FramePlay, BackFramePlay and BackPlay take the image
          // count last.
          switch (playCommand)
          {
            //エリアの再生状態が変更されるので実行
            case PlayCommand.BackFastPlay:
              play.BackFastPlay(
                videoCtrs.iVideoActiveX.ToArray(),
                this._parentimageCount,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex);
              break;
            case PlayCommand.BackFramePlay:
              play.BackFramePlay(
                videoCtrs.iVideoActiveX.ToArray(),
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                this._parentimageCount);
              break;
            case PlayCommand.BackPlay:
              play.BackPlay(
                videoCtrs.iVideoActiveX.ToArray(),
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                this._parentimageCount);
              break;
            case PlayCommand.BackSkip:
              play.BackSkip(
                videoCtrs.iVideoActiveX.ToArray(),
                this._parentimageCount,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex);
              break;
            case PlayCommand.FastPlay:
              play.FastPlay(
                videoCtrs.iVideoActiveX.ToArray(),
                this._parentimageCount,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                0,
                0);
              break;
            case PlayCommand.FramePlay:
              play.FramePlay(
                videoCtrs.iVideoActiveX.ToArray(),
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                this._parentimageCount);
              break;
            case PlayCommand.GoToLast:
              play.GoToLast(
                videoCtrs.iVideoActiveX.ToArray(),
                this._parentimageCount,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                st2);
              break;
            case PlayCommand.Pause:
              play.Pause(
                videoCtrs.iVideoActiveX.ToArray(),
                this._parentimageCount,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex);
              break;
            case PlayCommand.Skip:
              play.Skip(
                videoCtrs.iVideoActiveX.ToArray(),
                this._parentimageCount,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex);
              break;
            case PlayCommand.StartPlay:
              // StartPlay and StopPlay both call APLog.RnoteOverLIVEIP before their play request.
              APLog.RnoteOverLIVEIP();
              play.StartPlay(
                videoCtrs.iVideoActiveX.ToArray(),
                this._parentimageCount,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                0,
                0,
                st2);
              break;
            case PlayCommand.StopPlay:
              APLog.RnoteOverLIVEIP();
              // StopPlay passes _ProcNo where the other calls pass the group's area number, and it
              // does not update the layout. Resetting PlayStreamType to 0 lets the next start run
              // the stream choice above again.
              play.StopPlay(
                videoCtrs.iVideoActiveX.ToArray(),
                NetworkErrorStatus.DoNotUpdateLayout,
                this._shareMemName,
                this._ProcNo,
                this._shareMemMutex,
                this._parentimageCount);
              //停止要求ではPlayStreamTypeを停止中に変更を行う
              PlayStreamType = 0;
              break;
            case PlayCommand.StartRecoveryPlay:
              // For recovery, st2 is true whenever AreaMode is nonzero, but the call itself
              // receives false. st2 only decides whether PlayStreamType becomes 2 or 1; for
              // example, AreaMode 0 gives 1.
              st2 = ((uint)AreaMode) != 0;
              play.StartRecoveryPlay(
                videoCtrs.iVideoActiveX.ToArray(),
                this._parentimageCount,
                this._shareMemName,
                videoCtrs.AreaNo,
                this._shareMemMutex,
                false);
              //リカバリ再生ではPlayStreamTypeを再生中の種別に変更を行う
              PlayStreamType = (st2 ? 2 : 1);
              break;
          }

          play = null;
        }

        commandParameter = null;
        commandInfo = null;
      }

      videoCtrList.Clear();
      videoCtrList = null;

      // The timer is restarted after every dispatched command here, including StopPlay.
      if (this._draw4PtzFrameTimer != null)
      {
        // フレーム消去タイマ
        this._draw4PtzFrameTimer.Stop();
        this._draw4PtzFrameTimer.Start();
      }

      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "ExecutivePlayCommand() End");
    }
    #endregion
    #region 更新間隔-1ステップ
    /// <summary>
    /// 更新間隔-1ステップ
    /// </summary>
    /// <param name="areaNo">指定エリア</param>
    public void SpeedupUpdateInterval(int areaNo)
    {
      APLog.Print(
          "ImageAreaUC",
          APLog.LogLevel.Debug,
          "SpeedupUpdateInterval() Start area=" + areaNo.ToString());
      // A cameraID of 0 leaves the area untouched. areaNo indexes _area directly, so it must be
      // within bounds.
      if (this._area[areaNo].imageInfo.cameraID != 0)
      {
        // This lookup goes through EquipmentManager with the area's equipmentID, not through
        // CommandManager per group, and StepUp takes no controls.
        CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, COMMANDNAME_PLAY);
        if (commandInfo.CommandStatus == CommandStatus.Executable)
        {
          (commandInfo.Command as IPlay).StepUp();
        }
      }
      APLog.Print(
          "ImageAreaUC",
          APLog.LogLevel.Debug,
          "SpeedupUpdateInterval() End area=" + areaNo.ToString());
    }
    #endregion

    #region 更新間隔+1ステップ
    /// <summary>
    /// 更新間隔+1ステップ
    /// </summary>
    /// <param name="areaNo">指定エリア</param>
    public void SpeedDownUpdateInterval(int areaNo)
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "SpeedDownUpdateInterval() Start area=" + areaNo.ToString());
      if (this._area[areaNo].imageInfo.cameraID != 0)
      {
        // The checks are the same as in SpeedupUpdateInterval, ending in StepDown on that
        // equipment's play command.
        CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(this._area[areaNo].imageInfo.equipmentID, COMMANDNAME_PLAY);
        if (commandInfo.CommandStatus == CommandStatus.Executable)
        {
          (commandInfo.Command as IPlay).StepDown();
        }
      }
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "SpeedDownUpdateInterval() End area=" + areaNo.ToString());

    }
    #endregion

    #region CamIDテキスト取得
    /// <summary>
    /// CamIDテキスト取得
    /// </summary>
    /// <param name="inputText">入力テキスト</param>
    /// <returns>テキスト表示判定結果</returns>
    public TextRet GetSelectAreaCameraText(out string inputText)
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "GetSelectAreaCameraText()");

      // inputText is preset to empty, so every path that returns ExErrText also leaves an empty
      // string.
      inputText = "";

      // Text is read only during Play or PlaySD; Stop returns ExErrText.
      if (_playState == PlayStateType.Play
        || _playState == PlayStateType.PlaySD)
      {

        // _selectPositon picks the selected area. A missing control or an equipment ID of 0 counts
        // as no camera.
        IVideoActiveX selectVideo = this.GetIVideoActiveXOfSpecifiedArea(this._selectPositon);

        if (selectVideo != null
           && selectVideo.EquipmentId != 0)
        {
          CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(selectVideo.EquipmentId, COMMANDNAME_TEXT);
          if (commandInfo.CommandStatus == CommandStatus.Executable)
          {
            // On success, both the result and the text come straight from that equipment's IText
            // command.
            return (commandInfo.Command as IText).GetText(selectVideo, out inputText);
          }
        }
      }
      return TextRet.ExErrText;
    }
    #endregion

    #region CamIDテキスト設定
    /// <summary>
    /// CamIDテキスト設定
    /// </summary>
    /// <param name="inputText">入力テキスト</param>
    public void SetSelectAreaCameraText(string inputText)
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "SetSelectAreaCameraText()");

      // Unlike reading, writing does not check _playState. It needs only a selected control with a
      // nonzero equipment ID and an executable text command.
      IVideoActiveX selectVideo = this.GetIVideoActiveXOfSpecifiedArea(this._selectPositon);

      if (selectVideo != null
         && selectVideo.EquipmentId != 0)
      {
        CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(selectVideo.EquipmentId, COMMANDNAME_TEXT);
        if (commandInfo.CommandStatus == CommandStatus.Executable)
        {
          (commandInfo.Command as IText).SetText(selectVideo, inputText);
        }
      }
    }
    #endregion

    #region 記録開始あて
    /// <summary>
    /// マルチ表示エリアの記録開始要求
    /// </summary>
    public void RecordingStart()
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "RecordingStart()");

      // Record start is requested for each group with a nonzero equipment ID. Groups whose record
      // command is not executable are skipped without error.
      List<VideoCtrs> videoCtrList = this.GetVideoCtrList();

      foreach (VideoCtrs videoCtrs in videoCtrList)
      {
        if (videoCtrs.EquipmentId != 0)
        {
          CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(videoCtrs.EquipmentId, COMMANDNAME_RECORD);
          if (commandInfo.CommandStatus == CommandStatus.Executable)
          {
            (commandInfo.Command as IRecord).RecordStart();
          }
          commandInfo = null;
        }
      }
      videoCtrList.Clear();
      videoCtrList = null;
    }
    #endregion

    #region 記録停止あて
    /// <summary>
    /// マルチ表示エリアの記録停止要求
    /// </summary>
    public void RecordingStop()
    {
      APLog.Print(
        "ImageAreaUC",
        APLog.LogLevel.Debug,
        "RecordingStop()");

      // The traversal is the same as in RecordingStart, but each executable group receives
      // RecordStop.
      List<VideoCtrs> videoCtrList = this.GetVideoCtrList();

      foreach (VideoCtrs videoCtrs in videoCtrList)
      {
        if (videoCtrs.EquipmentId != 0)
        {
          CommandInfo commandInfo = EquipmentManager.Instance.QueryCommand(videoCtrs.EquipmentId, COMMANDNAME_RECORD);
          if (commandInfo.CommandStatus == CommandStatus.Executable)
          {
            (commandInfo.Command as IRecord).RecordStop();
          }
          commandInfo = null;
        }
      }
      videoCtrList.Clear();
      videoCtrList = null;
    }
    #endregion
  }
}
