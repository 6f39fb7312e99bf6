// Stand-in for ASM970.control.GUI.FMPanel.FaceMatching.UCFaceMatchingBase (the face-matching panel of another product,
// whose engine and face server client are not in the repository): a plain panel that keeps the settings the operator
// client gives it, the alarms it is sent and the face images it is asked to show; it talks to no face server, so it
// raises no video-control or alarm event of its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using ASM970.control.GUI.FMPanel.FaceMatching.Pages;
using ASM970.control.GUI.FMPanel.FaceMatching.Server;
using ASM970.control.GUI.FMPanel.Genetec.Sdk.Entities;
using static ASM970.control.GUI.FMPanel.FaceMatching.UserControls.UCKnowWhoSearch;

namespace ASM970.control.GUI.FMPanel.FaceMatching
{
    /// <summary>
    /// 顔照合パネル
    /// </summary>
    public class UCFaceMatchingBase : UserControl, IDisposable
    {
        private int _selectedTab;

        /// <summary>映像操作(再生)の要求</summary>
        public event VideoControlEventHandler VideoControl;
        /// <summary>顔照合アラーム</summary>
        public event EventHandler FaceMatchingAlarmEvent;

        /// <summary>アラーム自動表示</summary>
        public bool AlarmAutoChange { get; set; }
        /// <summary>類似度を表示するか</summary>
        public bool SimilarityVisibled { get; set; }
        /// <summary>サムネイルつまみ位置</summary>
        public int ThumbSlideValue { get; set; }
        /// <summary>レポートページを表示するか</summary>
        public bool ReportPageVisibled { get; set; }
        /// <summary>起動時のページ</summary>
        public int StartPage { get; set; }
        /// <summary>最新アラームを取得するか</summary>
        public bool GetLatestAlarm { get; set; }
        /// <summary>アラーム削除の確認をするか</summary>
        public bool ConfirmAlmDel { get; set; }
        /// <summary>アラームを完全に削除するか</summary>
        public bool IsAlarmDeletePerfectry { get; set; }
        /// <summary>アラームを隠すか</summary>
        public bool IsAlarmHide { get; set; }
        /// <summary>アラームの感度を上げるか</summary>
        public bool IsAlarmIncreaseSensitivity { get; set; }
        /// <summary>要注意人物リストを表示するか</summary>
        public bool CautionFaceListEnable { get; set; }
        /// <summary>アラーム画像に顔枠を表示するか</summary>
        public bool DispFaceFrame { get; set; }
        /// <summary>年齢・性別を表示するか</summary>
        public bool AgeGenderEnable { get; private set; }
        /// <summary>言語</summary>
        public int Culture { get; private set; }
        /// <summary>日付の表示方法</summary>
        public int DayType { get; private set; }
        /// <summary>時刻の表示方法</summary>
        public int TimeType { get; private set; }
        /// <summary>ロゴ画像</summary>
        public BitmapImage Logo { get; private set; }
        /// <summary>未登録ロゴの表示</summary>
        public bool UnregLogo { get; private set; }
        /// <summary>連携サーバー・カメラ</summary>
        public List<Entity> Entities { get; } = new List<Entity>();
        /// <summary>受けたアラーム(RTAlarm)</summary>
        public ArrayList Alarms { get; } = new ArrayList();
        /// <summary>削除を受けたアラーム(RTAlarmDel)</summary>
        public ArrayList DeletedAlarms { get; } = new ArrayList();
        /// <summary>表示する顔画像(番号ごと)</summary>
        public Dictionary<int, BitmapImage> FaceImages { get; } = new Dictionary<int, BitmapImage>();
        /// <summary>通信中か</summary>
        public bool IsOpen { get; private set; }

        public void SelectTab(int tab) { _selectedTab = tab; }
        public int GetSelectedTab() { return _selectedTab; }
        public void SetAgeGenderEnable(bool enable) { AgeGenderEnable = enable; }
        public void SetDispLorvolinLogo2(BitmapImage image) { Logo = image; }
        public void SetDispLorvolinLogo() { Logo = null; }
        public void SetUnregLorvolinLogoFlag() { UnregLogo = true; }
        public void SetCulture(int langType) { Culture = langType; }
        public void SetDayFormat(int dayType, int timeType) { DayType = dayType; TimeType = timeType; }
        public void SetupDataFromXML() { Entities.Clear(); }

        public void SetupDataFromASM200(List<Entity> entities, IFaceMatchingBase owner)
        {
            Entities.Clear();
            Entities.AddRange(entities);
            IsOpen = true;
        }

        public void ASF900VersionCheck() { }
        public void AlarmListInit() { Alarms.Clear(); }
        public void InitCalendar() { }
        public void Dispose() { IsOpen = false; }
        public void OpeClose() { IsOpen = false; }
        public void ThisFaceTo1Click(object sender, TimelineIconContextMenuEventArgs e) { }
        public void ThisFaceTo2Click(object sender, TimelineIconContextMenuEventArgs e) { }

        public void SetFaceImage(int imageNumber, BitmapImage image, string text, KnowWhoData data)
        {
            FaceImages[imageNumber] = image;
        }

        public void SetKnowWhoImage(BitmapImage image, int imageNumber, KnowWhoData data)
        {
            FaceImages[imageNumber] = image;
        }

        public void RTAlarmReceived(object sender, RTAlarmEventArgs e)
        {
            Alarms.AddRange(e.Alarms);
        }

        public void RTAlarmDeleteReceived(object sender, RTAlarmEventArgs e)
        {
            DeletedAlarms.AddRange(e.Alarms);
        }
    }
}
