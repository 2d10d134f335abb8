/*
 * Reads and clears a device's error memory over RS485 and turns each record into a
 * CommunicatorErrorMessageModel. Read takes one of two paths. The service path uploads a list of
 * send handlers and then uploads each error-memory handler, whose records hold their own text. The
 * plain path reads a list of error indices and fetches the environment data for each one. Every
 * request replaces services.Response, so each response is parsed completely before the next call
 * is made. Both Read paths leave the authorization level at User when they finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Jalvalio.RS485.CommunicationFoundation;

namespace Jalvalio.InverterCommunication.ErrorMessages
{
    using DateTime = System.DateTime;
    public class Rs485ErrorMessages : IErrorMessages
    {
        /// <summary>
        /// Every request and its result goes through this one object; Response always refers to the
        /// last call made.
        /// </summary>
        private readonly IRS485Services services;

        public Rs485ErrorMessages(IRS485Services services)
        {
            this.services = services;
        }

        /// <summary>
        /// Clears the device's error buffer and reports success only when the device answers Ok.
        /// </summary>
        public bool Delete()
        {
            services.ClearErrorBuffer();
            return services.Response.ResponseCode == RS485ResponseCode.Ok;
        }

        /// <summary>
        /// Pairs a service code with the data id used to upload that handler's data.
        /// </summary>
        public struct RequestService
        {
            public RS485ServiceCode serviceCode;
            public byte serviceId;
        }

        /// <summary>
        /// Reads the error memory and passes the entries to publishResult, which may be null. With
        /// isServiceSoftware the service level is used and the texts come from the device;
        /// otherwise indices from the error buffer are mapped through CommunicatorErrorMemLookup.
        /// Returns false only when the plain error buffer read fails. Both the true and false
        /// returns reset the authorization level to User.
        /// </summary>
        public bool Read(bool isServiceSoftware, Action<IEnumerable<CommunicatorErrorMessageModel>> publishResult)
        {
            // Results are gathered here and published in one batch. If the first service-level
            // upload fails, this list stays empty, is still published, and Read returns true.
            var errors = new List<CommunicatorErrorMessageModel>();
            if (isServiceSoftware)
            {
                services.AuthorizationLevel = RS485AuthorizationLevel.Service;
                services.UploadDataByIdIntern(0x09);

                if (services.Response.ResponseCode == RS485ResponseCode.Ok)
                {
                    // Byte 3 is read as the memory size. The last payload byte gives the number of
                    // code/id pairs that follow from offset 4.
                    int nErrorMemorySize = services.Response.Payload[3];
                    int nSendHandlerCount = services.Response.Payload[services.Response.PayloadLength - 1];
                    var requestServices = new List<RequestService>();
                    try
                    {
                        // Pair i sits at offsets 4+2i and 5+2i; for example, i = 1 reads bytes 6
                        // and 7. If the payload is shorter than the count implies, the indexing
                        // throws, and the pairs parsed so far are kept.
                        for (int i = 0; i < nSendHandlerCount; i++)
                        {
                            var service = new RequestService {
                                serviceCode = (RS485ServiceCode)services.Response.Payload[4 + i*2],
                                serviceId = services.Response.Payload[5 + i*2]
                            };
                            requestServices.Add(service);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Only handlers whose code is the error-memory code are uploaded. A failed
                    // upload skips that handler and goes on to the next.
                    foreach (var requestService in requestServices)
                    {
                        if (requestService.serviceCode != RS485ServiceCode.EnS0845cmd_ERRORMEMORY)
                        {
                            continue;
                        }
                        services.UploadDataByIdIntern(requestService.serviceId);
                        if (services.Response.ResponseCode != RS485ResponseCode.Ok)
                        {
                            continue;
                        }
                        // Byte 4 gives how many records follow, and the records start at byte 5.
                        byte nErrors2Ignore = services.Response.Payload[3];
                        int nErrors4Report = services.Response.Payload[4];
                        int readIndex = 5;

                        
                        // Record layout: state byte; six start bytes (year since 2000, month, day,
                        // hour, minute, second); six end bytes; count; general index; an active
                        // flag; then zero-terminated ASCII text.
                        for (int i = 0; i < nErrors4Report; i++)
                        {
                            var timestampStart = new DateTime();
                            var timestampEnd = new DateTime();
                            var errorState = 0;
                            var errorClassification = 2;
                            var generalIndex = 0;
                            errorState = services.Response.Payload[readIndex++];
                            try
                            {
                                // All six arguments are read before the constructor runs. An
                                // impossible date therefore still advances readIndex by six and
                                // leaves the default timestamp.
                                timestampStart = new DateTime(2000 + services.Response.Payload[readIndex++], 
                                    (int)services.Response.Payload[readIndex++], 
                                    (int)services.Response.Payload[readIndex++],
                                    (int)services.Response.Payload[readIndex++],
                                    (int)services.Response.Payload[readIndex++],
                                    (int)services.Response.Payload[readIndex++]);
                            }
                            catch { }
                            try
                            {
                                timestampEnd = new DateTime(2000 + services.Response.Payload[readIndex++],
                                    (int)services.Response.Payload[readIndex++],
                                    (int)services.Response.Payload[readIndex++],
                                    (int)services.Response.Payload[readIndex++],
                                    (int)services.Response.Payload[readIndex++],
                                    (int)services.Response.Payload[readIndex++]);
                            }
                            catch { }

                            var errorCount = services.Response.Payload[readIndex++];
                            generalIndex = services.Response.Payload[readIndex++];

                            // Any non-zero flag marks the entry Active; zero marks it Deleted.
                            var errorState2 = services.Response.Payload[readIndex++] > 0 ? CommunicatorErrorState.Active : CommunicatorErrorState.Deleted;


                            // State 1 maps to Hint and 2 to Warning. State 3 and any other value
                            // map to Error.
                            switch (errorState)
                            {
                                case 1:
                                    errorClassification = (int)CommunicatorErrorClassification.Hint;
                                    break;
                                case 2:
                                    errorClassification = (int)CommunicatorErrorClassification.Warning;
                                    break;
                                case 3:
                                    errorClassification = (int)CommunicatorErrorClassification.Error;
                                    break;
                                default:
                                    errorClassification = (int)CommunicatorErrorClassification.Error;
                                    break;
                            }

                            // The text runs from readIndex to the first zero byte. The
                            // post-increment here together with the length added below moves
                            // readIndex past both the text and its terminating zero, onto the next
                            // record.
                            var errorText = Encoding.ASCII.GetString(services.Response.Payload.Skip(readIndex++).ToArray());
                            errorText = errorText.Substring(0, errorText.IndexOf('\0'));


                            errors.Add(new CommunicatorErrorMessageModel
                            {
                                isExtendedEntry = true,
                                ErrorCount = errorCount,
                                ErrorClassification = (CommunicatorErrorClassification)errorClassification,
                                ErrorText = errorText,
                                ErrorState = errorState2,
                                GeneralIndex = generalIndex,
                                TimeStampStart = timestampStart,
                                TimeStampEnd = timestampEnd
                            });
                            readIndex += errorText.Length;
                        }

                    }
                }
            }
            else
            {              
                // The plain path works at whatever authorization level is already set; it does not
                // raise it.
                services.ReadErrorBuffer();

                if (services.Response.ResponseCode == RS485ResponseCode.Ok)
                {
                    var errorIndices = new List<int>();
                    // Records are 5 bytes long. The first four form a big-endian index and the
                    // fifth is skipped. For example, 00 00 01 2C gives index 300.
                    for (int i = 0; i < services.Response.PayloadLength; i += 5)
                    {
                        int errorIndex = (services.Response.Payload[i] << 24) +
                                     (services.Response.Payload[i + 1] << 16) +
                                     (services.Response.Payload[i + 2] << 8) +
                                     (services.Response.Payload[i + 3]);
                        errorIndices.Add(errorIndex);
                    }

                    errorIndices.ForEach(t =>
                    {
                        // Each index costs one more request. An index whose environment data does
                        // not come back Ok is dropped silently.
                        services.ReadErrorBufferEnvData((uint)t);
                        if (services.Response.ResponseCode == RS485ResponseCode.Ok)
                        {
                            // Byte 5 packs the state in its high nibble and the classification in
                            // its low nibble. Byte 6 holds the count minus one.
                            var errorState = (byte)(services.Response.Payload[5] >> 4);
                            var errorClassfication = (byte)(services.Response.Payload[5] & 0x0f);
                            var errorCounter = services.Response.Payload[6] + 1;

                            // The big-endian 32-bit value packs, from the lowest bits up: year
                            // offset (6 bits), month (4), day (5), hour (5), minute (6), second
                            // (6). For example, 23 + 5*64 + 10*1024 = 10583 decodes to 10 May 2023
                            // at 00:00:00.
                            var timestampCoded = (services.Response.Payload[7] << 24) +
                                            (services.Response.Payload[8] << 16) +
                                            (services.Response.Payload[9] << 8) +
                                            (services.Response.Payload[10]);
                            var tsYear = 2000 + (timestampCoded & 0x3F);
                            timestampCoded = timestampCoded >> 6;
                            var tsMonth = timestampCoded & 0x0F;
                            timestampCoded = timestampCoded >> 4;
                            var tsDay = timestampCoded & 0x1F;
                            timestampCoded = timestampCoded >> 5;
                            var tsHour = timestampCoded & 0x1F;
                            timestampCoded = timestampCoded >> 5;
                            var tsMinute = timestampCoded & 0x3F;
                            timestampCoded = timestampCoded >> 6;
                            var tsSeconds = timestampCoded & 0x3F;
                            timestampCoded = timestampCoded >> 6;

                            var timestamp = new DateTime(tsYear, tsMonth, tsDay, tsHour, tsMinute, tsSeconds);

                            CommunicatorErrorClassification errorClassificationRes;
                            // Classification codes 1 and 2 become Hint and 3 and 4 become Warning;
                            // every other code becomes Error.
                            switch (errorClassfication)
                            {
                                case 1:
                                case 2:
                                    errorClassificationRes = CommunicatorErrorClassification.Hint;
                                    break;
                                case 3:
                                case 4:
                                    errorClassificationRes = CommunicatorErrorClassification.Warning;
                                    break;
                                default:
                                    errorClassificationRes = CommunicatorErrorClassification.Error;
                                    break;
                            }



                            CommunicatorErrorState errorStateRes;
                            // States 1 to 3 map to Active, Passive and Deleted; anything else maps
                            // to Invalid.
                            switch (errorState)
                            {
                                case 1:
                                    errorStateRes = CommunicatorErrorState.Active;
                                    break;
                                case 2:
                                    errorStateRes = CommunicatorErrorState.Passive;
                                    break;
                                case 3:
                                    errorStateRes = CommunicatorErrorState.Deleted;
                                    break;
                                default:
                                    errorStateRes = CommunicatorErrorState.Invalid;
                                    break;
                            }

                            // Only Active and Passive entries are reported. Their text comes from
                            // the lookup table keyed by the index, and the start and end times are
                            // the same single timestamp.
                            if (errorState == 1 || errorState == 2)
                                errors.Add(new CommunicatorErrorMessageModel
                                {
                                    isExtendedEntry = false,
                                    ErrorState = errorStateRes,
                                    ErrorClassification = errorClassificationRes,
                                    ErrorText = CommunicatorErrorMemLookup.ErrorCodeDict[t],
                                    TimeStampStart = timestamp,
                                    TimeStampEnd = timestamp,
                                    ErrorCount = errorCounter,
                                    GeneralIndex = t
                                });
                        }
                    });


                }
                else
                {
                    // Leaves the bus at User even when the read fails.
                    services.AuthorizationLevel = RS485AuthorizationLevel.User;
                    return false;
                }
            }
            // With a null callback the entries are read and then discarded, but the authorization
            // level is still reset.
            if (publishResult != null)
                publishResult(errors);
            services.AuthorizationLevel = RS485AuthorizationLevel.User;

            return true;
        }


    }
}
