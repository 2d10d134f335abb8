/*
 * Public enums of the library. The authorization level, response code and service code carry the
 * native enums' numbers for every shared name, so values convert by plain casts.
 */
using Jalvalio.RS485.CommunicationFoundation.Internal;

#pragma warning disable 1591

namespace Jalvalio.RS485.CommunicationFoundation
{
    /// <summary>
    /// The implicit values 0–3 line up with RS485AuthLevel_t.
    /// </summary>
    public enum RS485AuthorizationLevel
    {
        User,
        Service,
        Development,
        Administrator
    }
    
    /// <summary>
    /// The numbers 7, 13 and 14 are unassigned; casting an unlisted number still yields a value,
    /// just an unnamed one.
    /// </summary>
    public enum RS485ResponseCode
    {
        Ok                              = 0,
        ServiceNotSupported             = 1,
        RequestOutOfRange               = 2,
        ReadAddressOutOfRange           = 3,
        ReadSizeOutOfRange              = 4,
        WriteAddressOutOfRange          = 5,
        WriteSizeOutOfRange             = 6,
        NoCorrectRequest                = 8,
        Busy                            = 9,
        ReceivedDataInvalid             = 10,
        Timeout                         = 11,
        ReadDataInvalid                 = 12,
        NoResponse                      = 15,
        Error                           = 16,
        RetriggerTimeout                = 17,
        InternalError                   = 18,
        /// <summary>
        /// Aliases of Ok used by the inverter communication; ToString on 0 may return any of them.
        /// </summary>
        OK                              = 0,
        ZERO                            = 0,
    }

    public enum RS485ServiceCode
    {
        ResponseBit                     = 0x01,
        Reset                           = 0x11,
        ReadIdentification              = 0x20,
        ReadDiagnosticServices          = 0x22,
        ReadErrorBuffer                 = 0x30,
        ReadErrorBufferEnvData          = 0x32,
        ClearErrorBuffer                = 0x34,
        ReadDataById                    = 0x40,
        /// <summary>
        /// Both names share 0x50, so ToString cannot tell them apart, and a switch can use only one
        /// of them as a case label.
        /// </summary>
        WriteDataById					= 0x50,
		WriteDataUintById               = 0x50,
		GetDataById						= 0x54,
		DownloadById                    = 0x60,
		DownloadExtendedById			= 0x6E,
		DownloadByAddress               = 0x62,
		UploadById                      = 0x64,
		UploadInternById				= 0x68,
		UploadExtendedById				= 0x72,
		UploadByAddress                 = 0x66,
		BootloaderConnect               = 0x70,
		/// <summary>
		/// Not a request: the code a device lists in its send-handler table for its error-memory blocks.
		/// </summary>
		EnS0845cmd_ERRORMEMORY          = 0x80,

		ObsoleteWriteDataByAddress      = 0x52,
		ObsoleteGetDataByAddress		= 0x56,
		ObsoleteReadDataByAddress		= 0x42,
	}

    /// <summary>
    /// Selects whether results come back through Response or through the Finished events of
    /// IRS485Services.
    /// </summary>
    public enum RS485ServicesRunMode
    {
        Synchronous,
        Asynchronous
    }
}
