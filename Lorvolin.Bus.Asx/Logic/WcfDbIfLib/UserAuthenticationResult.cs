/*
 * Serializable reply to IWcfAsDb.UserAuthentication, holding only an integer status that defaults
 * to 1.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.WcfDbIfLib
{
	[System.Serializable]
	public class UserAuthenticationResult
	{
		public int Result = 1;
	}
}
