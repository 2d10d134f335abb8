using System;
using System.Runtime.InteropServices;

namespace Jalvalio.RS485.CommunicationFoundation.Advanced.Internal.Unmanaged
{

	/// <summary>
	/// Byte-wide values written into RS485Transaction_t.ServiceCode.
	/// </summary>
	internal enum RS485ServiceCode_t
	{
		/// <summary>
		/// Low bit marks a response, so a reply code is the request code with this bit set, e.g.
		/// 0x20 becomes 0x21.
		/// </summary>
		RS485_SERVICE_RESPONSE_BIT = 0x01,
		RS485_SERVICE_RESET = 0x11,
		RS485_SERVICE_READ_IDENTIFICATION = 0x20,
		RS485_SERVICE_READ_DIAGNOSTIC_SERVICES = 0x22,
		RS485_SERVICE_READ_ERROR_BUFFER = 0x30,
		RS485_SERVICE_READ_ERROR_BUFFER_ENVDATA = 0x32,
		RS485_SERVICE_CLEAR_ERROR_BUFFER = 0x34,
		RS485_SERVICE_READ_DATA_BY_ID = 0x40,
		RS485_SERVICE_WRITE_DATA_BY_ID = 0x50,
		/// <summary>
		/// Shares 0x50 with WRITE_DATA_BY_ID, so converting 0x50 back to this enum yields either
		/// name.
		/// </summary>
		RS485_SERVICE_WRITE_DATA_UINT_BY_ID = 0x50,  // Always write an unsigned 32-bit value.There is a filter at the other device that prohibits writing of data with different size as 4 bytes.
		RS485_SERVICE_GET_DATA_BY_ID = 0x54,         // Always returns unsigned 32-bit value.There is a filter at the other device that prohibits reading of data with different size as 4 bytes.
		RS485_SERVICE_DOWNLOAD_BY_ID = 0x60,         // Data length is fixed and may be smaller than 256 bytes per request.
		RS485_SERVICE_DOWNLOAD_EXTENDED_BY_ID = 0x6E, // Data length is fixed and may be smaller than 1024 bytes per request.
		RS485_SERVICE_DOWNLOAD_BY_ADDRESS = 0x62,     // Data length is variable and may not be smaller than 8 and not larger than szMAXBUFFER(currently 300)
		RS485_SERVICE_UPLOAD_BY_ID = 0x64,           // Data length is variable and unknown by advance.
		RS485_SERVICE_UPLOAD_INTERN_BY_ID = 0x68,    // Should be equal to RS485_SERVICE_UPLOAD_BY_ID to get same results
		RS485_SERVICE_UPLOAD_EXTENDED_BY_ID = 0x72,  // Should be equally to RS485_SERVICE_UPLOAD_BY_ID to get same results
		RS485_SERVICE_UPLOAD_BY_ADDRESS = 0x66,      // Data length must be between 8 and 247 bytes.

		RS485_SERVICE_BOOTLOADER_CONNECT = 0x70,     // Bootloader service call

		OBSOLETE_SERVICE_WRITE_DATA_BY_ADDRESS = 0x52, // Historically acknowledge an address range for writing Data using the RS485_SERVICE_WRITE_DATA_BY_ADDRESS
		OBSOLETE_SERVICE_GET_DATA_BY_ADDRESS = 0x56, // Historically acknowledge an address range for reading Data using the RS485_SERVICE_READ_DATA_BY_ADDRESS
		OBSOLETE_SERVICE_READ_DATA_BY_ADDRESS = 0x42  // Historically acknowledge an address range for reading Data using the RS485_SERVICE_READ_DATA_BY_ADDRESS
	}

	/// <summary>
	/// Return value of the call itself, separate from the device's ResponseCode inside the
	/// transaction; OK here does not mean the device accepted the request.
	/// </summary>
	internal enum RS485ServiceCallResponse_t
	{
		RS485_SERVICE_CALL_OK = 0,
		RS485_SERVICE_CALL_SERVICE_NOT_INITIALIZED = 1,
		RS485_SERVICE_CALL_INVALID_CALLBACKADDRESS = 2,
		RS485_SERVICE_CALL_INVALID_BUFFERADDRESS = 3,
		RS485_SERVICE_CALL_INVALID_COMPORT = 4,
		RS485_SERVICE_CALL_INVALID_AUTH_LEVEL = 5,
		RS485_SERVICE_CALL_INVALID_ATTEMPTS_VALUE = 6,
		RS485_SERVICE_CALL_BUSY = 7,
		RS485_SERVICE_CALL_RUNTIME_ERROR = 8,
		RS485_SERVICE_CALL_OUT_OF_RANGE_VALUE = 9,
		RS485_SERVICE_CALL_COMMAND_FAILED = 10
	}

	/// <summary>
	/// Stored as a byte in RS485Transaction_t.ResponseCode, so the values must stay below 256.
	/// </summary>
	internal enum RS485ResponseCode_t
	{
		RS485_RESPONSE_OK = 0,
		RS485_RESPONSE_SERVICE_NOT_SUPPORTED = 1,
		RS485_RESPONSE_REQUEST_OUT_OF_RANGE = 2,
		RS485_RESPONSE_READ_ADDRESS_OUT_OF_RANGE = 3,
		RS485_RESPONSE_READ_SIZE_OUT_OF_RANGE = 4,
		RS485_RESPONSE_WRITE_ADDRESS_OUT_OF_RANGE = 5,
		RS485_RESPONSE_WRITE_SIZE_OUT_OF_RANGE = 6,
		// =7 currently not used
		RS485_RESPONSE_NO_CORRECT_REQUEST = 8,
		RS485_RESPONSE_BUSY = 9,
		RS485_RESPONSE_RECEIVED_DATA_INVALID = 10,
		RS485_RESPONSE_TIMEOUT = 11,
		RS485_RESPONSE_READ_DATA_INVALID = 12,
		// =13 currently not used
		// =14 currently not used
		RS485_RESPONSE_NO_RESPONSE = 15,
		RS485_RESPONSE_ERROR = 16,

		RS485_RESPONSE_RETRIGGER_TIMEOUT = 17,
		RS485_RESPONSE_INTERNAL_ERROR = 18
	}

	/// <summary>
	/// Numeric order rises from USER to ADMINISTRATOR.
	/// </summary>
	internal enum RS485AuthLevel_t
	{
		RS485_AUTH_LEVEL_USER = 0x00,
		RS485_AUTH_LEVEL_SERVICE = 0x01,
		RS485_AUTH_LEVEL_DEVELOPMENT = 0x02,
		RS485_AUTH_LEVEL_ADMINISTRATOR = 0x03
	}

	/// <summary>
	/// Values are implicit 0 to 3; the order must match the native enum and RS485BootloaderState.
	/// </summary>
	internal enum RS485_BootloaderState_t
	{
		RS485_BOOTLOADER_CONNECTING,
		RS485_BOOTLOADER_BOOTLOADING,
		RS485_BOOTLOADER_FINISHED,
		RS485_BOOTLOADER_CORRUPT
	}

	/// <summary>
	/// Field order and types must match the native struct exactly, since it is passed by ref across
	/// the boundary.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	internal struct RS485Transaction_t
	{
		/// <summary>
		/// Enum fields are stored as single bytes to match the native byte layout; cast them to the
		/// enum types when reading.
		/// </summary>
		public byte ServiceCode;/* : RS485ServiceCode_t; */
		public byte AuthLevel;/* : RS485AuthLevel_t;    */
		public byte ResponseCode;/* : RS485ResponseCode_t; */
		public byte SenderAddress;
		public byte ReceiverAddress;
		public UInt16 PayloadLength;
		/// <summary>
		/// Points to native-owned or pinned memory; only PayloadLength bytes from here are
		/// meaningful.
		/// </summary>
		public IntPtr pPayload;/* UInt8* */

		/// <summary>
		/// Marshalled as a 4-byte Win32 BOOL by default, which must match the native field width.
		/// </summary>
		public bool inProgress;
		public bool initialCall;
	}
}
