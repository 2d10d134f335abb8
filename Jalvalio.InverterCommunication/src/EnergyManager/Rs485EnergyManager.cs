/*
 * Talks to the energy manager at slave address 101 over the RS485 services. Data ID 13 holds
 * measurements, 11 the relay history and 10 the configuration, which is both read and written.
 * Each public method first sets services.SlaveAddress to that address and leaves it set
 * afterwards. The Extract helpers decode binary payloads; each one removes the bytes it reads from
 * the front of the array, so fields must be read in exactly their wire order. Multi-byte values go
 * through BitConverter and so use the platform's byte order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvalio.InverterCommunication.EnergyManager;
using Jalvalio.RS485.CommunicationFoundation;

namespace Jalvalio.InverterCommunication.EnergyManager
{
    public class Rs485EnergyManager : IEnergyManager
    {
        private readonly IRS485Services services;

        public Rs485EnergyManager(IRS485Services services)
        {
            this.services = services;
        }

        public bool ReadMeasurements(Action<EMMeasurements> publishResult)
        {
			services.SlaveAddress = SEM_ADDRESS;
            services.UploadDataById((byte)13);
            if (services.Response.ResponseCode == RS485ResponseCode.OK)
            {
                var result = CreateMeasurementModelFromRs485Payload(services.Response.Payload);
                if (publishResult != null)
                {
                    publishResult(result);
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Written as the first byte of every configuration payload; the reader rejects any payload
        /// version above this 0.
        /// </summary>
        private int PAYLOAD_VERSION = 0x00;
		private byte SEM_ADDRESS = 101;
        public bool ReadRelaisHistory(Action<IEnumerable<double>> publishResult)
        {
			services.SlaveAddress = SEM_ADDRESS;
            services.UploadDataById((byte)11);
            if (services.Response.ResponseCode == RS485ResponseCode.OK)
            {
				int offsetScaling = 1; // is 1 because first byte is the scaling factor
				var relaisHistory = new List<double>();
                // Reads a 4-byte float at offsets 1, 5, 9 and onward; for example, a PayloadLength
                // of 9 yields two values, from bytes 1–4 and 5–8.
                while (services.Response.PayloadLength > offsetScaling)
				{
					relaisHistory.Add(BitConverter.ToSingle(services.Response.Payload, offsetScaling));
					offsetScaling += 4;
				}
				// Unlike the other reads, an OK response without a callback returns false.
				if (publishResult != null)
				{
					publishResult(relaisHistory);
					return true;
				}
            }
			return false;
		}

        public bool ReadConfiguration(Action<CommunicatorEnergyManagerModel> publishResult)
        {
			services.SlaveAddress = SEM_ADDRESS;
            services.UploadDataById((byte)10);
            if (services.Response.ResponseCode == RS485ResponseCode.OK)
            {
                var result = CreateModelFromRs485Payload(services.Response.Payload);
                if (publishResult != null)
                {
                    publishResult(result);
                }
                return true;
            }
            return false;
        }
        
        public bool WriteConfiguration(CommunicatorEnergyManagerModel data)
        {
            var payload = CreateRs485PayloadFromModel(data);
			services.SlaveAddress = SEM_ADDRESS;
            services.DownloadDataById((byte)10, payload, payload.Length);
            return services.Response.ResponseCode == RS485ResponseCode.OK;
        }

        /// <summary>
        /// Wire layout, 35 bytes plus an optional 36th: a version byte (skipped), four Int32
        /// powers, a relay mode byte, two Int32 thresholds, a relay state byte, a derating mode
        /// byte, an Int32 limit, a UInt16 permill value and a ripple code byte. The last is an
        /// inverter-count byte that reads as 0 when absent. Object-initializer assignments run in
        /// source order, which keeps each extraction aligned.
        /// </summary>
        private EMMeasurements CreateMeasurementModelFromRs485Payload(byte[] payload)
        {
            var payloadVersion = Extract1Byte(ref payload);
            return new EMMeasurements()
                {
                    PlantPowerW = ExtractInt32(ref payload),
                    S0PowerW = ExtractInt32(ref payload),
                    InjectedPowerW = ExtractInt32(ref payload),
                    ConsumedPowerW = ExtractInt32(ref payload),
                    RelaisMode = (EMRelaisMode)Extract1Byte(ref payload),
                    RelaisActivationThresholdW = ExtractInt32(ref payload),
                    RelaisDectivationThresholdW = ExtractInt32(ref payload),
                    RelaisState = (Extract1Byte(ref payload) > 0) ? true : false,
                    DeratingMode = (EMDeratingMode)Extract1Byte(ref payload),
                    DeratingPowerLimitW = ExtractInt32(ref payload),
                    DeratingValuePermill = ExtractUInt16(ref payload),
                    RippleCode = Extract1Byte(ref payload),
                    InverterCount = (payload.Length == 0) ? (byte)0 : Extract1Byte(ref payload),
                };
        }

        /// <summary>
        /// Reads 88 bytes. Two header bytes come first, and only the second is checked; it must be
        /// 0. Then follow S0 pulses, derating mode, 16 Int16 ripple patterns, nominal power and
        /// limit, six UInt16 control parameters, relay mode, a 16-bit relay pattern mask and the
        /// activation/deactivation pairs.
        /// </summary>
        private CommunicatorEnergyManagerModel CreateModelFromRs485Payload(byte[] payload)
        {
            var version = Extract1Byte(ref payload);
            var payloadVersion = Extract1Byte(ref payload);
            if (payloadVersion > 0)
                throw new Exception("Parser for SEM-data not compatible, please look for newer Version of this Software");
            var result = new CommunicatorEnergyManagerModel();
            result.DataSetVersion = payloadVersion;
            result.S0PulsesPerkWh = ExtractInt16(ref payload);
            result.DeratingMode = (EMDeratingMode)Extract1Byte(ref payload);
            // ToList forces the 16 reads to happen here, in index order; left lazy, they would run
            // only when the list was first enumerated, after the rest of the payload had been
            // consumed.
            result.DeratingPatterns = Enumerable.Range(0, 16).Select(i =>
            {
                var v = ExtractInt16(ref payload);
                return new EnergyManagerRippleControlEntry(i, v);
            }).ToList();
            result.DeraringNominalPowerW = ExtractUInt32(ref payload);
            result.DeratingPowerLimitW = ExtractUInt32(ref payload);
            result.DeratingContronlParameters = new EMDeratingControlParameters()
            {
                Kp = ExtractUInt16(ref payload),
                Ki = ExtractUInt16(ref payload),
                Kd = ExtractUInt16(ref payload),
                PeriodeMin_s = ExtractUInt16(ref payload),
                PeriodeMax_s = ExtractUInt16(ref payload),
                Limit_Permill = ExtractUInt16(ref payload),
            };
            result.RelaisMode = (EMRelaisMode)Extract1Byte(ref payload);
            var bitPattern = ExtractUInt16(ref payload);
            // Bit i of the mask enables relay pattern i; for example, 0x0005 enables entries 0 and
            // 2.
            result.RelaisPatterns = Enumerable.Range(0, 16).Select(i => new EMRelaisControlEntry(i, (bitPattern & (1 << i)) > 0)).ToList();
            var relaisStateActivation = new EMRelaisControlParamertersBase();
            var relaisStateDectivation = new EMRelaisControlParamertersBase();
            // Activation and deactivation values alternate on the wire, one pair per field, so
            // this read order must not be grouped by object.
            relaisStateActivation.ThresholdPower_W = ExtractUInt32(ref payload);
            relaisStateDectivation.ThresholdPower_W = ExtractUInt32(ref payload);
            relaisStateActivation.ThresholdDerating_Permille = ExtractUInt16(ref payload);
            relaisStateDectivation.ThresholdDerating_Permille = ExtractUInt16(ref payload);
            relaisStateActivation.Latency_s = ExtractUInt32(ref payload);
            relaisStateDectivation.Latency_s = ExtractUInt32(ref payload);
            relaisStateActivation.HoldTime_s = ExtractUInt32(ref payload);
            relaisStateDectivation.HoldTime_s = ExtractUInt32(ref payload);
            result.RelaisControlParameters = new EMRelaisControlParameters()
            {
                Activation = relaisStateActivation,
                Deactivation = relaisStateDectivation,
            };
            return result;
        }

        /// <summary>
        /// Builds the write payload for ID 10 in the same field order as the reader uses after its
        /// header bytes, but it starts with only the PAYLOAD_VERSION byte.
        /// </summary>
        private byte[] CreateRs485PayloadFromModel(CommunicatorEnergyManagerModel model)
        {
            var payload = new List<byte>();
            payload.Add((byte)PAYLOAD_VERSION);
            payload.AddRange(BitConverter.GetBytes((short)model.S0PulsesPerkWh));
            payload.Add((byte)model.DeratingMode);
            // Each ripple pattern is written as an Int16: its value when enabled, -1 when
            // disabled. The number written is the list's count, while the reader expects 16.
            model.DeratingPatterns.ForEach(i => payload.AddRange(BitConverter.GetBytes((short)(i.Enabled ? i.Value : -1))));
            payload.AddRange(BitConverter.GetBytes(model.DeraringNominalPowerW));
            payload.AddRange(BitConverter.GetBytes(model.DeratingPowerLimitW));
            payload.AddRange(BitConverter.GetBytes((ushort)model.DeratingContronlParameters.Kp));
            payload.AddRange(BitConverter.GetBytes((ushort)model.DeratingContronlParameters.Ki));
            payload.AddRange(BitConverter.GetBytes((ushort)model.DeratingContronlParameters.Kd));
            payload.AddRange(BitConverter.GetBytes((ushort)model.DeratingContronlParameters.PeriodeMin_s));
            payload.AddRange(BitConverter.GetBytes((ushort)model.DeratingContronlParameters.PeriodeMax_s));
            payload.AddRange(BitConverter.GetBytes((ushort)model.DeratingContronlParameters.Limit_Permill));
            payload.Add((byte)model.RelaisMode);
            // Packs the enabled flags into a mask, bit i for entry i, so entries 0 and 3 enabled
            // give 9; bits above 15 are dropped by the ushort cast.
            int activePatterns = 0;
            for (int i = 0; i < model.RelaisPatterns.Count; i++)
            {
                activePatterns |= (model.RelaisPatterns[i].Enabled ? 1 : 0) << i;
            }
            payload.AddRange(BitConverter.GetBytes((ushort)activePatterns));
            payload.AddRange(BitConverter.GetBytes(model.RelaisControlParameters.Activation.ThresholdPower_W));
            payload.AddRange(BitConverter.GetBytes(model.RelaisControlParameters.Deactivation.ThresholdPower_W));
            payload.AddRange(BitConverter.GetBytes((ushort)model.RelaisControlParameters.Activation.ThresholdDerating_Permille));
            payload.AddRange(BitConverter.GetBytes((ushort)model.RelaisControlParameters.Deactivation.ThresholdDerating_Permille));
            payload.AddRange(BitConverter.GetBytes(model.RelaisControlParameters.Activation.Latency_s));
            payload.AddRange(BitConverter.GetBytes(model.RelaisControlParameters.Deactivation.Latency_s));
            payload.AddRange(BitConverter.GetBytes(model.RelaisControlParameters.Activation.HoldTime_s));
            payload.AddRange(BitConverter.GetBytes(model.RelaisControlParameters.Deactivation.HoldTime_s));

            return payload.ToArray();
        }

        /// <summary>
        /// Each multi-byte helper copies the first n bytes, replaces the caller's array with the
        /// remainder through ref and converts the copy; a payload shorter than n makes BitConverter
        /// throw.
        /// </summary>
        private int ExtractInt32(ref byte[] payload)
        {
            var result = payload.Take(4).ToArray();
            payload = payload.Skip(4).ToArray();
            return BitConverter.ToInt32(result, 0);
        }

        private uint ExtractUInt32(ref byte[] payload)
        {
            var result = payload.Take(4).ToArray();
            payload = payload.Skip(4).ToArray();
            return BitConverter.ToUInt32(result, 0);
        }

        private UInt16 ExtractUInt16(ref byte[] payload)
        {
            var result = payload.Take(2).ToArray();
            payload = payload.Skip(2).ToArray();
            return BitConverter.ToUInt16(result, 0);
        }

        private Int16 ExtractInt16(ref byte[] payload)
        {
            var result = payload.Take(2).ToArray();
            payload = payload.Skip(2).ToArray();
            return BitConverter.ToInt16(result, 0);
        }

        /// <summary>
        /// Take(1).Single() throws on an empty payload, so the optional inverter-count read checks
        /// the length first.
        /// </summary>
        private byte Extract1Byte(ref byte[] payload)
        {
            var result = payload.Take(1).Single();
            payload = payload.Skip(1).ToArray();
            return result;
        }
    }
}
