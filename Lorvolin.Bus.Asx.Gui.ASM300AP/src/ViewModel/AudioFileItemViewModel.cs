/*
 * Represents one audio file row for data binding. Most display properties raise PropertyChanged
 * when assigned. Name, Comment and Volume also track whether they differ from a remembered
 * baseline, kept in lastValues under the property's name. The first differing assignment to each
 * of these records the baseline without flagging anything, and later assignments set the matching
 * IsMody flag to whether the new value differs from that baseline. IsAnyModified combines the
 * three flags, and ChangeLastValue adopts the current values as the new baseline and clears the
 * flags, so the row then reads as unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Lorvolin.Bus.Asx.Gui.ASM300AP.Commands;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.ViewModel
{
    public class AudioFileItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// No, AudioDuration and IpAddress only store the value and raise no notification, so a
        /// binding keeps whatever it read first until it is refreshed some other way.
        /// </summary>
        public int No
        {
            get { return _no; }
            set { _no = value; }
        }

        public string Name
        {
            get { return name; }
            set
            {
                // An equal value returns here before notification and tracking run, so
                // re-assigning the same text never flips IsModyName; because the field starts as
                // null, an initial null assignment records no baseline either.
                if (name == value)
                {
                    return;
                }
                name = value;
                // Notification for Name is raised before the flag below is updated, so a Name
                // listener that reads IsModyName still sees the previous flag until IsModyName
                // raises its own notification.
                OnPropertyChanged("Name");

                // 前回と値を比較する
                if (lastValues.TryGetValue("Name", out var lastValue))
                {
                    // The comparison is against the stored baseline, not the previous value: with
                    // baseline "A", setting "B" makes IsModyName true, and then setting "A" again
                    // makes it false.
                    if (!Equals(value, lastValue))
                    {
                        lastName = value;
                        IsModyName = true;
                    }
                    else
                    {
                        IsModyName = false;
                    }
                }
                else
                {
                    // 初回に必ず保存しておく
                    lastValues["Name"] = value;
                }
            }
        }

        /// <summary>
        /// FileName, PlayTime, DisplayFileSize and FileSize notify on every assignment, even when
        /// the value is unchanged, and take no part in modification tracking.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                OnPropertyChanged("FileName");
            }
        }

        public string Comment
        {
            get { return comment; }
            set
            {
                // Uses the same early return and baseline scheme as Name, tracked under the
                // "Comment" key and reported through IsModyComment.
                if (comment == value)
                {
                    return;
                }
                comment = value;
                OnPropertyChanged("Comment");

                // 前回と値を比較する
                if (lastValues.TryGetValue("Comment", out var lastValue))
                {
                    if (!Equals(value, lastValue))
                    {
                        lastComment = value;
                        IsModyComment = true;
                    }
                    else
                    {
                        IsModyComment = false;
                    }
                }
                else
                {
                    // 初回に必ず保存しておく
                    lastValues["Comment"] = value;
                }
            }
        }

        public string PlayTime
        {
            get { return playTime; }
            set 
            {
                playTime = value;
                OnPropertyChanged("PlayTime");
            }
        }

        public string DisplayFileSize
        {
            get {   return displayFileSize;   }
            set
            {
                displayFileSize = value;
                OnPropertyChanged("DisplayFileSize");
            }
        }

        /// <summary>
        /// FileSize and DisplayFileSize are set independently; assigning one does not update the
        /// other.
        /// </summary>
        public long FileSize
        {
            get { return fileSize; }
            set
            {
                fileSize = value;
                OnPropertyChanged("FileSize");
            }
        }

        public string Volume
        {
            get { return volume; }
            set 
            {
                // Volume is tracked as text, so the comparison is textual: with baseline "10",
                // setting "010" marks IsModyVolume true even though the number is the same.
                if (volume == value)
                {
                    return;
                }
                volume = value;
                OnPropertyChanged("Volume");

                // 前回と値を比較する
                if (lastValues.TryGetValue("Volume", out var lastValue))
                {
                    if (!Equals(value, lastValue))
                    {
                        lastVolume = value;
                        IsModyVolume = true;
                    }
                    else
                    {
                        IsModyVolume = false;
                    }
                }
                else
                {
                    // 初回に必ず保存しておく
                    lastValues["Volume"] = value;
                }
            }
        }

        /// <summary>
        /// Like No and IpAddress, this has no notification.
        /// </summary>
        public TimeSpan AudioDuration
        {
            get { return audioDuration; }
            set { audioDuration = value; }
        }

        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }

        public Brush BtnPlayForeground
        {
            get { return btnPlayForeground; }
            set 
            {
                btnPlayForeground = value;
                OnPropertyChanged("BtnPlayForeground");
            }
        }

        public Brush BtnStopForeground
        {
            get { return btnStopForeground; }
            set
            {
                btnStopForeground = value;
                OnPropertyChanged("BtnStopForeground");
            }
        }
        /// <summary>
        /// These auto-properties raise no notification, unlike the foreground brushes above, so a
        /// change made after binding is not pushed to the view.
        /// </summary>
        public Brush BtnPlayBackground { get; set; }
        public Brush BtnStopBackground { get; set; }

        public bool CmbBoxIsEnabled
        {
            get { return cmbBoxIsEnabled; }
            set 
            {
                cmbBoxIsEnabled = value;
                OnPropertyChanged("CmbBoxIsEnabled");
            }
        }

        public bool BtnPlayIsEnabled
        {
            get { return btnPlayIsEnabled; }
            set 
            {
                btnPlayIsEnabled = value;
                OnPropertyChanged("BtnPlayIsEnabled");
            }
        }

        public bool BtnStopIsEnabled
        {
            get { return btnStopIsEnabled; }
            set 
            {
                btnStopIsEnabled = value;
                OnPropertyChanged("BtnStopIsEnabled");
            }
        }

        public bool BtnDeleteIsEnabled
        {
            get { return btnDeleteIsEnabled; }
            set 
            {
                btnDeleteIsEnabled = value;
                OnPropertyChanged("BtnDeleteIsEnabled");
            }
        }

        /// <summary>
        /// This is a plain auto-property with no notification, unlike the other IsEnabled
        /// properties.
        /// </summary>
        public bool BtnRegisterIsEnabled { get; set; }

        /// <summary>
        /// Each IsMody flag notifies on every assignment, including when the Name, Comment or
        /// Volume setter writes false over false.
        /// </summary>
        public bool IsModyName
        {
            get => isModyName; 
            set
            {
                isModyName = value;
                OnPropertyChanged("IsModyName");
            }
        }

        public bool IsModyComment
        {
            get => isModyComment; 
            set
            {
                isModyComment = value;
                OnPropertyChanged("IsModyComment");
            }
        }
        public bool IsModyVolume
        {
            get => isModyVolume;
            set
            {
                isModyVolume = value;
                OnPropertyChanged("IsModyVolume");
            }
        }

        /// <summary>
        /// The commands are assigned from outside and stay null until then.
        /// </summary>
        public AudioFileCommand RegisterCommand { get; set; }

        public AudioFileCommand PlayCommand { get; set; }

        public AudioFileCommand StopCommand { get; set; }
        
        public AudioFileCommand DeleteCommand { get; set; }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters in this class pass explicit names, so the CallerMemberName default applies
        /// only when a caller omits the argument.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// This holds the baselines under the keys "Name", "Comment" and "Volume". A missing key
        /// means that property has not yet received a non-equal value.
        /// </summary>
        private readonly Dictionary<string, object> lastValues = new Dictionary<string, object>();
        private string lastName;
        private string lastComment;
        private string lastVolume;
        private int _no;
        private string name;
        private string fileName;
        private string comment;
        private string playTime;
        private string displayFileSize;
        private long fileSize;
        private string volume;
        private TimeSpan audioDuration;
        private string ipAddress;
        private Brush btnPlayForeground;
        private Brush btnStopForeground;
        private bool cmbBoxIsEnabled;
        private bool btnPlayIsEnabled;
        private bool btnStopIsEnabled;
        private bool btnDeleteIsEnabled;
        private bool isModyName;
        private bool isModyComment;
        private bool isModyVolume;

        // 変更されたかどうかを判定する
        public bool IsAnyModified()
        {
            // This is true when at least one of Name, Comment or Volume currently differs from its
            // baseline.
            return IsModyName || IsModyComment || IsModyVolume;
        }

        // 変更なしの状態に維持する
        public void ChangeLastValue()
        {
            // 変更あり⇒なしに変わったら、即時に値上書きする
            if(IsModyName)
            {
                // Only flagged properties are re-baselined. An unflagged property keeps its
                // baseline, which already equals its current value, or stays without one if it was
                // never assigned.
                lastValues["Name"] = name;
                IsModyName= false;
            }
            if (IsModyComment)
            {
                lastValues["Comment"] = comment;
                IsModyComment = false;
            }
            if (IsModyVolume)
            {
                lastValues["Volume"] = volume;
                IsModyVolume = false;
            }
        }

    }
}
