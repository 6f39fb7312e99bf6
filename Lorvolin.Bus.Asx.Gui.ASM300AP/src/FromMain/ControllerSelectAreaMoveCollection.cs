/*
 * Turns a controller direction press into the number of the image area to select next in a
 * split-screen layout, and refuses quick repeats of the same direction. One shared instance builds
 * a lookup table for each irregular layout in its constructor. Each table is keyed by area number
 * plus a one-letter direction code, and -1 marks a blocked move. GetNextAreaNumber picks either
 * one of those tables or the arithmetic grid walk in GetNextAreaNumberCommon, according to the
 * layout mode. GetNextAreaNumberFor4PTZ and CheckNextAreaNumberFor4PTZ use a separate four-area
 * table numbered from 1. Both moving methods read and write the same last-move time and last
 * direction, so a move through either one delays a same-direction repeat through the other.
 */
namespace Lorvolin.Bus.Asx.Gui.ASM300AP.FromMain
{
    /// <summary>
    /// コントローラによる画像エリア移動処理を実装したクラスです。
    /// </summary>
    public sealed class ControllerSelectAreaMoveCollection
    {
        /// <summary>
        /// コントローラエリア移動方向（左）を表わす定数
        /// </summary>
        private const string LEFT = "a";

        /// <summary>
        /// コントローラエリア移動方向（左上）を表わす定数
        /// </summary>
        private const string UP_LEFT = "b";

        /// <summary>
        /// コントローラエリア移動方向（上）を表わす定数
        /// </summary>
        private const string UP = "c";

        /// <summary>
        /// コントローラエリア移動方向（右上）を表わす定数
        /// </summary>
        private const string UP_RIGHT = "d";

        /// <summary>
        /// コントローラエリア移動方向（右）を表わす定数
        /// </summary>
        private const string RIGHT = "e";

        /// <summary>
        /// コントローラエリア移動方向（右下）を表わす定数
        /// </summary>
        private const string DOWN_RIGHT = "f";

        /// <summary>
        /// コントローラエリア移動方向（下）を表わす定数
        /// </summary>
        private const string DOWN = "g";

        /// <summary>
        /// コントローラエリア移動方向（左下）を表わす定数
        /// </summary>
        private const string DOWN_LEFT = "h";

        /// <summary>
        /// 3a分割時の分割画像エリアに対するエリア移動管理情報
        /// </summary>
        /// <remarks>
        /// Key = (エリア番号)+(コントローラの移動方向) 形式で保持<br />
        /// Value = 移動先エリア番号。ただし、移動不能を表わす場合は-1を保持
        /// </remarks>
        private System.Collections.Generic.Dictionary<string, int> _area3a = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// 3b分割時の分割画像エリアに対するエリア移動管理情報
        /// </summary>
        /// <remarks>
        /// Key = (エリア番号)+(コントローラの移動方向) 形式で保持<br />
        /// Value = 移動先エリア番号。ただし、移動不能を表わす場合は-1を保持
        /// </remarks>
        private System.Collections.Generic.Dictionary<string, int> _area3b = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// 4m分割時の分割画像エリアに対するエリア移動管理情報
        /// </summary>
        /// <remarks>
        /// Key = (エリア番号)+(コントローラの移動方向) 形式で保持<br />
        /// Value = 移動先エリア番号。ただし、移動不能を表わす場合は-1を保持
        /// </remarks>
        private System.Collections.Generic.Dictionary<string, int> _area4m = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// 5分割時の分割画像エリアに対するエリア移動管理情報
        /// </summary>
        /// <remarks>
        /// Key = (エリア番号)+(コントローラの移動方向) 形式で保持<br />
        /// Value = 移動先エリア番号。ただし、移動不能を表わす場合は-1を保持
        /// </remarks>
        private System.Collections.Generic.Dictionary<string, int> _area5 = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// 6a分割時の分割画像エリアに対するエリア移動管理情報
        /// </summary>
        /// <remarks>
        /// Key = (エリア番号)+(コントローラの移動方向) 形式で保持<br />
        /// Value = 移動先エリア番号。ただし、移動不能を表わす場合は-1を保持
        /// </remarks>
        private System.Collections.Generic.Dictionary<string, int> _area6a = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// 7分割時の分割画像エリアに対するエリア移動管理情報
        /// </summary>
        /// <remarks>
        /// Key = (エリア番号)+(コントローラの移動方向) 形式で保持<br />
        /// Value = 移動先エリア番号。ただし、移動不能を表わす場合は-1を保持
        /// </remarks>
        private System.Collections.Generic.Dictionary<string, int> _area7 = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// 7a分割時の分割画像エリアに対するエリア移動管理情報
        /// </summary>
        /// <remarks>
        /// Key = (エリア番号)+(コントローラの移動方向) 形式で保持<br />
        /// Value = 移動先エリア番号。ただし、移動不能を表わす場合は-1を保持
        /// </remarks>
        private System.Collections.Generic.Dictionary<string, int> _area7a = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// 10分割時の分割画像エリアに対するエリア移動管理情報
        /// </summary>
        /// <remarks>
        /// Key = (エリア番号)+(コントローラの移動方向) 形式で保持<br />
        /// Value = 移動先エリア番号。ただし、移動不能を表わす場合は-1を保持
        /// </remarks>
        private System.Collections.Generic.Dictionary<string, int> _area10 = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// 13分割時の分割画像エリアに対するエリア移動管理情報
        /// </summary>
        /// <remarks>
        /// Key = (エリア番号)+(コントローラの移動方向) 形式で保持<br />
        /// Value = 移動先エリア番号。ただし、移動不能を表わす場合は-1を保持
        /// </remarks>
        private System.Collections.Generic.Dictionary<string, int> _area13 = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// PTZ画像1～4の位置に応じたエリア移動管理情報
        /// </summary>
        /// <remarks>
        /// Key = (エリア番号)+(コントローラの移動方向) 形式で保持<br />
        /// Value = 移動先エリア番号。ただし、移動不能を表わす場合は-1を保持
        /// </remarks>
        private System.Collections.Generic.Dictionary<string, int> _area4Ptz = new System.Collections.Generic.Dictionary<string, int>();

        /// <summary>
        /// 前回のエリア移動日時
        /// </summary>
        private System.DateTime _lastMove = System.DateTime.MinValue;

        /// <summary>
        /// 連続してコントローラによる画像エリアの移動が行われる際のエリア移動間隔
        /// </summary>
        private int _interval = Lorvolin.Bus.Asx.FW.Common.ConstantManager.Instance.GetAsInt("Cu950SelectIntervalTime");

        /// <summary>
        /// 前回の移動方向
        /// </summary>
        private string _lastDirect;

        /// <summary>
        /// ONLY ONE インスタンス
        /// </summary>
        private static ControllerSelectAreaMoveCollection _instance = new ControllerSelectAreaMoveCollection();

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        /// <value>エリア移動管理情報（ONLY ONE インスタンス）</value>
        public static ControllerSelectAreaMoveCollection Instance
        {
            get
            {
                // The instance comes from a static field initializer, so every table is built
                // once, before first use. All callers share these tables and the throttle fields
                // _lastMove and _lastDirect.
                return ControllerSelectAreaMoveCollection._instance;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ControllerSelectAreaMoveCollection()
        {
            // Each create method fills its own fresh dictionary with Add, which throws on a
            // duplicate key, so each must run exactly once. No two calls touch the same
            // dictionary, so their order does not change the result.
            createArea3a();
            createArea3b();
            createArea5();
            createArea6a();
            createArea7();
            createArea7a();
            createArea10();
            createArea13();
            createArea4m();
            // The PTZ table uses areas 1 to 4, while every other table starts at 0. Only the two
            // For4PTZ methods read it.
            createArea4Ptz();
        }

        /// <summary>
        /// 指定された分割表示方式・対象エリアにおいて、指定された方向に移動した場合に遷移すべきエリア番号を返します。
        /// </summary>
        /// <param name="mode">分割表示方式</param>
        /// <param name="areaNumber">対象エリア番号</param>
        /// <param name="direct">移動方向</param>
        /// <returns>遷移すべきエリア番号。遷移不能の場合は-1を返します。</returns>
        public int GetNextAreaNumber(Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType mode, int areaNumber, string direct)
        {
            // -1 stays the result in every case that does not move: a throttled repeat, the Single
            // mode, a mode with no case below, a key missing from a table, or a table or grid
            // entry that blocks the move.
            int newAreaNumber = -1;

            // Elapsed time since the last recorded move from either moving method. _lastMove
            // starts at DateTime.MinValue, so on the first call this span is very large and clears
            // the interval test.
            System.TimeSpan timeSpan = System.DateTime.Now.Subtract(this._lastMove);

            // A change of direction is served at once, but the same direction again is served only
            // after _interval milliseconds. For example, with an interval of 300: RIGHT at t=0
            // moves, RIGHT at t=100 returns -1 and changes no state, and LEFT at t=150 moves at
            // once because the direction changed.
            if (direct != this._lastDirect || timeSpan.TotalMilliseconds >= this._interval)
            {
                // Same key format as the tables: area 12 with UP ("c") gives "12c", and area 3
                // with RIGHT gives "3e".
                string key = areaNumber.ToString() + direct;

                // Regular grids go to GetNextAreaNumberCommon with (areaMax, areaWidth,
                // verticalLoop, horizontalLoop). Irregular layouts look up their own table. A mode
                // with no case keeps -1.
                switch (mode)
                {
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div2:
                        {
                            // Two areas in a single column (width 1), with no wrapping. 0 DOWN
                            // gives 0+1 = 1, and 1 DOWN gives -1 because 1 >= 2-1. LEFT and RIGHT
                            // always give -1, because every area is both the first and the last
                            // column.
                            newAreaNumber = GetNextAreaNumberCommon(2, 1, areaNumber, direct, false, false);
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div4_Wide:
                        {
                            // Two areas side by side in one row (areaMax 2, width 2), with no
                            // wrapping. UP and DOWN always give -1, because the only row is both
                            // the top and the bottom. 0 RIGHT gives 1 and 1 LEFT gives 0.
                            newAreaNumber = GetNextAreaNumberCommon(2, 2, areaNumber, direct, false, false);
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div3_a:
                        {
                            // ContainsKey guards the indexer, which would throw for a missing key.
                            // An area number the layout lacks, or an unknown direction code,
                            // therefore leaves -1.
                            if (this._area3a.ContainsKey(areaNumber.ToString() + direct))
                            {
                                newAreaNumber = this._area3a[key];
                            }
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div3_b:
                        {
                            if (this._area3b.ContainsKey(areaNumber.ToString() + direct))
                            {
                                newAreaNumber = this._area3b[key];
                            }
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div3m:
                        {
                            // One row of three (areaMax 3, width 3) that wraps only sideways. 2
                            // RIGHT wraps to 2-(3-1) = 0, 0 LEFT wraps to 0+2 = 2, and UP and DOWN
                            // give -1.
                            newAreaNumber = GetNextAreaNumberCommon(3, 3, areaNumber, direct, false, true);
                        }
                        break;
                    // These five modes share a 2 x 2 grid without wrapping. 0 RIGHT gives 1, 0
                    // DOWN gives 0+2 = 2, 1 RIGHT gives -1 because 1 % 2 == 1, and 3 DOWN gives -1
                    // because 3 >= 4-2.
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div4:
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div4_a:
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div4_PTZ:
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div4_etc:
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div4_h:
                        {
                            newAreaNumber = GetNextAreaNumberCommon(4, 2, areaNumber, direct, false, false);
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div4m:
                        {	//仕様変更に伴い、4m４分割を復活させ、分割数４で3mを流用することになったため、追加。
                            // One row of four that wraps only sideways. 3 RIGHT wraps to 3-3 = 0,
                            // 0 LEFT wraps to 0+3 = 3, and UP and DOWN give -1.
                            newAreaNumber = GetNextAreaNumberCommon(4, 4, areaNumber, direct, false, true);
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div6_m:
                        {
                            // Div6_m is served by the _area4m table, whose keys cover only areas 0
                            // to 3. Any other area number finds no key and gives -1.
                            if (this._area4m.ContainsKey(areaNumber.ToString() + direct))
                            {
                                newAreaNumber = this._area4m[key];
                            }
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div5:
                        {
                            if (this._area5.ContainsKey(areaNumber.ToString() + direct))
                            {
                                newAreaNumber = this._area5[key];
                            }
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div5_m:
                        {	//仕様変更に伴い、5mを3m x 3mに変更するため、分割数６で3mを流用するよう修正。
                            // Six areas as two rows of three, wrapping only sideways. 1 DOWN gives
                            // 1+3 = 4, 4 DOWN gives -1 because 4 >= 6-3, and 3 LEFT wraps to 3+2 =
                            // 5.
                            newAreaNumber = GetNextAreaNumberCommon(6, 3, areaNumber, direct, false, true);
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div6_a:
                        {
                            if (this._area6a.ContainsKey(areaNumber.ToString() + direct))
                            {
                                newAreaNumber = this._area6a[key];
                            }
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div7:
                        {
                            if (this._area7.ContainsKey(areaNumber.ToString() + direct))
                            {
                                newAreaNumber = this._area7[key];
                            }
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div7_a:
                        {
                            if (this._area7a.ContainsKey(areaNumber.ToString() + direct))
                            {
                                newAreaNumber = this._area7a[key];
                            }
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div9m:
                        {
                            // The square grids from here on wrap in both directions. In 3 x 3, 1
                            // UP gives 1+(9-3) = 7 and 7 DOWN gives 7-6 = 1.
                            newAreaNumber = GetNextAreaNumberCommon(9, 3, areaNumber, direct, true, true);
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div10:
                        {
                            if (this._area10.ContainsKey(areaNumber.ToString() + direct))
                            {
                                newAreaNumber = this._area10[key];
                            }
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div13_c:
                        {
                            if (this._area13.ContainsKey(areaNumber.ToString() + direct))
                            {
                                newAreaNumber = this._area13[key];
                            }
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div16:
                        {
                            // In a 4 x 4 grid, 4 LEFT wraps to 4+3 = 7, 7 RIGHT wraps back to 4,
                            // and 14 DOWN wraps to 14-12 = 2.
                            newAreaNumber = GetNextAreaNumberCommon(16, 4, areaNumber, direct, true, true);
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div25:
                        {
                            newAreaNumber = GetNextAreaNumberCommon(25, 5, areaNumber, direct, true, true);
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div36:
                        {
                            newAreaNumber = GetNextAreaNumberCommon(36, 6, areaNumber, direct, true, true);
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div49:
                        {
                            newAreaNumber = GetNextAreaNumberCommon(49, 7, areaNumber, direct, true, true);
                        }
                        break;
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Div64:
                        {
                            newAreaNumber = GetNextAreaNumberCommon(64, 8, areaNumber, direct, true, true);
                        }
                        break;
                    // A single area has nothing to move to, so the result stays -1 and no throttle
                    // state changes.
                    case Lorvolin.Bus.Asx.Gui.LiveMonitorIP.FromMain.ImageAreaUC.AreaModeType.Single:
                        {
                                //何もしない
                        }
                        break;
                }

                // Only a real move records time and direction. A blocked press therefore does not
                // start the repeat delay, and the same direction can be pressed again at once. A
                // result of 0 counts as a move here.
                if (newAreaNumber >= 0)
                {
                    this._lastMove = System.DateTime.Now;
                    this._lastDirect = direct;
                }
            }

            // -1 covers both blocked and throttled presses, and the return value does not tell
            // them apart.
            return newAreaNumber;
        }

        /// <summary>
        /// 4分割（4PTZ）で移動先のエリア番号を返します。
        /// </summary>
        /// <param name="areaNumber">現在のエリア番号</param>
        /// <param name="direct">移動方向</param>
        /// <returns>移動先のエリア番号</returns>
        public int  GetNextAreaNumberFor4PTZ(int areaNumber, string direct)
        {
            // This works on the PTZ table, where valid areas are 1 to 4, so any result below 1
            // means no move.
            int newAreaNumber = -1;

            System.TimeSpan timeSpan = System.DateTime.Now.Subtract(this._lastMove);

            // Only 0 is remapped. A negative or larger area number finds no key and gives -1.
            if (areaNumber == 0)
            {
                //0(選択無し)のときは、1から向きを決める。
                areaNumber = 1;
            }

            // Same throttle rule and same shared fields as GetNextAreaNumber. A move made through
            // either method delays a same-direction repeat in the other.
            if (direct != this._lastDirect || timeSpan.TotalMilliseconds >= this._interval)
            {
                string key = areaNumber.ToString() + direct;

                // For example, area 1 RIGHT ("1e") gives 2 and area 4 UP ("4c") gives 2. A missing
                // key leaves -1 rather than throwing.
                if (this._area4Ptz.ContainsKey(key))
                {
                    newAreaNumber = this._area4Ptz[key];
                }

                // The test is >= 1 because 0 is not a PTZ area. Every value in this table is -1 or
                // from 1 to 4, so any value that passes is a real target.
                if (newAreaNumber >= 1)
                {
                    this._lastMove = System.DateTime.Now;
                    this._lastDirect = direct;
                }
            }

            // -1 is returned for a throttled press and for a blocked or unknown move alike.
            return newAreaNumber;
        }


        /// <summary>
        /// 該当する移動先のエリア番号があるかチェックする。
        /// </summary>
        /// <param name="areaNumber">現在のエリア番号</param>
        /// <param name="direct">移動方向</param>
        /// <returns>移動先のエリア番号がある場合はtrue</returns>
        public bool  CheckNextAreaNumberFor4PTZ(int areaNumber, string direct)
        {
            // A pure query. It applies the same 0-to-1 remap but skips the throttle and never
            // changes _lastMove or _lastDirect. Calling it does not affect a following
            // GetNextAreaNumberFor4PTZ.
            if (areaNumber == 0)
            {
                //0(選択無し)のときは、1から向きを決める。
                areaNumber = 1;
            }

            // Built the same way as in the move method: area 3 with RIGHT gives "3e", which maps
            // to 4.
            string key = areaNumber.ToString() + direct;

            // True here does not promise that GetNextAreaNumberFor4PTZ will move next, because
            // that call can still be refused by the interval throttle for a repeated direction.
            if (this._area4Ptz.ContainsKey(key) && this._area4Ptz[key] >= 1)
            {
                return true;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// 3a分割時のエリア移動管理情報を作成します。
        /// </summary>
        private void createArea3a()
        {
            // Every key must be unique because Add throws on a repeat. In this table, 0 reaches 1
            // by RIGHT, 1 reaches 0 by LEFT and 2 by DOWN, and 2 reaches 0 by LEFT and 1 by UP.
            // Every other direction, including all diagonals, is -1.
            this._area3a.Add("0a", -1);
            this._area3a.Add("0b", -1);
            this._area3a.Add("0c", -1);
            this._area3a.Add("0d", -1);
            this._area3a.Add("0e", 1);
            this._area3a.Add("0f", -1);
            this._area3a.Add("0g", -1);
            this._area3a.Add("0h", -1);

            this._area3a.Add("1a", 0);
            this._area3a.Add("1b", -1);
            this._area3a.Add("1c", -1);
            this._area3a.Add("1d", -1);
            this._area3a.Add("1e", -1);
            this._area3a.Add("1f", -1);
            this._area3a.Add("1g", 2);
            this._area3a.Add("1h", -1);

            this._area3a.Add("2a", 0);
            this._area3a.Add("2b", -1);
            this._area3a.Add("2c", 1);
            this._area3a.Add("2d", -1);
            this._area3a.Add("2e", -1);
            this._area3a.Add("2f", -1);
            this._area3a.Add("2g", -1);
            this._area3a.Add("2h", -1);
        }

        /// <summary>
        /// 3b分割時のエリア移動管理情報を作成します。
        /// </summary>
        private void createArea3b()
        {
            // Here 0 goes RIGHT to 2 and DOWN to 1. 1 goes UP to 0 and RIGHT to 2. 2 goes only
            // LEFT, always back to 0, even when it was reached from 1.
            this._area3b.Add("0a", -1);
            this._area3b.Add("0b", -1);
            this._area3b.Add("0c", -1);
            this._area3b.Add("0d", -1);
            this._area3b.Add("0e", 2);
            this._area3b.Add("0f", -1);
            this._area3b.Add("0g", 1);
            this._area3b.Add("0h", -1);

            this._area3b.Add("1a", -1);
            this._area3b.Add("1b", -1);
            this._area3b.Add("1c", 0);
            this._area3b.Add("1d", -1);
            this._area3b.Add("1e", 2);
            this._area3b.Add("1f", -1);
            this._area3b.Add("1g", -1);
            this._area3b.Add("1h", -1);

            this._area3b.Add("2a", 0);
            this._area3b.Add("2b", -1);
            this._area3b.Add("2c", -1);
            this._area3b.Add("2d", -1);
            this._area3b.Add("2e", -1);
            this._area3b.Add("2f", -1);
            this._area3b.Add("2g", -1);
            this._area3b.Add("2h", -1);
        }

        /// <summary>
        /// 5分割時のエリア移動管理情報を作成します。
        /// </summary>
        private void createArea5()
        {
            // Areas 0 and 1 have no UP or DOWN move. 0 LEFT reaches 3 and 1 RIGHT reaches 3. Areas
            // 2, 3 and 4 all go LEFT to 1 and RIGHT to 0, and they cycle vertically: UP runs 2 to
            // 4, 4 to 3, 3 to 2, and DOWN runs 2 to 3, 3 to 4, 4 to 2.
            this._area5.Add("0a", 3);
            this._area5.Add("0b", -1);
            this._area5.Add("0c", -1);
            this._area5.Add("0d", -1);
            this._area5.Add("0e", 1);
            this._area5.Add("0f", -1);
            this._area5.Add("0g", -1);
            this._area5.Add("0h", -1);

            this._area5.Add("1a", 0);
            this._area5.Add("1b", -1);
            this._area5.Add("1c", -1);
            this._area5.Add("1d", -1);
            this._area5.Add("1e", 3);
            this._area5.Add("1f", -1);
            this._area5.Add("1g", -1);
            this._area5.Add("1h", -1);

            this._area5.Add("2a", 1);
            this._area5.Add("2b", -1);
            this._area5.Add("2c", 4);
            this._area5.Add("2d", -1);
            this._area5.Add("2e", 0);
            this._area5.Add("2f", -1);
            this._area5.Add("2g", 3);
            this._area5.Add("2h", -1);

            this._area5.Add("3a", 1);
            this._area5.Add("3b", -1);
            this._area5.Add("3c", 2);
            this._area5.Add("3d", -1);
            this._area5.Add("3e", 0);
            this._area5.Add("3f", -1);
            this._area5.Add("3g", 4);
            this._area5.Add("3h", -1);

            this._area5.Add("4a", 1);
            this._area5.Add("4b", -1);
            this._area5.Add("4c", 3);
            this._area5.Add("4d", -1);
            this._area5.Add("4e", 0);
            this._area5.Add("4f", -1);
            this._area5.Add("4g", 2);
            this._area5.Add("4h", -1);
        }

        /// <summary>
        /// 6a分割時のエリア移動管理情報を作成します。
        /// </summary>
        private void createArea6a()
        {
            // Areas 0, 1 and 2 chain by LEFT and RIGHT, with 0 LEFT and 2 RIGHT both reaching 4.
            // Areas 3, 4 and 5 all go LEFT to 2 and RIGHT to 0, and they cycle by UP (3 to 5, 5 to
            // 4, 4 to 3) and by DOWN in the reverse order.
            this._area6a.Add("0a", 4);
            this._area6a.Add("0b", -1);
            this._area6a.Add("0c", -1);
            this._area6a.Add("0d", -1);
            this._area6a.Add("0e", 1);
            this._area6a.Add("0f", -1);
            this._area6a.Add("0g", -1);
            this._area6a.Add("0h", -1);

            this._area6a.Add("1a", 0);
            this._area6a.Add("1b", -1);
            this._area6a.Add("1c", -1);
            this._area6a.Add("1d", -1);
            this._area6a.Add("1e", 2);
            this._area6a.Add("1f", -1);
            this._area6a.Add("1g", -1);
            this._area6a.Add("1h", -1);

            this._area6a.Add("2a", 1);
            this._area6a.Add("2b", -1);
            this._area6a.Add("2c", -1);
            this._area6a.Add("2d", -1);
            this._area6a.Add("2e", 4);
            this._area6a.Add("2f", -1);
            this._area6a.Add("2g", -1);
            this._area6a.Add("2h", -1);

            this._area6a.Add("3a", 2);
            this._area6a.Add("3b", -1);
            this._area6a.Add("3c", 5);
            this._area6a.Add("3d", -1);
            this._area6a.Add("3e", 0);
            this._area6a.Add("3f", -1);
            this._area6a.Add("3g", 4);
            this._area6a.Add("3h", -1);

            this._area6a.Add("4a", 2);
            this._area6a.Add("4b", -1);
            this._area6a.Add("4c", 3);
            this._area6a.Add("4d", -1);
            this._area6a.Add("4e", 0);
            this._area6a.Add("4f", -1);
            this._area6a.Add("4g", 5);
            this._area6a.Add("4h", -1);

            this._area6a.Add("5a", 2);
            this._area6a.Add("5b", -1);
            this._area6a.Add("5c", 4);
            this._area6a.Add("5d", -1);
            this._area6a.Add("5e", 0);
            this._area6a.Add("5f", -1);
            this._area6a.Add("5g", 3);
            this._area6a.Add("5h", -1);
        }

        /// <summary>
        /// 7分割時のエリア移動管理情報を作成します。
        /// </summary>
        private void createArea7()
        {
            // Worked path: from 0, DOWN reaches 2, RIGHT reaches 3, RIGHT reaches 4, and RIGHT
            // again returns to 2. Area 0 has no LEFT or UP move, and 1 has no RIGHT move.
            this._area7.Add("0a", -1);
            this._area7.Add("0b", -1);
            this._area7.Add("0c", -1);
            this._area7.Add("0d", -1);
            this._area7.Add("0e", 1);
            this._area7.Add("0f", -1);
            this._area7.Add("0g", 2);
            this._area7.Add("0h", -1);

            this._area7.Add("1a", 0);
            this._area7.Add("1b", -1);
            this._area7.Add("1c", 5);
            this._area7.Add("1d", -1);
            this._area7.Add("1e", -1);
            this._area7.Add("1f", -1);
            this._area7.Add("1g", 3);
            this._area7.Add("1h", -1);

            this._area7.Add("2a", 4);
            this._area7.Add("2b", -1);
            this._area7.Add("2c", 0);
            this._area7.Add("2d", -1);
            this._area7.Add("2e", 3);
            this._area7.Add("2f", -1);
            this._area7.Add("2g", -1);
            this._area7.Add("2h", -1);

            this._area7.Add("3a", 2);
            this._area7.Add("3b", -1);
            this._area7.Add("3c", 1);
            this._area7.Add("3d", -1);
            this._area7.Add("3e", 4);
            this._area7.Add("3f", -1);
            this._area7.Add("3g", 5);
            this._area7.Add("3h", -1);

            this._area7.Add("4a", 3);
            this._area7.Add("4b", -1);
            this._area7.Add("4c", 1);
            this._area7.Add("4d", -1);
            this._area7.Add("4e", 2);
            this._area7.Add("4f", -1);
            this._area7.Add("4g", 6);
            this._area7.Add("4h", -1);

            this._area7.Add("5a", 2);
            this._area7.Add("5b", -1);
            this._area7.Add("5c", 3);
            this._area7.Add("5d", -1);
            this._area7.Add("5e", 6);
            this._area7.Add("5f", -1);
            this._area7.Add("5g", 1);
            this._area7.Add("5h", -1);

            this._area7.Add("6a", 5);
            this._area7.Add("6b", -1);
            this._area7.Add("6c", 4);
            this._area7.Add("6d", -1);
            this._area7.Add("6e", 2);
            this._area7.Add("6f", -1);
            this._area7.Add("6g", 1);
            this._area7.Add("6h", -1);
        }

        /// <summary>
        /// 7a分割時のエリア移動管理情報を作成します。
        /// </summary>
        private void createArea7a()
        {
            // Areas 0, 1 and 2 cycle by DOWN (0 to 1, 1 to 2, 2 to 0) and by UP in reverse, and
            // all three go RIGHT to 3. Their LEFT moves reach 4, 5 and 6 respectively.
            this._area7a.Add("0a", 4);
            this._area7a.Add("0b", -1);
            this._area7a.Add("0c", 2);
            this._area7a.Add("0d", -1);
            this._area7a.Add("0e", 3);
            this._area7a.Add("0f", -1);
            this._area7a.Add("0g", 1);
            this._area7a.Add("0h", -1);

            this._area7a.Add("1a", 5);
            this._area7a.Add("1b", -1);
            this._area7a.Add("1c", 0);
            this._area7a.Add("1d", -1);
            this._area7a.Add("1e", 3);
            this._area7a.Add("1f", -1);
            this._area7a.Add("1g", 2);
            this._area7a.Add("1h", -1);

            this._area7a.Add("2a", 6);
            this._area7a.Add("2b", -1);
            this._area7a.Add("2c", 1);
            this._area7a.Add("2d", -1);
            this._area7a.Add("2e", 3);
            this._area7a.Add("2f", -1);
            this._area7a.Add("2g", 0);
            this._area7a.Add("2h", -1);

            // Area 3 has only two moves: LEFT to 1 and RIGHT to 5. UP and DOWN from 3 are -1.
            this._area7a.Add("3a", 1);
            this._area7a.Add("3b", -1);
            this._area7a.Add("3c", -1);
            this._area7a.Add("3d", -1);
            this._area7a.Add("3e", 5);
            this._area7a.Add("3f", -1);
            this._area7a.Add("3g", -1);
            this._area7a.Add("3h", -1);

            this._area7a.Add("4a", 3);
            this._area7a.Add("4b", -1);
            this._area7a.Add("4c", 6);
            this._area7a.Add("4d", -1);
            this._area7a.Add("4e", 0);
            this._area7a.Add("4f", -1);
            this._area7a.Add("4g", 5);
            this._area7a.Add("4h", -1);

            this._area7a.Add("5a", 3);
            this._area7a.Add("5b", -1);
            this._area7a.Add("5c", 4);
            this._area7a.Add("5d", -1);
            this._area7a.Add("5e", 1);
            this._area7a.Add("5f", -1);
            this._area7a.Add("5g", 6);
            this._area7a.Add("5h", -1);

            this._area7a.Add("6a", 3);
            this._area7a.Add("6b", -1);
            this._area7a.Add("6c", 5);
            this._area7a.Add("6d", -1);
            this._area7a.Add("6e", 2);
            this._area7a.Add("6f", -1);
            this._area7a.Add("6g", 4);
            this._area7a.Add("6h", -1);
        }

        /// <summary>
        /// 10分割時のエリア移動管理情報を作成します。
        /// </summary>
        private void createArea10()
        {
            // Vertical moves from 0 and 1 wrap. 0 UP gives 6 and 6 DOWN gives 0, and 1 UP gives 8
            // and 8 DOWN gives 1. Area 0 has no LEFT move and 1 has no RIGHT move. Areas 2 to 5
            // cycle by RIGHT, with 5 RIGHT returning to 2.
            this._area10.Add("0a", -1);
            this._area10.Add("0b", -1);
            this._area10.Add("0c", 6);
            this._area10.Add("0d", -1);
            this._area10.Add("0e", 1);
            this._area10.Add("0f", -1);
            this._area10.Add("0g", 2);
            this._area10.Add("0h", -1);

            this._area10.Add("1a", 0);
            this._area10.Add("1b", -1);
            this._area10.Add("1c", 8);
            this._area10.Add("1d", -1);
            this._area10.Add("1e", -1);
            this._area10.Add("1f", -1);
            this._area10.Add("1g", 4);
            this._area10.Add("1h", -1);

            this._area10.Add("2a", 5);
            this._area10.Add("2b", -1);
            this._area10.Add("2c", 0);
            this._area10.Add("2d", -1);
            this._area10.Add("2e", 3);
            this._area10.Add("2f", -1);
            this._area10.Add("2g", 6);
            this._area10.Add("2h", -1);

            this._area10.Add("3a", 2);
            this._area10.Add("3b", -1);
            this._area10.Add("3c", 0);
            this._area10.Add("3d", -1);
            this._area10.Add("3e", 4);
            this._area10.Add("3f", -1);
            this._area10.Add("3g", 7);
            this._area10.Add("3h", -1);

            this._area10.Add("4a", 3);
            this._area10.Add("4b", -1);
            this._area10.Add("4c", 1);
            this._area10.Add("4d", -1);
            this._area10.Add("4e", 5);
            this._area10.Add("4f", -1);
            this._area10.Add("4g", 8);
            this._area10.Add("4h", -1);

            this._area10.Add("5a", 4);
            this._area10.Add("5b", -1);
            this._area10.Add("5c", 1);
            this._area10.Add("5d", -1);
            this._area10.Add("5e", 2);
            this._area10.Add("5f", -1);
            this._area10.Add("5g", 9);
            this._area10.Add("5h", -1);

            this._area10.Add("6a", 9);
            this._area10.Add("6b", -1);
            this._area10.Add("6c", 2);
            this._area10.Add("6d", -1);
            this._area10.Add("6e", 7);
            this._area10.Add("6f", -1);
            this._area10.Add("6g", 0);
            this._area10.Add("6h", -1);

            this._area10.Add("7a", 6);
            this._area10.Add("7b", -1);
            this._area10.Add("7c", 3);
            this._area10.Add("7d", -1);
            this._area10.Add("7e", 8);
            this._area10.Add("7f", -1);
            this._area10.Add("7g", 0);
            this._area10.Add("7h", -1);

            this._area10.Add("8a", 7);
            this._area10.Add("8b", -1);
            this._area10.Add("8c", 4);
            this._area10.Add("8d", -1);
            this._area10.Add("8e", 9);
            this._area10.Add("8f", -1);
            this._area10.Add("8g", 1);
            this._area10.Add("8h", -1);

            this._area10.Add("9a", 8);
            this._area10.Add("9b", -1);
            this._area10.Add("9c", 5);
            this._area10.Add("9d", -1);
            this._area10.Add("9e", 6);
            this._area10.Add("9f", -1);
            this._area10.Add("9g", 1);
            this._area10.Add("9h", -1);
        }

        /// <summary>
        /// 13分割時のエリア移動管理情報を作成します。
        /// </summary>
        private void createArea13()
        {
            // No LEFT, UP, RIGHT or DOWN entry in this table is -1, so every such press moves. For
            // example, 0 RIGHT gives 1, 1 RIGHT gives 2, and 2 RIGHT returns to 0.
            this._area13.Add("0a", 2);
            this._area13.Add("0b", -1);
            this._area13.Add("0c", 9);
            this._area13.Add("0d", -1);
            this._area13.Add("0e", 1);
            this._area13.Add("0f", -1);
            this._area13.Add("0g", 5);
            this._area13.Add("0h", -1);

            this._area13.Add("1a", 0);
            this._area13.Add("1b", -1);
            this._area13.Add("1c", 11);
            this._area13.Add("1d", -1);
            this._area13.Add("1e", 2);
            this._area13.Add("1f", -1);
            this._area13.Add("1g", 3);
            this._area13.Add("1h", -1);

            this._area13.Add("2a", 1);
            this._area13.Add("2b", -1);
            this._area13.Add("2c", 12);
            this._area13.Add("2d", -1);
            this._area13.Add("2e", 0);
            this._area13.Add("2f", -1);
            this._area13.Add("2g", 4);
            this._area13.Add("2h", -1);

            this._area13.Add("3a", 0);
            this._area13.Add("3b", -1);
            this._area13.Add("3c", 1);
            this._area13.Add("3d", -1);
            this._area13.Add("3e", 4);
            this._area13.Add("3f", -1);
            this._area13.Add("3g", 7);
            this._area13.Add("3h", -1);

            this._area13.Add("4a", 3);
            this._area13.Add("4b", -1);
            this._area13.Add("4c", 2);
            this._area13.Add("4d", -1);
            this._area13.Add("4e", 0);
            this._area13.Add("4f", -1);
            this._area13.Add("4g", 8);
            this._area13.Add("4h", -1);

            this._area13.Add("5a", 8);
            this._area13.Add("5b", -1);
            this._area13.Add("5c", 0);
            this._area13.Add("5d", -1);
            this._area13.Add("5e", 6);
            this._area13.Add("5f", -1);
            this._area13.Add("5g", 9);
            this._area13.Add("5h", -1);

            this._area13.Add("6a", 5);
            this._area13.Add("6b", -1);
            this._area13.Add("6c", 0);
            this._area13.Add("6d", -1);
            this._area13.Add("6e", 7);
            this._area13.Add("6f", -1);
            this._area13.Add("6g", 10);
            this._area13.Add("6h", -1);

            this._area13.Add("7a", 6);
            this._area13.Add("7b", -1);
            this._area13.Add("7c", 3);
            this._area13.Add("7d", -1);
            this._area13.Add("7e", 8);
            this._area13.Add("7f", -1);
            this._area13.Add("7g", 11);
            this._area13.Add("7h", -1);

            this._area13.Add("8a", 7);
            this._area13.Add("8b", -1);
            this._area13.Add("8c", 4);
            this._area13.Add("8d", -1);
            this._area13.Add("8e", 5);
            this._area13.Add("8f", -1);
            this._area13.Add("8g", 12);
            this._area13.Add("8h", -1);

            this._area13.Add("9a", 12);
            this._area13.Add("9b", -1);
            this._area13.Add("9c", 5);
            this._area13.Add("9d", -1);
            this._area13.Add("9e", 10);
            this._area13.Add("9f", -1);
            this._area13.Add("9g", 0);
            this._area13.Add("9h", -1);

            // Areas 10 to 12 use two digits before the letter, which matches what
            // areaNumber.ToString() + direct builds for them, such as "10a".
            this._area13.Add("10a", 9);
            this._area13.Add("10b", -1);
            this._area13.Add("10c", 6);
            this._area13.Add("10d", -1);
            this._area13.Add("10e", 11);
            this._area13.Add("10f", -1);
            this._area13.Add("10g", 0);
            this._area13.Add("10h", -1);

            this._area13.Add("11a", 10);
            this._area13.Add("11b", -1);
            this._area13.Add("11c", 7);
            this._area13.Add("11d", -1);
            this._area13.Add("11e", 12);
            this._area13.Add("11f", -1);
            this._area13.Add("11g", 1);
            this._area13.Add("11h", -1);

            this._area13.Add("12a", 11);
            this._area13.Add("12b", -1);
            this._area13.Add("12c", 8);
            this._area13.Add("12d", -1);
            this._area13.Add("12e", 9);
            this._area13.Add("12f", -1);
            this._area13.Add("12g", 2);
            this._area13.Add("12h", -1);
        }

		/// <summary>
		/// 4m分割時のエリア移動管理情報を作成します。
		/// </summary>
		private void createArea4m()
		{
			// Areas 0, 1 and 2 cycle by RIGHT (0 to 1, 1 to 2, 2 to 0) and by LEFT in reverse.
			// Only 1 has a DOWN move, which reaches 3.
			this._area4m.Add("0a", 2);
			this._area4m.Add("0b", -1);
			this._area4m.Add("0c", -1);
			this._area4m.Add("0d", -1);
			this._area4m.Add("0e", 1);
			this._area4m.Add("0f", -1);
			this._area4m.Add("0g", -1);
			this._area4m.Add("0h", -1);

			this._area4m.Add("1a", 0);
			this._area4m.Add("1b", -1);
			this._area4m.Add("1c", -1);
			this._area4m.Add("1d", -1);
			this._area4m.Add("1e", 2);
			this._area4m.Add("1f", -1);
			this._area4m.Add("1g", 3);
			this._area4m.Add("1h", -1);

			this._area4m.Add("2a", 1);
			this._area4m.Add("2b", -1);
			this._area4m.Add("2c", -1);
			this._area4m.Add("2d", -1);
			this._area4m.Add("2e", 0);
			this._area4m.Add("2f", -1);
			this._area4m.Add("2g", -1);
			this._area4m.Add("2h", -1);

			// 3 UP returns to 1. 3 DOWN yields 3 itself, which GetNextAreaNumber treats as a
			// successful move and records in the throttle fields.
			this._area4m.Add("3a", -1);
			this._area4m.Add("3b", -1);
			this._area4m.Add("3c", 1);
			this._area4m.Add("3d", -1);
			this._area4m.Add("3e", -1);
			this._area4m.Add("3f", -1);
			this._area4m.Add("3g", 3);
			this._area4m.Add("3h", -1);
		}

		/// <summary>
		/// PTZ画像1～4の位置に応じたエリア移動管理情報を作成します。
		/// </summary>
		private void createArea4Ptz()
		{
			//左上のPTZ画像(No.1)
			this._area4Ptz.Add("1a", -1);
			// Only LEFT, UP, RIGHT and DOWN ever give a target here, and no move wraps. 1 RIGHT
			// reaches 2 and 1 DOWN reaches 3, while 4 LEFT reaches 3 and 4 UP reaches 2.
			this._area4Ptz.Add("1b", -1);
			this._area4Ptz.Add("1c", -1);
			this._area4Ptz.Add("1d", -1);
			this._area4Ptz.Add("1e", 2);
			this._area4Ptz.Add("1f", -1);
			this._area4Ptz.Add("1g", 3);
			this._area4Ptz.Add("1h", -1);
	
			//右上のPTZ画像(No.2)	
			this._area4Ptz.Add("2a", 1);
			this._area4Ptz.Add("2b", -1);
			this._area4Ptz.Add("2c", -1);
			this._area4Ptz.Add("2d", -1);
			this._area4Ptz.Add("2e", -1);
			this._area4Ptz.Add("2f", -1);
			this._area4Ptz.Add("2g", 4);
			this._area4Ptz.Add("2h", -1);

			//左下のPTZ画像(No.3)
			this._area4Ptz.Add("3a", -1);
			this._area4Ptz.Add("3b", -1);
			this._area4Ptz.Add("3c", 1);
			this._area4Ptz.Add("3d", -1);
			this._area4Ptz.Add("3e", 4);
			this._area4Ptz.Add("3f", -1);
			this._area4Ptz.Add("3g", -1);
			this._area4Ptz.Add("3h", -1);

			//右下のPTZ画像(No.4)
			this._area4Ptz.Add("4a", 3);
			this._area4Ptz.Add("4b", -1);
			this._area4Ptz.Add("4c", 2);
			this._area4Ptz.Add("4d", -1);
			this._area4Ptz.Add("4e", -1);
			this._area4Ptz.Add("4f", -1);
			this._area4Ptz.Add("4g", -1);
			this._area4Ptz.Add("4h", -1);


		}
		
		/// <summary>
        /// 指定された情報に基づき、遷移すべきエリア番号を返します。
        /// </summary>
        /// <param name="areaMax">エリア総数</param>
        /// <param name="areaWidth">横に並ぶエリアの総数</param>
        /// <param name="areaNumber">対象エリア番号</param>
        /// <param name="direct">移動方向</param>
        /// <param name="verticalLoop">縦ループ可能か</param>
        /// <param name="horizontalLoop">横ループ可能か</param>
        /// <returns>遷移すべきエリア番号。遷移不能の場合は-1を返します。</returns>
        private int GetNextAreaNumberCommon(int areaMax, int areaWidth, int areaNumber,string direct, bool verticalLoop, bool horizontalLoop)
        {
            // Areas are numbered row by row from 0: row = areaNumber / areaWidth and column =
            // areaNumber % areaWidth. No range check is made, so callers pass 0 to areaMax-1.
            // Every caller in this class passes an areaMax that is a multiple of areaWidth.
            int newAreaNumber = -1;

            // The grid walk never moves diagonally, so the four diagonal codes return -1 before
            // any edge test.
            if (direct == UP_LEFT || direct == UP_RIGHT
                || direct == DOWN_RIGHT || direct == DOWN_LEFT)
            {
                return (newAreaNumber);
            }

            // The edge tests run before the plain moves, so a step off the grid either wraps or is
            // blocked. The first row is areas 0 to areaWidth-1.
            if (areaNumber < areaWidth && direct == UP)         //一番目の行でUP移動した場合
            {
                if (verticalLoop)
                {
                    // Wraps from the top row to the same column in the bottom row. In 5 x 5, 3 UP
                    // gives 3 + (25-5) = 23.
                    newAreaNumber = areaNumber + (areaMax - areaWidth);
                }
                else
                {
                    newAreaNumber = -1; 
                }
            }
            else if (areaNumber >= (areaMax - areaWidth) && direct == DOWN) //一番下の行でDOWN移動した場合
            {
                // The bottom row starts at areaMax-areaWidth. In 5 x 5 that is areas 20 to 24.
                if (verticalLoop)
                {
                    // Wraps to the same column in the top row, the inverse of the UP wrap. In 5 x
                    // 5, 23 DOWN gives 23 - 20 = 3.
                    newAreaNumber = areaNumber - (areaMax - areaWidth);
                }
                else
                {
                    newAreaNumber = -1; 
                }
            }
            else if (areaNumber % areaWidth == 0 && direct == LEFT)     //一番左の列でLEFT移動した場合
            {
                // The first column has remainder 0, such as areas 0, 5 and 10 at width 5.
                if (horizontalLoop)
                {
                    // Wraps within the same row to its last column. At width 5, 10 LEFT gives 10 +
                    // 4 = 14.
                    newAreaNumber = areaNumber + (areaWidth - 1);
                }
                else
                {
                    newAreaNumber = -1; 
                }
            }
            else if( areaNumber % areaWidth == (areaWidth - 1) && direct == RIGHT)  //一番右の列でRIGHT移動した場合
            {
                // The last column has remainder areaWidth-1. At width 5, 14 % 5 == 4.
                if (horizontalLoop)
                {
                    // Wraps to the first column of the same row. 14 RIGHT gives 14 - 4 = 10.
                    newAreaNumber = areaNumber - (areaWidth - 1);
                }
                else
                {
                    newAreaNumber = -1; 
                }
            }
            else if (direct == LEFT)    //上記、以外すべてのLEFT移動
            {
                // No bounds check is needed here because the edge cases were handled above. At
                // width 5, 12 LEFT gives 11.
                newAreaNumber = areaNumber - 1;
            }
            else if (direct == UP)      //上記、以外すべてのUP移動
            {
                // At width 5, 12 UP gives 12 - 5 = 7, the same column one row up.
                newAreaNumber = areaNumber - areaWidth;
            }
            else if (direct == RIGHT)   //上記、以外すべてのRIGHT移動
            {
                // At width 5, 12 RIGHT gives 13 in the same row.
                newAreaNumber = areaNumber + 1;
            }
            else if (direct == DOWN)    //上記、以外すべてのDOWN移動
            {
                // At width 5, 12 DOWN gives 12 + 5 = 17, the same column one row down.
                newAreaNumber = areaNumber + areaWidth;
            }

            // A direction code that matches none of the branches, such as null, reaches here
            // unchanged and returns -1.
            return newAreaNumber;
        }
    }
}
