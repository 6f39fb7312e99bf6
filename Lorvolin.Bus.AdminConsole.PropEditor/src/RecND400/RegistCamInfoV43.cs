namespace Lorvolin.Bus.AdminConsole.PropEditor.RecND400
{
	/// <summary>
	/// カメラ登録情報（Ver4.3x、V32 にペアリングカメラを追加）
	/// </summary>
	public class RegistCamInfoV43 : RegistCamInfoV32
	{
		/// <summary>
		/// ペアリングカメラ番号設定（取得）プロパティ（-1 は未選択）
		/// </summary>
		public int PairingCam
		{
			set { m_pairingCam = value; }
			get { return ( m_pairingCam ); }
		}

		protected int m_pairingCam = -1;
	}
}
