using System.Threading.Tasks;

namespace Jalvalio.RS485.CommunicationFoundation.Internal
{
	/// <summary>
	/// Serializes access to the single bus: synchronous calls block the caller, while asynchronous
	/// ones queue as tasks.
	/// </summary>
	internal interface IRequestManager
	{
		// Number of remaining asynchronous tasks (exclusive calls)
		int RemainingAsyncRequests { get; }

		// Handle any request synchronously, this call is blocking until the transaction is completed
		IRS485Transaction HandleRequest(IRequestObject requestObject);

		// Start the asynchronous mode, which allows queuing requests
		// The tasks are scheduled into the given task scheduler.
		void StartAsyncMode(TaskScheduler taskScheduler);

		// Stop the asynchronous mode
		void StopAsyncMode(bool waitForRemainingAsyncRequests);
	}
}
