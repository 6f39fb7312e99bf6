/*
 * Lists alarm log rows for a chosen time range in a WinForms window. Two pickers set the range,
 * and the Report button calls ShowReport. ShowReport queries
 * ASDBRemoteObjectWrapper.GetAlarmReportLog, fills a four-column list and puts the count returned
 * by the query in a label. Nothing is loaded until Report is clicked.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvolin.Bus.Asx.FW.APLogLib;
using Lorvolin.Bus.Asx.FW.DateLib;
using Lorvolin.Bus.Asx.Logic.ASDBRemoteObject;
using Lorvolin.Bus.Asx.Logic.DataModel.OperationDataModel;

namespace Lorvolin.Bus.Asx.Gui.ASM300AP.Dialogs
{
    /// <summary>
    /// アラームレポート（期間を指定して全機器のアラームログを一覧表示する）
    /// </summary>
    public class AlarmReportForm : Form
    {
        private DateTimePicker _startPicker;
        private DateTimePicker _endPicker;
        private ListView _listView;
        private Label _countLabel;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AlarmReportForm()
        {
            Text = "Alarm Report";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(720, 480);

            FlowLayoutPanel condition = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 36 };
            // DateTime.Today is midnight, so the default range runs from midnight seven days ago
            // to the moment the form was built.
            _startPicker = new DateTimePicker() { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy/MM/dd HH:mm", Value = DateTime.Today.AddDays(-7) };
            _endPicker = new DateTimePicker() { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy/MM/dd HH:mm", Value = DateTime.Now };
            Button report = new Button() { Text = "Report", AutoSize = true };
            report.Click += (sender, e) => ShowReport();
            _countLabel = new Label() { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            condition.Controls.AddRange(new Control[] { _startPicker, new Label() { Text = "-", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, _endPicker, report, _countLabel });

            _listView = new ListView() { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            _listView.Columns.Add("Date", 150);
            _listView.Columns.Add("Equipment", 80);
            _listView.Columns.Add("Camera", 80);
            _listView.Columns.Add("Alarm", 380);

            // The list is added before the condition panel because WinForms docks the last-added
            // control first. The panel takes the top 36 pixels and the list fills the rest.
            Controls.Add(_listView);
            Controls.Add(condition);
        }

        /// <summary>
        /// 期間内のアラームログを取得して表示する
        /// </summary>
        private void ShowReport()
        {
            // The list is cleared before querying, so a failed or throwing query leaves it empty
            // while the count label keeps its earlier text.
            _listView.Items.Clear();
            Collection<LogInfoModel> logData = new Collection<LogInfoModel>();
            int logCount = 0;
            try
            {
                // ToUniversalTime converts the picker values, read as local time, to UTC. Two
                // empty collections are passed as the first two arguments, and a non-zero return
                // ends the method without any message.
                if (ASDBRemoteObjectWrapper.GetAlarmReportLog(new Collection<int>(), new Collection<string>(),
                        _startPicker.Value.ToUniversalTime(), _endPicker.Value.ToUniversalTime(), ref logData, ref logCount) != 0)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                APLog.Print("AlarmReportForm", APLog.LogLevel.ERROR, "ShowReport() ex=" + ex.Message);
                return;
            }

            foreach (LogInfoModel log in logData)
            {
                // Each row's time is turned back into display form through AsDateTime, using that
                // row's own time zone and summer-time flag.
                ListViewItem item = new ListViewItem(new AsDateTime(log.OutbreakTime, log.TimeZone, log.SummerTimeFlag).ToString());
                item.SubItems.Add(log.EquipmentId.ToString());
                item.SubItems.Add(log.CameraId.ToString());
                item.SubItems.Add(log.LogContents);
                _listView.Items.Add(item);
            }
            // The label shows the logCount value filled in by the query; it does not count the
            // list items.
            _countLabel.Text = logCount.ToString();
        }
    }
}
