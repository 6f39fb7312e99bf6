/*
 * Holds the audio state read back from a camera: audio mode, output state, network microphone
 * identifier, and whether the read succeeded. A new instance starts as a failed read with audio
 * and output Off and an empty identifier, so code that fills it only on success leaves a
 * failed-looking object when the read does not complete.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
    /// <summary>
    /// カメラの動作状態情報
    /// </summary>
    public class CameraAudioInfo
    {
        private AudioMode _audioMode;
        private OutStatus _outStatus;
        private String _outUid;
        /// <summary>
        /// Both the field initializer and the constructor set Ng. The result stays failed until a
        /// caller assigns Result explicitly.
        /// </summary>
        private CameraAudioResult _cameraStatusResult = CameraAudioResult.Ng;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraAudioInfo()
        {
            _cameraStatusResult = CameraAudioResult.Ng;
            _audioMode = Equipments.AudioMode.Off;
            _outStatus = Equipments.OutStatus.Off;
            // Empty rather than null, so OutUid can be read without a null check unless a caller
            // later assigns null through the setter.
            _outUid = String.Empty;
        }

        /// <summary>
        /// 音声モード
        /// </summary>
        public AudioMode AudioMode
        {
            get
            {
                return _audioMode;
            }
            set
            {
                _audioMode = value;
            }
        }

        /// <summary>
        /// 音声出力状態
        /// </summary>
        public OutStatus OutStatus
        {
            get
            {
                return _outStatus;
            }
            set
            {
                _outStatus = value;
            }
        }

        /// <summary>
        /// 取得の成否状態
        /// </summary>
        public CameraAudioResult Result
        {
            get
            {
                return _cameraStatusResult;
            }
            set
            {
                _cameraStatusResult = value;
            }
        }

        /// <summary>
        /// ネットワークマイクのID
        /// </summary>
        public String OutUid
        {
            get
            {
                return _outUid;
            }
            set
            {
                _outUid = value;
            }
        }
    }
}
