/*
 * Reads single live measurements from the device over RS485. Read maps each MeasurementType to a
 * data id, sends that request through the injected services, and on response code ZERO passes one
 * decoded value to the callback. Most types decode the payload with RS485ValueConverter and take
 * its first value. AcFrequency shares the AcVoltageL1 request and takes the second value.
 * YieldTotal uses an upload request and decodes the float itself. A failed response or an unlisted
 * type returns false.
 */
using System;
using System.Linq;
using Jalvalio.RS485.CommunicationFoundation;
using Jalvalio.RS485.ValueConverter;

namespace Jalvalio.InverterCommunication.Measurement
{
    /// <summary>
    /// Has no access modifier, so it is internal to this assembly.
    /// </summary>
    class Rs485Measurement : IMeasurement
    {
        #region Fields

        private readonly IRS485Services services;

        #endregion

        #region Constructor
        public Rs485Measurement(IRS485Services services)
        {
            this.services = services;
        }
        #endregion


        /// <summary>
        /// Returns true only after the callback has received a value; every other path returns
        /// false.
        /// </summary>
        public bool Read(MeasurementType type, Action<double> publishResult)
        {
            // A null callback is rejected before any request is sent, so it causes no bus traffic.
            if (publishResult == null)
                return false;

            // A type with no case here reaches the final false without sending anything.
            switch (type)
            {
                case MeasurementType.DcPower:
                    this.services.ReadDataById(0x22);
                    if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                    {
                        // FirstOrDefault yields 0 when the converter returns no values, so an
                        // empty payload is still published as 0 with a true result.
                        var value = RS485ValueConverter.GetValues(this.services.Response.Payload).FirstOrDefault();
                        publishResult(value);
                        return true;
                    }
                    break;
                case MeasurementType.DcVoltage:
                    this.services.ReadDataById(0x23);
                    if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                    {
                        var value = RS485ValueConverter.GetValues(this.services.Response.Payload).FirstOrDefault();
                        publishResult(value);
                        return true;
                    }
                    break;
                case MeasurementType.DcCurrent:
                    this.services.ReadDataById(0x24);
                    if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                    {
                        var value = RS485ValueConverter.GetValues(this.services.Response.Payload).FirstOrDefault();
                        publishResult(value);
                        return true;
                    }
                    break;
                case MeasurementType.AcPower:
                    this.services.ReadDataById(0x29);
                    if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                    {
                        var value = RS485ValueConverter.GetValues(this.services.Response.Payload).FirstOrDefault();
                        publishResult(value);
                        return true;
                    }
                    break;
                case MeasurementType.AcVoltageL1:
                    this.services.ReadDataById(0x51);
                    if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                    {
                        var value = RS485ValueConverter.GetValues(this.services.Response.Payload).FirstOrDefault();
                        publishResult(value);
                        return true;
                    }
                    break;
                // Sends the same id 0x51 as AcVoltageL1 and differs only in which decoded value it
                // keeps.
                case MeasurementType.AcFrequency:
                    this.services.ReadDataById(0x51);
                    if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                    {
                        // ElementAtOrDefault(1) takes the second decoded value; with fewer than
                        // two values it yields 0, which is still published as success.
                        var value = RS485ValueConverter.GetValues(this.services.Response.Payload).ElementAtOrDefault(0x01);
                        publishResult(value);
                        return true;
                    }
                    break;
                case MeasurementType.AcVoltageL2:
                    this.services.ReadDataById(0x52);
                    if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                    {
                        var value = RS485ValueConverter.GetValues(this.services.Response.Payload).FirstOrDefault();
                        publishResult(value);
                        return true;
                    }
                    break;
                case MeasurementType.AcVoltageL3:
                    this.services.ReadDataById(0x53);
                    if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                    {
                        var value = RS485ValueConverter.GetValues(this.services.Response.Payload).FirstOrDefault();
                        publishResult(value);
                        return true;
                    }
                    break;
                case MeasurementType.YieldDaily:
                    this.services.ReadDataById(0x3C);
                    if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                    {
                        var value = RS485ValueConverter.GetValues(this.services.Response.Payload).FirstOrDefault();
                        publishResult(value);
                        return true;
                    }
                    break;
                // Reads the same id 0xf1 with the same scaling as Rs485YieldTotal.Read, through
                // UploadDataById rather than ReadDataById and without RS485ValueConverter.
                case MeasurementType.YieldTotal:

                    this.services.UploadDataById(0xf1);
                    if (this.services.Response.ResponseCode == RS485ResponseCode.ZERO)
                    {
                        const Int32 index = 0x01;
                        // Decodes a 4-byte float starting at payload byte 1, skipping byte 0, in
                        // the host's byte order, then divides by 1000; for example, a stored
                        // 12500f is published as 12.5.
                        Double value = BitConverter.ToSingle(this.services.Response.Payload, index) / 1000;
                        publishResult(value);
                        return true;
                    }
                    break;
            }

            // Reached after a non-ZERO response code or an unlisted type.
            return false;
        }
    }
}
