using System;

namespace Jalvalio.InverterCommunication.Measurement
{
    public enum MeasurementType
    {
        AcVoltageL1,
        AcVoltageL2,
        AcVoltageL3,
        AcFrequency,
        AcPower,
        DcVoltage,
        DcCurrent,
        DcPower,
        YieldDaily,
        YieldTotal
    }

    public interface IMeasurement
    {
        /// <summary>
        /// One value per call, selected by type.
        /// </summary>
        bool Read(MeasurementType type, Action<double> publishResult);
    }
}
