/*
 * Turns a stored error message into read-only display fields. The device label comes from
 * DeviceEditViewModel's text form, and the stored integer codes are cast to their enum types.
 */
using System;
using contracts.datacontracts.enums;
using contracts.datacontracts.models;
using contracts.contracts.inverter;

namespace contracts.contracts.errorMessages
{
    public class ErrorMessageViewModel
    {
        public String InverterName { get; private set; }
        public String Text { get; private set; }
        public ErrorMessageClassification Classification { get; private set; } 
        public ErrorMessageState State { get; private set; } 
        public DateTime TimestampStart { get; private set; } 
        public DateTime TimestampEnd { get; private set; } 
        public int Count { get; private set; }
        public bool isExtendedEntry { get; private set; }

        public ErrorMessageViewModel(ErrorMessageModel model)
        {
            // Needs model.Device to be set; the label is "#address name" for inverters and just
            // the name otherwise.
            InverterName = (new DeviceEditViewModel(model.Device)).ToString();
            Text = model.Text;
            // The casts do not check the range, so an unknown stored code becomes an enum value
            // with no name.
            Classification = (ErrorMessageClassification)model.Classification;
            State = (ErrorMessageState)model.State;
            TimestampStart = model.TimeStampStart;
            TimestampEnd = model.TimeStampEnd;
            Count = model.Count;
            // True only when the stored Type equals the ErrorLogEntry code.
            isExtendedEntry = (model.Type == (int)ErrorMessageType.ErrorLogEntry);
        }
    }
}
