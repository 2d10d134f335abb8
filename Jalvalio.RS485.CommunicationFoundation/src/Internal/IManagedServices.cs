/*
 * Internal layer between the public services and the native library. Start and Stop bracket a
 * session, and the paired setters and getters adjust the authorization and retry settings. Each
 * service method builds a request transaction for an explicit slave address, which MasterRequest
 * then sends, returning the response transaction.
 */
namespace Jalvalio.RS485.CommunicationFoundation.Internal
{
	interface IManagedServices
	{
		// Methods
		void Start(string port, byte masterAddress);
		void Stop();

		void SetAuthorizationLevel(RS485AuthorizationLevel authorizationLevel);
		RS485AuthorizationLevel GetAuthorizationLevel();

		void SetMaxAttempts(byte attempts);
		byte GetMaxAttempts();

		// Methods for generating a request transaction
		IRS485Transaction Reset(byte slaveAddress);
		IRS485Transaction ReadIdentification(byte slaveAddress);
		IRS485Transaction ReadDiagnosticServices(byte slaveAddress);
		IRS485Transaction ReadErrorBuffer(byte slaveAddress);
		IRS485Transaction ReadErrorBufferEnvData(byte slaveAddress, uint errorCode);
		IRS485Transaction ClearErrorBuffer(byte slaveAddress);
		IRS485Transaction ReadDataById(byte slaveAddress, byte id);
		IRS485Transaction WriteDataById(byte slaveAddress, byte id, uint value);
		IRS485Transaction GetDataById(byte slaveAddress, byte id);
		/// <summary>
		/// The native download imports take a ushort length, so dataLength has to lie in 0–65535 to
		/// pass through unchanged.
		/// </summary>
		IRS485Transaction DownloadDataById(byte slaveAddress, byte id, byte[] data, int dataLength);
		IRS485Transaction DownloadDataByAddress(byte slaveAddress, uint memoryAddress, byte[] data, int dataLength);
		IRS485Transaction UploadDataById(byte slaveAddress, byte id);
		IRS485Transaction UploadDataByIdIntern(byte slaveAddress, byte id);
		IRS485Transaction UploadDataByAddress(byte slaveAddress, uint memoryAddress, int dataLength);
		IRS485Transaction BootloaderConnect(byte slaveAddress, byte[] headerRecord);

		// Method for requesting the service with a transaction
		IRS485Transaction MasterRequest(IRS485Transaction requestTransaction);
	}
}
