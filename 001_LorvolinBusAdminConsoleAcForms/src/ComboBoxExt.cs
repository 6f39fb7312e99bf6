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
        /// <summary>
        /// 表示文字列と内部値の組
        /// </summary>
        private class Item
        {
            public readonly int Value;
            public readonly string Text;

            public Item(int value, string text)
            {
                Value = value;
                Text = text;
            }

            public override string ToString()
            {
                return Text;
            }
        }

        public ComboBoxExt()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 項目を追加する
        /// </summary>
        /// <param name="internalVal">内部値</param>
        /// <param name="text">表示文字列</param>
        public void Add(int internalVal, string text)
        {
            Items.Add(new Item(internalVal, text));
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
            Item item = SelectedItem as Item;
            if (null == item)
            {
                return -1;
            }
            return item.Value;
        }

        /// <summary>
        /// 内部値が一致する項目を選択する（無ければ未選択にする）
        /// </summary>
        public void SetInternalVal(int internalVal)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                Item item = Items[i] as Item;
                if (null != item && item.Value == internalVal)
                {
                    SelectedIndex = i;
                    return;
                }
            }
            SelectedIndex = -1;
        }

        /// <summary>
        /// 項目を別のコンボボックスからコピーする
        /// </summary>
        public void CopyItems(ComboBoxExt source)
        {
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
            combo.CopyItems(this);
            return combo;
        }
    }
}
