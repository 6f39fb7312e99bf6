/*
 * Shows registered faces read-only, one "ID name" line each, filled from
 * CommonUtil.GetFaceList(null) when the window loads. An area combo box listing area_name is added
 * above the list only when areaEnable is true and areas is not null.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PersonRegist.Const;

namespace PersonRegist
{
    /// <summary>
    /// 登録済みの顔の一覧画面
    /// </summary>
    public class UCListRegisterdFaceWindow : UCWindowBase
    {
        private ListBox lstFace = new ListBox { Width = 400, Height = 300, Margin = new Thickness(10) };

        //コンストラクタ（areaEnable：エリア情報あり、areas：エリア一覧）
        public UCListRegisterdFaceWindow(bool areaEnable, List<SaveArea> areas)
        {
            Title = "PersonRegist";
            StackPanel panel = new StackPanel();
            if (areaEnable && areas != null)
            {
                ComboBox cmbArea = new ComboBox { Margin = new Thickness(10), DisplayMemberPath = "area_name", ItemsSource = areas };
                panel.Children.Add(cmbArea);
            }
            panel.Children.Add(lstFace);
            Content = panel;
            Loaded += (s, e) => showFaceList();
        }

        //登録済みの顔を表示
        private void showFaceList()
        {
            foreach (dynamic face in CommonUtil.GetFaceList(null))
            {
                // For example, ID "7" and name "Guest" become the line "7 Guest".
                lstFace.Items.Add((string)face.rt_alarm_matching_info_id + " " + (string)face.name);
            }
        }
    }
}
