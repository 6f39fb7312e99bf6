using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PersonRegist.Const;

namespace PersonRegist
{
    /// <summary>
    /// 来訪者の簡易登録画面
    /// </summary>
    public class UCSimplePersonRegist : UCWindowBase
    {
        //簡易登録設定ボタン
        public Button camSetupButton = new Button { Content = "Setup", Width = 100, Margin = new Thickness(10), HorizontalAlignment = HorizontalAlignment.Right };

        //コンストラクタ（areaEnable：エリア情報あり、areas：エリア一覧）
        public UCSimplePersonRegist(bool areaEnable, List<SaveArea> areas)
        {
            Title = "PersonRegist";
            StackPanel panel = new StackPanel { Width = 400, Margin = new Thickness(10) };
            if (areaEnable && areas != null)
            {
                panel.Children.Add(new ComboBox { Margin = new Thickness(4), DisplayMemberPath = "area_name", ItemsSource = areas });
            }
            panel.Children.Add(camSetupButton);
            Content = panel;
        }
    }
}
