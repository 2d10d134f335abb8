/*
 * Declares two cdecl delegate types that native code calls back with bootloader state and float
 * progress; one receives a response code, the other a transaction by reference.
 */
using System.Runtime.InteropServices;

namespace Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged
{
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate byte RS485_BootloaderCallback_t(
		RS485_BootloaderState_t state,
		RS485ResponseCode_t ResponseCode,
		float progress);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate byte RS485_BootloaderExCallback_t(
		RS485_BootloaderState_t state,
		ref RS485Transaction_t pTransaction,
		float progress);
}
