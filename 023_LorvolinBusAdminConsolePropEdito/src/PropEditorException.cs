using System;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
	class PropEditorException : Exception
	{
		private int m_errorCode = 2;

		private string m_errorText = string.Empty;

		public int ErrorCode
		{
			get
			{
				return m_errorCode;
			}
		}

		public string ErrorText
		{
			get
			{
				return m_errorText;
			}
		}

		/// <summary>
		/// Only codes 6 and 13 get a message; any other code leaves ErrorText empty but is still
		/// stored as ErrorCode.
		/// </summary>
		public PropEditorException(int errCode)
		{
			m_errorCode = errCode;
			string empty = string.Empty;
			switch (errCode)
			{
				case 6:
					empty = "Failed to load words file. Please check it.";
					break;
				case 13:
					empty = "The 'SaveProperties' function is no inherited in the subclass of the CommonPageSetup class.";
					break;
				default:
					empty = string.Empty;
					break;
			}
			m_errorText = empty;
		}
	}
}
