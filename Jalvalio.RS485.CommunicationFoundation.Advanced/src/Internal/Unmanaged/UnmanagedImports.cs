/*
 * Static P/Invoke bindings to one native RS485 service library, every entry point using the cdecl
 * convention. The functions fall into service start and stop, getters and setters for
 * authorization level and retry attempts, gen functions that fill a caller-supplied
 * RS485Transaction_t for one slave address, a request call that takes a send and a receive
 * transaction, and two bootloading calls. These calls report failure through returned codes rather
 * than exceptions, so callers must check each return value.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged
{
	internal static class UnmanagedImports
	{
		/// <summary>
		/// Kept as a constant because DllImport attribute arguments must be compile-time values;
		/// every import below names this file, so changing it retargets all of them at once.
		/// </summary>
		private const string unmanagedDllFile = "RS485_Service.dll";

		/// <summary>
		/// Compile-time size limit in bytes, exposed to callers through MaxPayloadSize so it cannot
		/// change at run time.
		/// </summary>
		private const int maxPayloadSize = 1028;

		public static string UnmanagedDllFile
		{
			get { return unmanagedDllFile; }
		}

		public static int MaxPayloadSize
		{
			get { return maxPayloadSize; }
		}

		/// <summary>
		/// Port is passed as a raw native pointer. The result arrives as the enum's underlying int,
		/// so a failure such as RS485_SERVICE_CALL_INVALID_COMPORT must be read from the return
		/// value.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_start(IntPtr Port, byte MasterAddress);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern void RS485Service_stop();

		/// <summary>
		/// Declared as byte rather than bool, because bool would be marshalled as a 4-byte Win32
		/// BOOL by default; callers should treat any nonzero value as true.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern byte RS485Service_requestInProgress();

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485AuthLevel_t RS485Service_getAuthorizationLevel();

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_setAuthorizationLevel(RS485AuthLevel_t AuthorizationLevel);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern byte RS485Service_getMaxAttempts();

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_setMaxAttempts(byte attempts);

		/// <summary>
		/// RS485Transaction_t contains bool fields, which marshal as 4-byte BOOL, so the struct is
		/// copied in and back out around each ref call and its native address is valid only during
		/// that call.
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
		public static extern RS485ServiceCallResponse_t RS485Service_genWriteDataByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier, UInt32 TXValue);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genGetDataByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier);

		/// <summary>
		/// An IntPtr carries no length, so pData must point to unmanaged or pinned memory holding
		/// at least DataLength bytes; for 256 bytes, allocate 256 bytes and copy the data in before
		/// the call.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genDownloadDataByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier, UInt16 DataLength, IntPtr pData);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genDownloadDataByAddress(ref RS485Transaction_t pTransaction, byte SlaveAddress, UInt32 MemoryAddress, UInt16 DataLength, IntPtr pData);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genUploadDataByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genUploadInternByID(ref RS485Transaction_t pTransaction, byte SlaveAddress, byte Identifier);

		/// <summary>
		/// No data pointer is passed here, so only the ref transaction can carry anything back to
		/// the caller.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genUploadDataByAddress(ref RS485Transaction_t pTransaction, byte SlaveAddress, UInt32 MemoryAddress, UInt16 DataLength);

		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_genBootloaderConnect(ref RS485Transaction_t pTransaction, byte SlaveAddress, IntPtr pHeaderRecord);

		/// <summary>
		/// Takes separate send and receive transactions by reference, each copied in and out for
		/// the duration of the call.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Service_MasterRequest_threadsafe(ref RS485Transaction_t pTxTransaction, ref RS485Transaction_t pRxTransaction);

		/// <summary>
		/// Callback must be a function pointer made with Marshal.GetFunctionPointerForDelegate from
		/// a bootloader callback delegate. That delegate must stay referenced until bootloading
		/// ends, or the garbage collector may free it while native code still calls it. A managed
		/// int length needs casting to UInt32, and a negative value would wrap.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern Byte RS485Bootloader_performBootloading(Byte SlaveAddress, IntPtr pUpdData, UInt32 UpdDataLength, IntPtr Callback);

		/// <summary>
		/// Same inputs as the call above, but the result is returned as a service call response
		/// code instead of a plain byte.
		/// </summary>
		[DllImport(unmanagedDllFile, CallingConvention = CallingConvention.Cdecl)]
		public static extern RS485ServiceCallResponse_t RS485Bootloader_performBootloadingEx(Byte SlaveAddress, IntPtr pUpdData, UInt32 UpdDataLength, IntPtr Callback);
	}
}
