/*
 * Exception holding an integer error code and an English text; both enum constructors cast their
 * value to int and chain to the integer constructor, which stores the code and picks the text.
 */
using System;

namespace Lorvolin.Bus.AdminConsole.PropEditor
{
	class PropEditorException : Exception
	{
		/// <summary>
		/// 例外の理由（値は MainRetCode のエラーコード）
		/// </summary>
		public enum ErrReasons
		{
			InappropriateValue = MainRetCode.ErrBadParm,	///< 不適切な値（機種コード等）
			NullForForm = MainRetCode.ErrSystem,			///< フォームに渡す情報が無い
		}

		/// <summary>
		/// 例外の種別（値は MainRetCode のエラーコード）
		/// </summary>
		public enum ExceptionId
		{
			Generic = MainRetCode.Err,	///< 一般的なエラー
		}

		/// <summary>
		/// Starts at 2, but every constructor overwrites it through the integer constructor.
		/// </summary>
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

		public PropEditorException(ErrReasons reason)
			: this((int)reason)
		{
		}

		public PropEditorException(ExceptionId id)
			: this((int)id)
		{
		}

		public PropEditorException(int errCode)
		{
			m_errorCode = errCode;
			string empty = string.Empty;
			// Only codes 6 and 13 produce text; any other code leaves ErrorText empty.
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
			// The base Exception message is not set, so this text is reachable only through
			// ErrorText.
			m_errorText = empty;
		}
	}
}
