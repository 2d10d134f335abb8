/*
 * Public contract for a bus master: Connect opens a COM port under a master address, then each
 * service method sends one request to the device held in SlaveAddress, under the current
 * AuthorizationLevel and MaxAttempts. The methods return nothing. A synchronous caller reads the
 * finished transaction from Response. In asynchronous mode each completion arrives through the
 * event named after its method.
 */
using System;

namespace Jalvalio.RS485.CommunicationFoundation
{
    public interface IRS485Services
    {
        // Run mode
        RS485ServicesRunMode RunMode { get; }

        // Properties
        string ComPort { get; }
        byte MasterAddress { get; }
        /// <summary>
        /// Settable because the service methods below take no slave address of their own, so the
        /// target device comes from here.
        /// </summary>
        byte SlaveAddress { get; set; }
        /// <summary>
        /// Byte-typed like the native attempt count, so the range is 0–255.
        /// </summary>
        byte MaxAttempts { get; set; }
        RS485AuthorizationLevel AuthorizationLevel { get; set; }

        bool IsConnected { get; }

        // Response handling of latest synchronous call
        IRS485Transaction Response { get; }

        // additional data used for response handling and context-specific calls
        object ResponseTag { get; set; }

        // number of pending requests (for asynchronous mode) or 1 if a request is in progress
        int RequestsInQueue { get; }

        // Async callbacks raised on transaction completion (success or timeout) in async mode
        event Action<IRS485Transaction> ReadIdentificationFinished;
        event Action<IRS485Transaction> ReadDiagnosticServicesFinished;
        event Action<IRS485Transaction> ReadErrorBufferFinished;
        event Action<IRS485Transaction> ReadErrorBufferEnvDataFinished;
        event Action<IRS485Transaction> ClearErrorBufferFinished;
        event Action<IRS485Transaction> ReadDataByIdFinished;
        event Action<IRS485Transaction> WriteDataByIdFinished;
        event Action<IRS485Transaction> GetDataByIdFinished;
        event Action<IRS485Transaction> DownloadDataByIdFinished;
        event Action<IRS485Transaction> DownloadDataByAddressFinished;
        event Action<IRS485Transaction> UploadDataByIdFinished;
        event Action<IRS485Transaction> UploadDataByIdInternFinished;
        event Action<IRS485Transaction> UploadDataByAddressFinished;
        event Action<IRS485Transaction> BootloaderConnectFinished;

        // Methods
        void Connect(string comPort, byte masterAddress);
        void Disconnect();
        void Disconnect(bool waitUntilRequestsInQueueAreHandled);

        /// <summary>
        /// Reset is the one service method with no matching Finished event.
        /// </summary>
        void Reset();
        void ReadIdentification();
        void ReadDiagnosticServices();
        void ReadErrorBuffer();
        void ReadErrorBufferEnvData(uint errorCode);
        void ClearErrorBuffer();
        void ReadDataById(byte id);
        /// <summary>
        /// value is a uint, matching the TXValue parameter of the native write import.
        /// </summary>
        void WriteDataById(byte id, uint value);
        void GetDataById(byte id);
        void DownloadDataById(byte id, byte[] data, int dataLength);
        void DownloadDataByAddress(uint address, byte[] data, int dataLength);
        void UploadDataById(byte id);
        void UploadDataByIdIntern(byte id);
        void UploadDataByAddress(uint address, int dataLength);
        void BootloaderConnect(byte[] headerRecord);
    }
}
