/*
 * P/Invoke declarations for the native RS485 service library. RS485Service_start takes the port
 * name as a pointer, so the caller marshals the string itself. The gen calls fill a caller-owned
 * transaction struct for one slave. RS485Service_MasterRequest_threadsafe sends such a struct and
 * writes the reply into a second one. Bootloading runs through separate entry points that report
 * progress through a callback pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvalio.RS485.CommunicationFoundation.Internal.Unmanaged
{
	internal static class UnmanagedImports
	{
		/// <summary>
		/// Resolved at run time through the normal DLL search. A missing file or one of the wrong
		/// bitness surfaces as an exception on the first import called.
		/// </summary>
		private const string unmanagedDllFile = "RS485_Service.dll";
		/// <summary>
		/// Exposed read-only through MaxPayloadSize.
		/// </summary>
		private const int maxPayloadSize = 1028;

		/// <summary>
		/// Read-only view of the DLL name that every import binds to.
		/// </summary>
		public static string UnmanagedDllFile { get { return unmanagedDllFile; } }

		public static int MaxPayloadSize { get { return maxPayloadSize; } }

		#region Import Declarations

		// Start/Stop an Service via <port-name> and <master device address> (the own address for debug purposes, typically the Master uses the lowest address 0)
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_start(IntPtr Port, byte MasterAddress);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern void RS485Service_stop();

		// RS485Service_requestInProgress returns 1 until all requests are handled
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern byte RS485Service_requestInProgress();

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485AuthLevel_t RS485Service_getAuthorizationLevel();

		/// <summary>
		/// The level crosses as RS485AuthLevel_t, whose numbers equal those of
		/// RS485AuthorizationLevel, so callers convert by a cast.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_setAuthorizationLevel(RS485AuthLevel_t AuthorizationLevel);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern byte RS485Service_getMaxAttempts();

		/// <summary>
		/// A failure shows only in the returned call response; the import throws nothing for it.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_setMaxAttempts(byte attempts);

		/// <summary>
		/// Each gen import takes the struct by ref, so it is copied in and the native result is
		/// copied back into the caller's variable on return. Only the fields make that round trip,
		/// not the memory that pPayload points to.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genReset(ref RS485Transaction_t pTransaction, byte SlaveAddress);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genReadIdentification(ref RS485Transaction_t pTransaction, byte SlaveAddress);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genReadDiagnosticServices(ref RS485Transaction_t pTransaction, byte SlaveAddress);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genReadErrorBuffer(ref RS485Transaction_t pTransaction, byte SlaveAddress);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genReadErrorBufferEnvData(ref RS485Transaction_t pTransaction, byte SlaveAddress, uint ErrorCode);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genClearErrorBuffer(ref RS485Transaction_t pTransaction, byte SlaveAddress);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genReadDataByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genWriteDataByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier, uint TXValue);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genGetDataByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier);

		/// <summary>
		/// pData has to point to unmanaged or pinned memory holding at least DataLength bytes for
		/// the whole call; DataLength is a ushort, so at most 65535.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genDownloadDataByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier, ushort DataLength, IntPtr pData);

		/// <summary>
		/// Same buffer rule as the download by ID, with a 32-bit memory address in place of the
		/// identifier.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genDownloadDataByAddress(ref RS485Transaction_t pTransaction, byte SlaveAddress, uint MemoryAddress, ushort DataLength, IntPtr pData);
		
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genUploadDataByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genUploadInternByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier);

		/// <summary>
		/// Unlike the download calls, this takes no data pointer; DataLength is again a ushort.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genUploadDataByAddress(ref RS485Transaction_t pTransaction, byte SlaveAddress, uint MemoryAddress, ushort DataLength);

		/// <summary>
		/// The header record is passed as a bare pointer with no length argument.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genBootloaderConnect(ref RS485Transaction_t pTransaction, byte SlaveAddress, IntPtr pHeaderRecord);

		// pTxTransaction is used to prepare the transaction, requires ServiceCode and pPayload+PayloadLength
		// pRxTransaction is used as output for the response transaction
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_MasterRequest_threadsafe(ref RS485Transaction_t pTxTransaction, ref RS485Transaction_t pRxTransaction);

		/// <summary>
		/// Callback is a raw function pointer, for example from
		/// Marshal.GetFunctionPointerForDelegate. The delegate behind it has to stay referenced
		/// until bootloading ends. The update length here is a uint, not a ushort.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern byte RS485Bootloader_performBootloading(byte SlaveAddress, IntPtr pUpdData, uint UpdDataLength, IntPtr Callback);

		/// <summary>
		/// Same inputs as the call above, but the result is a call response rather than a plain
		/// byte.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Bootloader_performBootloadingEx(byte SlaveAddress, IntPtr pUpdData, uint UpdDataLength, IntPtr Callback);

		#endregion
	}
}
