/*
 * Stores a day's curve as one byte array of packed doubles and unpacks it into timestamped values
 * ten minutes apart.
 */
using contracts.datacontracts.models.common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace contracts.datacontracts.models
{
    public class DayCurveModel : Entity
    {
        public DateTime TimeStamp { get; set; }
        public byte[] Binary { get; private set; }
        public int YieldId { get; set; }
        public YieldModel Yield { get; set; }

        public List<YieldValueModel> TenMinuteValues
        {
            // This property returns a list based on the byte array.
            get
            {
                List<YieldValueModel> tenMinuteValues = new List<YieldValueModel>();
                // Each value takes 8 bytes and leftover bytes are dropped, so 20 bytes give 2
                // values, at TimeStamp and at TimeStamp plus 10 minutes. Binary must be set first,
                // and each read builds a new list.
                for (int i = 0; i < Binary.Length / 8; i++)
                    tenMinuteValues.Add(new YieldValueModel() { TimeStamp = TimeStamp.AddMinutes(i * 10), Value = BitConverter.ToDouble(Binary, i * 8) });

                return tenMinuteValues;
            }
        }

        public List<double> Values
        {
            // This property sets the byte array based on the list.
            set
            {
                List<byte> binary = new List<byte>();
                // BitConverter writes each double in the machine's byte order, which the getter
                // reads back the same way.
                value.ForEach(d => binary.AddRange(BitConverter.GetBytes(d)));
                Binary = binary.ToArray();
            }
        }
    }
}
