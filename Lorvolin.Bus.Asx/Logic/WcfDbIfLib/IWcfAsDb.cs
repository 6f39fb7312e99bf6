/*
 * WCF service contract with three operations: a timeline query taking a parameter object, a
 * parameterless lifetime query, and user authentication.
 */
using System.ServiceModel;

namespace Lorvolin.Bus.Asx.Logic.WcfDbIfLib
{
	[ServiceContract]
	public interface IWcfAsDb
	{
		/// <summary>
		/// Returns the uint-array form GetTimeLineInfoResult2, not GetTimeLineInfoResult.
		/// </summary>
		[OperationContract]
		GetTimeLineInfoResult2 GetTimeLineInfo( GetTimeLineInfoParameter getTimeLineInfoParam );

		[OperationContract]
		GetLifeTimeInfoResult GetLifeTimeInfo();
		
		[OperationContract]
		UserAuthenticationResult UserAuthentication( UserAuthenticationParameter userAuthenticationParam );
	}
}
