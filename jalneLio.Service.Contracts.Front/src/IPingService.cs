/*
 * WCF contract for reachability checks that allows no sessions and no flowed transactions.
 */
using System.ServiceModel;

namespace jalneLio.Service.Contracts.Front
{
	[ServiceContract(SessionMode = SessionMode.NotAllowed)]
	public interface IPingService
	{
		/// <summary>
		/// This call is one-way, so the caller gets no reply and no fault.
		/// </summary>
		[OperationContract(AsyncPattern = false, IsOneWay = true)]
		[TransactionFlow(TransactionFlowOption.NotAllowed)]
		void Ping();

		[OperationContract(AsyncPattern = false)]
		[TransactionFlow(TransactionFlowOption.NotAllowed)]
		string Echo(string msg);
	}
}
