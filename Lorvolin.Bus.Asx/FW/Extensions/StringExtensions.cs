/*
 * Extends string with a method that strips line-break characters.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lorvolin.Bus.Asx.FW.Extensions
{
	public static class StringExtensions
	{
		/// <summary>
		/// 内包している改行コード(CR-LF)を除去する
		/// </summary>
		/// <param name="self"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1062:パブリックな照合先メソッドで引数を検証します", MessageId = "0", Justification = "<保留中>")]
		public static string RemoveNewLine(this string self)
		{
			// Every CR and LF is removed separately, so "a\r\nb\nc" becomes "abc". A null self
			// throws.
			return self.Replace("\r", "").Replace("\n", "");
		}
	}
}
