/*
 * Wraps master-side service calls for an RS485 slave in small request objects that capture their
 * arguments now and issue the call later. Each class's constructor takes a response handler, a
 * slave address, a response tag, call-specific arguments and an IManagedServices instance. It
 * stores the handler in its own property and the other arguments in members inherited from
 * BaseRequest. Its Request method passes the stored arguments to the matching IManagedServices
 * method, sets the response tag on the returned IRS485Transaction and returns it. No class here
 * invokes the handler; it only holds it for code that reads ResponseHandler.
 */
namespace Jalvalio.RS485.CommunicationFoundation.Internal
{
    #region Supported Namespace(s)

    using System;

    #endregion

    #region " ReadErrorBuffer"

    /// <summary>
    /// Defers a read of one slave's error buffer. Besides the tag, handler and service, the only
    /// input it needs is the slave address.
    /// </summary>
    internal sealed class ReadErrorBufferRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        /// <summary>
        /// Backing store for ResponseHandler. It holds whatever the constructor or a later set
        /// assigns, including null.
        /// </summary>
        private Action<IRS485Transaction> _responseHandler;

        /// <summary>
        /// Read-write, so code holding the request can replace the handler after construction.
        /// Request never reads it, so swapping it does not change the transaction that gets issued.
        /// </summary>
        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// Only stores its arguments; nothing is checked or sent here. A null managedServices fails
        /// only when Request runs, and slaveAddress may be any byte from 0 to 255.
        /// </summary>
        public ReadErrorBufferRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // --------------------------------------------------------
        // Request<ReadErrorBufferResponse>* Sap::ReadErrorBuffer(uint8_t slaveAddr, Callback* callback = NULL)
        // --------------------------------------------------------

        public IRS485Transaction Request()
        {
            // Each call goes to the service again, so calling Request twice makes two calls and
            // tags two results. For example, slaveAddress 7 becomes ReadErrorBuffer(7).
            IRS485Transaction transaction = managedServices.ReadErrorBuffer(slaveAddress);
            // Setting the tag before returning means the caller receives a transaction that
            // already carries responseTag. If the service returned null, this assignment would
            // throw NullReferenceException.
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    /// <summary>
    /// Built like ReadErrorBufferRequest, but it also carries an error code that is passed
    /// alongside the slave address.
    /// </summary>
    internal sealed class ReadErrorBufferEnvDataRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// errorCode is a uint, so any value from 0 to 4294967295 is stored unchanged. Nothing here
        /// checks that value against anything the slave reported.
        /// </summary>
        public ReadErrorBufferEnvDataRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, uint errorCode, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.errorCode = errorCode;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // -------------------------------------------------------------------
        // Request<ReadErrorBufferResponse>* ReadErrorBufferEnvData(uint8_t slaveAddr, uint32_t errorCode, Callback* callback = NULL)
        // -------------------------------------------------------------------

        public IRS485Transaction Request()
        {
            // Example: slaveAddress 2 and errorCode 0x10 become ReadErrorBufferEnvData(2, 16). The
            // tag is then applied as in the other requests.
            IRS485Transaction transaction = managedServices.ReadErrorBufferEnvData(slaveAddress, errorCode);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion

    #region " ClearErrorBuffer"

    /// <summary>
    /// Defers clearing one slave's error buffer. It takes the same inputs as ReadErrorBufferRequest
    /// and differs only in the service method it calls.
    /// </summary>
    internal sealed class ClearErrorBufferRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// Constructing the object has no effect on the slave; the clear is requested only when
        /// Request is called.
        /// </summary>
        public ClearErrorBufferRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // --------------------------------------------------------
        // Request<int32_t>* Sap::ClearErrorBuffer(uint8_t slaveAddr, Callback* callback = NULL)
        // --------------------------------------------------------

        public IRS485Transaction Request()
        {
            // Request holds no reference to an earlier transaction, so calling it a second time
            // calls ClearErrorBuffer again rather than returning the first result.
            IRS485Transaction transaction = managedServices.ClearErrorBuffer(slaveAddress);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion

    #region " WriteDataById"

    /// <summary>
    /// Defers writing one 32-bit value under a byte-sized id on one slave.
    /// </summary>
    internal sealed class WriteDataByIdRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// Example: (handler, 5, tag, 3, 1000, services) stores slave 5, id 3 and value 1000, so
        /// Request later calls WriteDataById(5, 3, 1000).
        /// </summary>
        public WriteDataByIdRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, byte id, uint value, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.id = id;
            this.value = value;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // --------------------------------------------------------
        // Request<int32_t>* Sap::WriteDataById(uint8_t slaveAddr, uint8_t id, uint32_t value, Callback* callback = NULL)
        // --------------------------------------------------------

        public IRS485Transaction Request()
        {
            // The id and value are passed exactly as stored. This class does no range or
            // id-specific check before handing them on.
            IRS485Transaction transaction = managedServices.WriteDataById(slaveAddress, id, value);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion
    
    #region " ReadDataById"

    /// <summary>
    /// Defers reading the value stored under a byte-sized id. Unlike WriteDataByIdRequest, it
    /// carries only the id and no value.
    /// </summary>
    internal sealed class ReadDataByIdRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// id is a byte, so ids 0 to 255 are all accepted. A caller holding a wider id must narrow
        /// it before construction.
        /// </summary>
        public ReadDataByIdRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, byte id, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.id = id;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // --------------------------------------------------------
        // Request<ReadDataByIdResponse>* Sap::ReadDataById(uint8_t slaveAddr, uint8_t id, Callback* callback = NULL)
        // --------------------------------------------------------

        public IRS485Transaction Request()
        {
            // Returns the transaction object rather than the data read, so any result must be
            // taken from what IRS485Transaction exposes.
            IRS485Transaction transaction = managedServices.ReadDataById(slaveAddress, id);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion

    #region " GetDataById"

    /// <summary>
    /// Has the same inputs and constructor shape as ReadDataByIdRequest. The only difference is
    /// that Request calls GetDataById instead of ReadDataById.
    /// </summary>
    internal sealed class GetDataByIdRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// Stores the same fields as ReadDataByIdRequest, so the same id range of 0 to 255 applies.
        /// </summary>
        public GetDataByIdRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, byte id, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.id = id;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // --------------------------------------------------------
        // Request<GetDataByIdResponse>* Sap::GetDataById(uint8_t slaveAddr, uint8_t id, Callback* callback = NULL)
        // --------------------------------------------------------

        public IRS485Transaction Request()
        {
            // The response tag lets the caller match this transaction to its request when several
            // GetDataById calls are outstanding for the same slave and id.
            IRS485Transaction transaction = managedServices.GetDataById(slaveAddress, id);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion

    #region " DownloadDataById"

    /// <summary>
    /// Defers sending a block of bytes to one slave under a byte-sized id.
    /// </summary>
    internal sealed class DownloadDataByIdRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// data is stored by reference, not copied, so changes the caller makes to the array before
        /// Request runs are what get passed on. dataLength is kept separately and is not compared
        /// with data.Length here.
        /// </summary>
        public DownloadDataByIdRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, byte id, byte[] data, int dataLength, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.id = id;
            this.data = data;
            this.dataLength = dataLength;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // --------------------------------------------------------------------------
        // Request<DownloadDataByIdResponse>* Sap::DownloadDataById(uint8_t slaveAddr, uint8_t id, 
        //                                         uint8_t* data, int dataLength, Callback* callback = NULL)
        // --------------------------------------------------------------------------

        public IRS485Transaction Request()
        {
            // Example: a 64-byte array with dataLength 16 passes the whole array plus 16 to
            // DownloadDataById. How the length is applied to the array is up to that method.
            IRS485Transaction transaction = managedServices.DownloadDataById(slaveAddress, id, data, dataLength);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion

    #region " DownloadDataByAddress"

    /// <summary>
    /// Works like DownloadDataByIdRequest but targets a 32-bit memory address instead of a
    /// byte-sized id.
    /// </summary>
    internal sealed class DownloadDataByAddressRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// memoryAddress is a uint, so the full 0 to 4294967295 range is stored as given. As in
        /// DownloadDataByIdRequest, data is held by reference.
        /// </summary>
        public DownloadDataByAddressRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, uint memoryAddress, byte[] data, int dataLength, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.memoryAddress = memoryAddress;
            this.data = data;
            this.dataLength = dataLength;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // --------------------------------------------------------------------------
        // Request<DownloadDataByAddressResponse>* Sap::DownloadDataByAddress(uint8_t slaveAddr, 
        //                                         uint32_t memoryAddress, uint8_t* data, int dataLength, Callback* callback = NULL)
        // --------------------------------------------------------------------------

        public IRS485Transaction Request()
        {
            // Passes the arguments in constructor order without the handler and tag: slave
            // address, memory address, data, length.
            IRS485Transaction transaction = managedServices.DownloadDataByAddress(slaveAddress, memoryAddress,
                                                data, dataLength);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion
    
    #region " UploadDataById"

    /// <summary>
    /// Defers an upload from one slave under a byte-sized id. It carries no buffer and no length,
    /// only the id.
    /// </summary>
    internal sealed class UploadDataByIdRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// Stores only the slave address, id, tag and service besides the handler; no data array is
        /// taken.
        /// </summary>
        public UploadDataByIdRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, byte id, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.id = id;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // --------------------------------------------------------
        // Request<UploadDataByIdResponse>* Sap::UploadDataById(uint8_t slaveAddr, uint8_t id, Callback* callback = NULL)
        // --------------------------------------------------------

        public IRS485Transaction Request()
        {
            // Example: slave 4 and id 9 become UploadDataById(4, 9), and the transaction returned
            // carries the stored tag.
            IRS485Transaction transaction = managedServices.UploadDataById(slaveAddress, id);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion

    #region " UploadDataByIdIntern"

    /// <summary>
    /// Has the same shape as UploadDataByIdRequest. Choosing between the two only chooses
    /// UploadDataByIdIntern over UploadDataById.
    /// </summary>
    internal sealed class UploadDataByIdInternRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// Same fields and ranges as UploadDataByIdRequest: a slave address and an id, each 0 to
        /// 255.
        /// </summary>
        public UploadDataByIdInternRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, byte id, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.id = id;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // ---------------------------------------------------------------
        // Request<UploadDataByIdInternResponse>* Sap::UploadDataByIdIntern(uint8_t slaveAddr, uint8_t id, Callback* callback = NULL)
        // ---------------------------------------------------------------

        public IRS485Transaction Request()
        {
            // Unlike UploadDataByIdRequest, this calls UploadDataByIdIntern, passing the same two
            // arguments in the same order.
            IRS485Transaction transaction = managedServices.UploadDataByIdIntern(slaveAddress, id);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion

    #region " UploadDataByAddress"

    /// <summary>
    /// Defers reading a run of bytes from a memory address on one slave. Unlike the download by
    /// address, it takes a length but no data array.
    /// </summary>
    internal sealed class UploadDataByAddressRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// dataLength is an int, so a negative value is accepted and passed on unchanged. Nothing
        /// here checks it against memoryAddress or any limit.
        /// </summary>
        public UploadDataByAddressRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, uint memoryAddress, int dataLength, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.memoryAddress = memoryAddress;
            this.dataLength = dataLength;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // ------------------------------------------------------------
        // Request<UploadDataByAddressResponse>* Sap::UploadDataByAddress(uint8_t slaveAddr, uint32_t memoryAddress,
        //                                         int dataLength, Callback* callback = NULL)
        // ------------------------------------------------------------

        public IRS485Transaction Request()
        {
            // Example: slave 1, address 0x2000 and length 32 become UploadDataByAddress(1, 8192,
            // 32).
            IRS485Transaction transaction = managedServices.UploadDataByAddress(slaveAddress, memoryAddress,
                                                dataLength);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion
    
    #region " BootloaderConnect"

    /// <summary>
    /// Defers a bootloader connection to one slave, sending a header record supplied as a byte
    /// array.
    /// </summary>
    internal sealed class BootloaderConnectRequest : BaseRequest, IRequestObject
    {
        #region " Class Members"
        
        #region " Property(ies) Implentation"

        private Action<IRS485Transaction> _responseHandler;

        public Action<IRS485Transaction> ResponseHandler
        {
            get { return _responseHandler; }
            set { _responseHandler = value; }
        }

        #endregion

        #endregion

        #region " Constructor(s)"

        /// <summary>
        /// headerRecord is kept by reference and its length is not checked, so the array's contents
        /// at the time Request runs are what the service receives.
        /// </summary>
        public BootloaderConnectRequest(Action<IRS485Transaction> responseHandler, byte slaveAddress,
                                        object responseTag, byte[] headerRecord, IManagedServices managedServices)
        {
            ResponseHandler = responseHandler;
            this.slaveAddress = slaveAddress;
            this.responseTag = responseTag;
            this.headerRecord = headerRecord;
            this.managedServices = managedServices;
        }

        #endregion

        #region " Interface IRequestObject Implementation(s)"

        // --------------------------------------------------------
        // Request<BootloaderConnectResponse>* BootloaderConnect(uint8_t slaveAddr, uint8_t* headerRecord,
        //                                  Callback* callback = NULL)
        // --------------------------------------------------------

        public IRS485Transaction Request()
        {
            // Only the slave address and header record are passed. Unlike the download requests,
            // no separate length goes with the array.
            IRS485Transaction transaction = managedServices.BootloaderConnect(slaveAddress, headerRecord);
            transaction.ResponseTag = responseTag;
            return transaction;
        }

        #endregion
    }

    #endregion
}
