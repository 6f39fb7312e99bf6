using System;
using System.Windows.Forms;

namespace Lorvolin.Bus.Asx.Logic.Equipments
{
	/// <summary>
	/// <para>画像クリックイベント</para>
	/// </summary>
	public class ImageClickEventArgs : EventArgs
	{
		/// <summary>
		/// クリックのボタン
		/// </summary>
		private MouseButtons _button;
		/// <summary>
		/// クリックの回数
		/// </summary>
		private int _clicks;
		/// <summary>
		/// パネルから見た画像左端の位置
		/// </summary>
		private int _viewx;
		/// <summary>
		/// パネルから見た画像の上端の位置
		/// </summary>
		private int _viewy;
		/// <summary>
        /// 画像から見たクリックされた位置の｢x｣座標
		/// </summary>
		private int _x;
		/// <summary>
        /// 画像から見たクリックされた位置の｢y｣座標
		/// </summary>
		private int _y;
		/// <summary>
        /// パネルから見たクリックされた位置の｢x｣座標
		/// </summary>
		private int _orgx;
		/// <summary>
        /// パネルから見たクリックされた位置の｢y｣座標
		/// </summary>
		private int _orgy;
		/// <summary>
		/// グリックホイール回転量
		/// </summary>
		private int _delta;

		/// <summary>
		/// <para>コンストラクタ</para>
		/// <para>画像クリック情報を設定する。</para>
		/// </summary>
		/// <param name="button">クリックのボタン</param>
		/// <param name="clicks">クリックの回数</param>
		/// <param name="viewx">パネルから見た画像左端の位置</param>
		/// <param name="viewy">パネルから見た画像の上端の位置</param>
		/// <param name="x">画像から見たクリックされた位置の｢x｣座標</param>
		/// <param name="y">画像から見たクリックされた位置の｢y｣座標</param>
		/// <param name="orgx">パネルから見たクリックされた位置の｢x｣座標</param>
		/// <param name="orgy">パネルから見たクリックされた位置の｢y｣座標</param>
		/// <param name="delta">グリックホイール回転量</param>
		public ImageClickEventArgs(MouseButtons button, int clicks, int viewx, int viewy, int x, int y, int orgx, int orgy, int delta)
		{
			_button = button;
			_clicks = clicks;
			// The view values give the image origin within the panel. The x and y values are
			// image-relative, and orgx and orgy are panel-relative.
			_viewx = viewx;
			_viewy = viewy;
			_x = x;
			_y = y;
			_orgx = orgx;
			_orgy = orgy;
			// The delta value is the wheel rotation amount, carried through unchanged even for
			// plain clicks.
			_delta = delta;
		}

		/// <summary>
		/// クリックのボタン
		/// </summary>
		public MouseButtons Button
		{
			get { return _button; }
		}
		/// <summary>
		/// クリックの回数
		/// </summary>
		public int Clicks
		{
			get { return _clicks; }
		}
		/// <summary>
		/// 画像左端の位置
		/// </summary>
		public int viewX
		{
			get { return _viewx; }
		}
		/// <summary>
		/// 画像の上端の位置
		/// </summary>
		public int viewY
		{
			get { return _viewy; }
		}
		/// <summary>
		/// クリックされた位置の｢x｣座標(visibleで、かつDiplayが"true"の画像位置)
		/// </summary>
		public int X
		{
			get { return _x; }
		}
		/// <summary>
		/// クリックされた位置の｢y｣座標(visibleで、かつDiplayが"true"の画像位置)
		/// </summary>
		public int Y
		{
			get { return _y; }
		}
		/// <summary>
		/// パネルから見たクリックされた位置の｢x｣座標
		/// </summary>
		public int orgX
		{
			get { return _orgx; }
		}
		/// <summary>
		/// パネルから見たクリックされた位置の｢y｣座標
		/// </summary>
		public int orgY
		{
			get { return _orgy; }
		}
		/// <summary>
		/// グリックホイール回転量
		/// </summary>
		public int Delta
		{
			get { return _delta; }
		}

    }
}
