/*
 * Wraps an n_3dl response body as a readable in-memory stream positioned at its start.
 */
using System;
using System.IO;
using System.Security;

using Lorvolin.Bus.Asx.FW.Common;

namespace Lorvolin.Bus.Asx.Logic.Equipments {
	/// <summary>
	/// N_3DL CGI解析内容
	/// </summary>
	public class N3DlItem{
		
		private MemoryStream _httpBody;
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="httpBody">httpの本文</param>
		public N3DlItem(Byte[] httpBody) {
            if ((httpBody == null) || (httpBody.Length == 0)) {
                // Null or empty input yields an empty stream rather than null, so HttpBody can
                // always be read.
                _httpBody = new MemoryStream(0);
            }
            else {
                _httpBody = new MemoryStream();
			    _httpBody.Write(httpBody, 0, httpBody.Length);
			    // Resetting the position after writing lets readers consume the body from byte 0.
			    _httpBody.Position = 0;
		    }
        }
		
		/// <summary>
		/// httpの本文
		/// </summary>
		public MemoryStream HttpBody {
			get { return _httpBody; }
		}

	}

}
