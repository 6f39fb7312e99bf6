/*
 * Serializable request for IWcfAsDb.UserAuthentication; both strings start empty rather than null.
 */
using System;

namespace Lorvolin.Bus.Asx.Logic.WcfDbIfLib
{
	[Serializable]
	public class UserAuthenticationParameter
	{
		public string userId = string.Empty;
		public string password = string.Empty;
	}
}
