using System;
using Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged;

namespace Jalvalio.RS485.CommunicationFoundation.Advanced
{
	/// <summary>
	/// Public mirror of the native bootloader state, declared in the same order so the values line
	/// up one to one.
	/// </summary>
	public enum RS485BootloaderState
	{
		Connecting,
		Bootloading,
		Finished,
		Corrupt
	}

	/// <summary>
	/// Public entry point for bootloading, so callers never touch the native types directly.
	/// </summary>
	public interface IRS485AdvancedServices
	{
		/// <summary>
		/// Bootloading-Prozess anstoßen
		/// </summary>
		/// <param name="updateData">Zu ladenden Binärdaten</param>
		/// <param name="updateDataLength">Länge der Binärdaten</param>
		void PerformBootloading(byte[] updateData, int updateDataLength);

		/// <summary>
		/// This callback is called during the bootloading process to request whether the bootloading process
		/// should continue or be terminated. Should the result be 'false' the bootloading process is terminated
		/// as quickly as possible and you will receive a callback with an error message instead ('ResponseCode').
		/// Can be used to implement an additional cancel button.
		/// </summary>
		event Func<RS485BootloaderState, RS485ResponseCode, float, bool> PerformBootloadingContinuation;
	}
}
