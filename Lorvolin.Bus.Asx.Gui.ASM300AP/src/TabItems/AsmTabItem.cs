/*
 * Base class for the application's tabs. It keeps the settings types a tab reacts to and whether
 * the tab can be dragged out into its own window. Owners call the public Exec methods for drag
 * start and end, parent window move, size, scale and close, tab close and settings change. Each of
 * these writes the tab's runtime type name to the log at Info level and then forwards the call to
 * a protected delegate that a subclass assigns in its constructor. If that delegate is unset the
 * call does nothing, and ExecTabClosing returns false. WPF selection changes are passed on through
 * this class's own Selected and Unselected events.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.TabItems
{
    using Lorvolin.Bus.Asx.FW.APLogLib;
    using System.Collections.Generic;
    using System.Windows.Controls;

    /// <summary>
    /// 操作タブビュー
    /// </summary>
    public class AsmTabItem : TabItem
    {
        //-------------------------------------------
        // プロパティ
        //-------------------------------------------
        /// <summary>
        /// コンテンツ設定値(リスト)
        /// </summary>
        public List<SettingsType> SettingsTypeList { get; private set; }

        /// <summary>
        /// タブドラッグ可能か
        /// </summary>
        public bool IsWindowable { get; private set; }

        /// <summary>
        /// タブが選択された（中身のリスト等の選択は含まない）
        /// </summary>
        public event System.Windows.RoutedEventHandler Selected;

        /// <summary>
        /// タブの選択が外れた
        /// </summary>
        public event System.Windows.RoutedEventHandler Unselected;

        /// <summary>
        /// The base handling runs first, then subscribers get this tab as sender together with the
        /// same routed arguments.
        /// </summary>
        protected override void OnSelected(System.Windows.RoutedEventArgs e)
        {
            base.OnSelected(e);
            Selected?.Invoke(this, e);
        }

        /// <summary>
        /// This mirrors OnSelected, so a handler attached to both events is called on every change
        /// of selection.
        /// </summary>
        protected override void OnUnselected(System.Windows.RoutedEventArgs e)
        {
            base.OnUnselected(e);
            Unselected?.Invoke(this, e);
        }

        //-------------------------------------------
        // デリゲート型
        //-------------------------------------------
        /// <summary>
        /// タブドラッグ開始
        /// </summary>
        /// <param name="isSelected">選択中か</param>
        protected delegate void DelegateDragStarted(bool isSelected);

        /// <summary>
        /// タブドラッグ終了
        /// </summary>
        /// <param name="isSelected">選択中か</param>
        protected delegate void DelegateDragCompleted(bool isSelected);

        /// <summary>
        /// ウィンドウ移動付随
        /// </summary>
        protected delegate void DelegateParentMoving();

        /// <summary>
        /// ウィンドウサイズ変更付随
        /// </summary>
        protected delegate void DelegateParentSizing();

        /// <summary>
        /// ウィンドウスケール変更付随
        /// </summary>
        protected delegate void DelegateParentScaling(double scale);

        /// <summary>
        /// ウィンドウクロージング
        /// </summary>
        protected delegate void DelegateParentClosing();

        /// <summary>
        /// タブアイテム終了(タブを閉じる時)
        /// </summary>
        /// <returns>終了/終了せず</returns>
        protected delegate bool DelegateTabClosing(bool bMessageCheck);

        /// <summary>
        /// 設定情報が変更された時
        /// </summary>
        /// <param name="type">変更されたSettingsType</param>
        protected delegate void DelegateSettingsChanged(SettingsType type);

        //-------------------------------------------
        // デリゲートキャッシュ
        //-------------------------------------------
        /// <summary>
        /// タブドラッグ開始時デリゲート
        /// </summary>
        protected DelegateDragStarted TabDragStarted;

        /// <summary>
        /// タブドラッグ終了時デリゲート
        /// </summary>
        protected DelegateDragCompleted TabDragCompleted;

        /// <summary>
        /// 親ウィンドウ移動デリゲート
        /// </summary>
        protected DelegateParentMoving ParentMoving;

        /// <summary>
        /// 親ウィンドウサイズ変更時デリゲート
        /// </summary>
        protected DelegateParentSizing ParentSizing;

        /// <summary>
        /// 親ウィンドウスケール変更時デリゲート
        /// </summary>
        protected DelegateParentScaling ParentScaling;

        /// <summary>
        /// 親ウィンドウ終了時デリゲート
        /// </summary>
        protected DelegateParentClosing ParentClosing;

        /// <summary>
        /// タブアイテム終了時デリゲート
        /// </summary>
        protected DelegateTabClosing TabClosing;

        /// <summary>
        /// 設定値変更デリゲート
        /// </summary>
        protected DelegateSettingsChanged SettingsChanged;

        //---------------------------------------------
        // コンストラクタ
        //---------------------------------------------
        public AsmTabItem(List<SettingsType> settingsTypeList, bool isWindowable)
        {
            // The list reference is stored as given, not copied, so each subclass hands every
            // instance the same static list.
            this.SettingsTypeList = settingsTypeList;
            this.IsWindowable = isWindowable;
        }

        //---------------------------------------------
        // 値変更通知アクセサメソッド
        //---------------------------------------------

        /// <summary>
        /// ExecDragStarted
        /// </summary>
        public void ExecDragStarted()
        {
            // Only the runtime type name is logged, so every Exec method on a given tab writes the
            // same message text.
            APLog.PrintEx(
                "ASM300",
                APLog.LogLevel.Info,
                this.GetType().ToString()
            );
            // The tab's selection state at the moment of the call is passed on, so the content can
            // tell whether the dragged tab was the active one.
            this.TabDragStarted?.Invoke(this.IsSelected);
        }

        /// <summary>
        /// ExecDragCompleted
        /// </summary>
        public void ExecDragCompleted()
        {
            APLog.PrintEx(
                "ASM300",
                APLog.LogLevel.Info,
                this.GetType().ToString()
            );
            // As with drag start, the value is IsSelected as it is at the end of the drag.
            this.TabDragCompleted?.Invoke(this.IsSelected);
        }

        /// <summary>
        /// ExecParentMoving
        /// </summary>
        public void ExecParentMoving()
        {
            APLog.PrintEx(
                "ASM300",
                APLog.LogLevel.Info,
                this.GetType().ToString()
            );
            // If a subclass did not assign this slot, the null-conditional call makes the move
            // notification a no-op.
            this.ParentMoving?.Invoke();
        }

        /// <summary>
        /// ExecParentSizing
        /// </summary>
        public void ExecParentSizing()
        {
            APLog.PrintEx(
                "ASM300",
                APLog.LogLevel.Info,
                this.GetType().ToString()
            );
            // Like the move notification, this is a no-op when no sizing handler is assigned.
            this.ParentSizing?.Invoke();
        }

        /// <summary>
        /// ExecParentScaling
        /// </summary>
        public void ExecParentScaling(double scale)
        {
            APLog.PrintEx(
                "ASM300",
                APLog.LogLevel.Info,
                this.GetType().ToString()
            );
            // The scale value reaches the content unchanged; this class does not check its range.
            this.ParentScaling?.Invoke(scale);
        }

        /// <summary>
        /// ExecParentClosing
        /// </summary>
        public void ExecParentClosing()
        {
            APLog.PrintEx(
                "ASM300",
                APLog.LogLevel.Info,
                this.GetType().ToString()
            );
            // This only forwards the close notice; closing itself is not blocked or delayed here.
            this.ParentClosing?.Invoke();
        }

        /// <summary>
        /// ExecTabClosing
        /// </summary>
        /// <returns>Close成功/失敗</returns>
        public bool ExecTabClosing(bool bMessageCheck = false)
        {
            APLog.PrintEx(
                "ASM300",
                APLog.LogLevel.Info,
                this.GetType().ToString()
            );
            // The default of false is what gets returned when no closing handler is assigned.
            bool? bResult = false;
            if (this.TabClosing != null)
            {
                // When a handler is set, bMessageCheck goes through unchanged and the handler's
                // result replaces the default.
                bResult = this.TabClosing?.Invoke(bMessageCheck);
            }
            return bResult.Value;
        }

        /// <summary>
        /// ExecSettingsChaged
        /// </summary>
        public void ExecSettingsChaged(SettingsType type)
        {
            APLog.PrintEx(
                "ASM300",
                APLog.LogLevel.Info,
                this.GetType().ToString()
            );
            // The changed type is forwarded whether or not it is in SettingsTypeList; no filtering
            // happens here.
            this.SettingsChanged?.Invoke(type);
        }
    }
}
