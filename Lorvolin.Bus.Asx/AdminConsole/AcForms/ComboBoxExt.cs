/*
 * Combo box whose entries pair an integer with display text, so callers select and read entries by
 * that integer rather than by index. Clone and CopyItems build look-alike combos that share the
 * same entry objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lorvolin.Bus.AdminConsole.AcForms
{
    /// <summary>
    /// 内部値（プロパティ値）付きの項目を持つコンボボックス
    /// </summary>
    public class ComboBoxExt : ComboBox
    {
        public ComboBoxExt()
        {
            // DropDownList blocks free typing, so SelectedItem is always one of Items or null.
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 項目を追加する
        /// </summary>
        /// <param name="internalVal">内部値</param>
        /// <param name="text">表示文字列</param>
        public void Add(int internalVal, string text)
        {
            Items.Add(new ComboItemInfo(internalVal, text));
        }

        /// <summary>
        /// 項目（ComboItemInfo 等）をそのまま追加する
        /// </summary>
        public void Add(object item)
        {
            Items.Add(item);
        }

        /// <summary>
        /// 全項目を削除する
        /// </summary>
        public void Clear()
        {
            Items.Clear();
        }

        /// <summary>
        /// 選択中の項目の内部値を取得する（未選択は -1）
        /// </summary>
        public int GetInternalVal()
        {
            // Entries added through Add(object) that are not ComboItemInfo also read as -1, so -1
            // can't be told apart from no selection or from an entry whose value is -1.
            ComboItemInfo item = SelectedItem as ComboItemInfo;
            if (null == item)
            {
                return -1;
            }
            return item.Value;
        }

        /// <summary>
        /// 内部値が一致する項目を選択する（無ければ未選択にする）
        /// </summary>
        /// <returns>true:一致する項目があった</returns>
        public bool SetInternalVal(int internalVal)
        {
            // When several entries have the same value, the first match wins.
            for (int i = 0; i < Items.Count; i++)
            {
                ComboItemInfo item = Items[i] as ComboItemInfo;
                if (null != item && item.Value == internalVal)
                {
                    SelectedIndex = i;
                    return true;
                }
            }
            // If nothing matches, the selection is cleared rather than left as it was.
            SelectedIndex = -1;
            return false;
        }

        /// <summary>
        /// 項目を別のコンボボックスからコピーする
        /// </summary>
        public void CopyItems(ComboBoxExt source)
        {
            // The same item objects are added, not copies, so changing an entry's Text shows in
            // both combos.
            Items.Clear();
            foreach (object item in source.Items)
            {
                Items.Add(item);
            }
        }

        /// <summary>
        /// 表示設定と項目を写した新しいコンボボックスを作る
        /// </summary>
        public ComboBoxExt Clone()
        {
            ComboBoxExt combo = new ComboBoxExt();
            combo.DropDownStyle = DropDownStyle;
            combo.Font = Font;
            combo.Size = Size;
            combo.FormattingEnabled = FormattingEnabled;
            combo.IntegralHeight = IntegralHeight;
            combo.DropDownHeight = DropDownHeight;
            combo.MaxDropDownItems = MaxDropDownItems;
            combo.Enabled = Enabled;
            // The clone gets the entries but no selection, position, parent or event handlers.
            combo.CopyItems(this);
            return combo;
        }
    }
}
