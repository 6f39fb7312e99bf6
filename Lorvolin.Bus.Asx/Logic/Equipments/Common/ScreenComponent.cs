/*
 * Maps a screen-layout code to the display-ordered area numbers on an 8x8 grid. It first turns the
 * code into a screen count, clamped to 1 through the configured maximum. The layout for each count
 * is computed once, cached under a lock and handed out as a copy.
 */
using System;
using System.Collections.Generic;

namespace Lorvolin.Bus.Asx.Logic.Equipments.Common
{
    /// <summary>
    /// 画面分割ごとの領域番号を求める
    /// 領域番号は横8列×縦8行(64領域)の並びで、行ごとに8ずつ進む(例: 2行目1列目は8)。
    /// n画面は、n画面が入る最小の正方形(一辺 ceil(√n))を左上から行順に埋める。
    /// </summary>
    public class ScreenComponent : IDisposable
    {
        /// <summary> 1行の領域数 </summary>
        private const int AREA_COLUMNS = 8;

        /// <summary> 領域数 </summary>
        private const int AREA_MAX = AREA_COLUMNS * AREA_COLUMNS;

        /// <summary> 画面数ごとの領域番号 </summary>
        private readonly Dictionary<int, int[]> _areaNo = new Dictionary<int, int[]>();

        /// <summary> 最大画面数 </summary>
        private readonly int _maxScreenNumber;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="maxScreenNumber">最大画面数(これを超える画面数は最大画面数で並べる)</param>
        public ScreenComponent(int maxScreenNumber)
        {
            // A maximum of 0, a negative value or one above 64 falls back to 64.
            _maxScreenNumber = maxScreenNumber <= 0 || maxScreenNumber > AREA_MAX ? AREA_MAX : maxScreenNumber;
        }

        /// <summary>
        /// 画面分割の領域番号を取得する
        /// </summary>
        /// <param name="screenType">画面数(同じ画面数の別配置は 画面数×100＋配置番号、9分割その他は999)</param>
        /// <returns>表示順の領域番号</returns>
        public int[] GetAreaNo(int screenType)
        {
            // 402 gives 4 screens, 999 gives 9, and 16 stays 16. The count is then clamped, so 0
            // becomes 1 and anything above the maximum becomes the maximum.
            int count = screenType == 999 ? 9 : (screenType >= 100 ? screenType / 100 : screenType);
            count = Math.Max(1, Math.Min(count, _maxScreenNumber));

            lock (_areaNo)
            {
                int[] areaNo;
                if (!_areaNo.TryGetValue(count, out areaNo))
                {
                    // For count 5, side = ceil(√5) = 3, giving areas 0, 1, 2, 8, 9: three per row,
                    // with each row starting 8 further on.
                    int side = (int)Math.Ceiling(Math.Sqrt(count));
                    areaNo = new int[count];
                    for (int i = 0; i < count; i++)
                    {
                        areaNo[i] = (i / side) * AREA_COLUMNS + (i % side);
                    }
                    _areaNo[count] = areaNo;
                }
                // A copy is returned so that callers cannot change the cached array.
                return (int[])areaNo.Clone();
            }
        }

        /// <summary>
        /// 画面分割の領域番号を取得する
        /// </summary>
        public int[] GetAreaNo(uint screenType)
        {
            return GetAreaNo((int)screenType);
        }

        /// <summary>
        /// 保持している領域番号を破棄する
        /// </summary>
        public void Dispose()
        {
            lock (_areaNo)
            {
                // Only the cache is cleared; later GetAreaNo calls rebuild entries as needed.
                _areaNo.Clear();
            }
        }
    }
}
