/*
 * Managed mirrors of the native library's enums, transaction struct and bootloader callback
 * signatures, declared so that values cross the interop boundary unchanged. The authorization,
 * response-code and service-code enums use the same numbers as their public counterparts for every
 * shared name, so a plain cast converts between them.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvalio.RS485.CommunicationFoundation.Internal.Unmanaged
{
	/// <summary>
	/// Result of a library call itself, as returned by the imports; distinct from the response code
	/// that a finished transaction carries.
	/// </summary>
	internal enum RS485ServiceCallResponse_t
	{
		RS485_SERVICE_CALL_OK							= 0,
		RS485_SERVICE_CALL_SERVICE_NOT_INITIALIZED		= 1,
		RS485_SERVICE_CALL_INVALID_CALLBACKADDRESS		= 2,
		RS485_SERVICE_CALL_INVALID_BUFFERADDRESS		= 3,
		RS485_SERVICE_CALL_INVALID_COMPORT				= 4,
		RS485_SERVICE_CALL_INVALID_AUTH_LEVEL			= 5,
		RS485_SERVICE_CALL_INVALID_ATTEMPTS_VALUE		= 6,
		RS485_SERVICE_CALL_BUSY							= 7,
		RS485_SERVICE_CALL_RUNTIME_ERROR				= 8,
		RS485_SERVICE_CALL_OUT_OF_RANGE_VALUE			= 9,
		RS485_SERVICE_CALL_COMMAND_FAILED				= 10,
	}

	internal enum RS485AuthLevel_t
	{
		RS485_AUTH_LEVEL_USER				= 0,
		RS485_AUTH_LEVEL_SERVICE			= 1,
		RS485_AUTH_LEVEL_DEVELOPMENT		= 2,
		RS485_AUTH_LEVEL_ADMINISTRATOR		= 3,
	}

	/// <summary>
	/// The numbers have gaps, so a mapping or range check cannot assume a contiguous range.
	/// </summary>
	internal enum RS485ResponseCode_t
	{
		RS485_RESPONSE_OK							= 0,
		RS485_RESPONSE_SERVICE_NOT_SUPPORTED		= 1,
		RS485_RESPONSE_REQUEST_OUT_OF_RANGE			= 2,
		RS485_RESPONSE_READ_ADDRESS_OUT_OF_RANGE	= 3,
		RS485_RESPONSE_READ_SIZE_OUT_OF_RANGE		= 4,
		RS485_RESPONSE_WRITE_ADDRESS_OUT_OF_RANGE	= 5,
		RS485_RESPONSE_WRITE_SIZE_OUT_OF_RANGE		= 6,
		RS485_RESPONSE_NO_CORRECT_REQUEST			= 8,
		RS485_RESPONSE_BUSY							= 9,
		RS485_RESPONSE_RECEIVED_DATA_INVALID		= 10,
		RS485_RESPONSE_TIMEOUT						= 11,
		RS485_RESPONSE_READ_DATA_INVALID			= 12,
		RS485_RESPONSE_NO_RESPONSE					= 15,
		RS485_RESPONSE_ERROR						= 16,
		RS485_RESPONSE_RETRIGGER_TIMEOUT			= 17,
		RS485_RESPONSE_INTERNAL_ERROR				= 18,
	}

	/// <summary>
	/// WRITE_DATA_BY_ID and WRITE_DATA_UINT_BY_ID share 0x50, so a 0x50 value cannot tell them
	/// apart.
	/// </summary>
	internal enum RS485ServiceCode_t
	{
		RS485_SERVICE_RESPONSE_BIT						= 0x01,
		RS485_SERVICE_RESET								= 0x11,
		RS485_SERVICE_READ_IDENTIFICATION				= 0x20,
		RS485_SERVICE_READ_DIAGNOSTIC_SERVICES			= 0x22,
		RS485_SERVICE_READ_ERROR_BUFFER					= 0x30,
		RS485_SERVICE_READ_ERROR_BUFFER_ENVDATA			= 0x32,
		RS485_SERVICE_CLEAR_ERROR_BUFFER				= 0x34,
		RS485_SERVICE_READ_DATA_BY_ID					= 0x40,
		RS485_SERVICE_WRITE_DATA_BY_ID					= 0x50,
		RS485_SERVICE_WRITE_DATA_UINT_BY_ID				= 0x50,
		RS485_SERVICE_GET_DATA_BY_ID					= 0x54,
		RS485_SERVICE_DOWNLOAD_BY_ID					= 0x60,
		RS485_SERVICE_DOWNLOAD_EXTENDED_BY_ID			= 0x6E,
		RS485_SERVICE_DOWNLOAD_BY_ADDRESS				= 0x62,
		RS485_SERVICE_UPLOAD_BY_ID						= 0x64,
		RS485_SERVICE_UPLOAD_INTERN_BY_ID				= 0x68,
		RS485_SERVICE_UPLOAD_EXTENDED_BY_ID				= 0x72,
		RS485_SERVICE_UPLOAD_BY_ADDRESS					= 0x66,
		RS485_SERVICE_BOOTLOADER_CONNECT				= 0x70,
		OBSOLETE_SERVICE_WRITE_DATA_BY_ADDRESS			= 0x52,
		OBSOLETE_SERVICE_GET_DATA_BY_ADDRESS			= 0x56,
		OBSOLETE_SERVICE_READ_DATA_BY_ADDRESS			= 0x42,
	}

	internal enum RS485_BootloaderState_t
	{
		RS485_BOOTLOADER_CONNECTING	= 0,
		RS485_BOOTLOADER_BOOTLOADING= 1,
		RS485_BOOTLOADER_FINISHED	= 2,
		RS485_BOOTLOADER_CORRUPT	= 3,
	}

	/// <summary>
	/// Sequential layout with default packing puts the five bytes at offsets 0–4 and one padding
	/// byte before PayloadLength at 6. pPayload starts at 8, and the struct totals 20 bytes in a
	/// 32-bit process and 24 in a 64-bit one.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct RS485Transaction_t
	{
		public byte ServiceCode;
		public byte AuthLevel;
		/// <summary>
		/// Holds an RS485ResponseCode_t number narrowed to a byte; every listed value fits.
		/// </summary>
		public byte ResponseCode;	// value after finishing a transaction
		public byte SenderAddress;
		public byte ReceiverAddress;
		public ushort PayloadLength;
		/// <summary>
		/// A raw pointer, so the payload bytes are not marshalled with the struct and have to be
		/// read or written through it.
		/// </summary>
		public IntPtr pPayload;		// pointer to the payload data buffer
		/// <summary>
		/// Without MarshalAs, each bool field here marshals as a 4-byte Win32 BOOL, which the
		/// layout above counts.
		/// </summary>
		public bool inProgress;		// true after request until timeout or response from destination -> prevents additional requests, is false after timeout, then the received response will be ignored
		public bool initialCall;    // the first call in a continuing process (such as uploading in slave, bootloading etc.)
	};

	/// <summary>
	/// Cdecl, so the caller cleans the stack. A delegate handed over as a callback pointer has to
	/// stay referenced while native code may still call it.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate byte RS485_BootloaderCallback_t(RS485_BootloaderState_t state, RS485ResponseCode_t ResponseCode, float progress);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate byte RS485_BootloaderExCallback_t(RS485_BootloaderState_t state, ref RS485Transaction_t pTransaction, float progress);
}
