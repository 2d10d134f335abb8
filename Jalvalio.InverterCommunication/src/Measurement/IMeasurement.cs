/*
 * Lists readable measurement quantities with their aliases and the contract to read one as a
 * double.
 */
using System;

namespace Jalvalio.InverterCommunication.Measurement
{
    /// <summary>
    /// The primary members take values 0 to 9 in declaration order; each alias below reuses one of
    /// them.
    /// </summary>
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
        YieldTotal,
        // Names the business logic reads by; same values as the members above.
        ModPower = DcPower,
        ModVoltage = DcVoltage,
        ModCurrent = DcCurrent,
        AcVoltageL1L0 = AcVoltageL1,
        AcVoltageL2L0 = AcVoltageL2,
        AcVoltageL3L0 = AcVoltageL3,
        EtdToday = YieldDaily,
        EtdTotal = YieldTotal
    }

    public interface IMeasurement
    {
        bool Read(MeasurementType type, Action<double> publishResult);
    }
}
