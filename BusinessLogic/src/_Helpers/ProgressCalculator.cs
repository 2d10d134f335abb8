/*
 * Maps one position in a device list onto a 0–100 percent scale. Devices split the scale evenly,
 * and each device's share splits into parts, steps and then details. The constructor fixes the
 * device, part and step offsets once. Calculate then adds the detail fraction inside the current
 * step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using contracts.datacontracts.models.common;

namespace BusinessLogic.Services._Helpers
{
    public class ProgressCalculator
    {
        private readonly double deviceOffset;
        private readonly double stepPart;
        private readonly double devicePartOffset;
        private readonly double stepOffset;

        public ProgressCalculator(IEnumerable<DeviceModel> devices, DeviceModel device, int stepIndex, int stepCount, int devivePartIndex = 1, int devicePartCount = 1)
        {
            if (device == null) throw new ArgumentNullException("device");
            if (devices == null) throw new ArgumentNullException("devices");
            if (stepCount == 0) throw new DivideByZeroException("stepCount");
            if (stepIndex < 1) throw new DivideByZeroException("stepIndex < 1");
            if (devicePartCount == 0) throw new DivideByZeroException("devicePartCount");
            if (devivePartIndex < 1) throw new DivideByZeroException("devivePartIndex < 1");
            if (!devices.Any()) throw new DivideByZeroException("devices.Count()");

            // The device's position in the list sets its band. If the device is not in the list,
            // IndexOf gives -1, so the offset goes negative.
            var deviceIndex = devices.ToList().IndexOf(device);
            var deviceCount = devices.Count();

            var devicePart = 100d / deviceCount;
            deviceOffset = deviceIndex * devicePart;

            // With 4 devices, 2 parts and 5 steps, each step covers 100/4/2/5 = 2.5 percent.
            stepPart = 100d / deviceCount / devicePartCount / stepCount;

            // Part indexes start at 1. With a 25 percent device band, part 2 of 2 starts 12.5 into
            // it.
            devicePartOffset = devicePart * (devivePartIndex - 1) / devicePartCount;

            // Step indexes start at 1, so step 3 starts 2 step widths (5 percent in the example
            // above) into the part.
            stepOffset = stepPart * (stepIndex - 1);
        }

        public double Calculate(int detailIndex, int detailCount)
        {
            if (detailCount == 0) throw new DivideByZeroException("detailCount");

            // Example: device index 1 (25), part 2 (12.5), step 3 (5), detail 3 of 4 (2.5*3/4 =
            // 1.875) gives a total of 44.375.
            var detailOffset = stepPart * detailIndex / detailCount;
            var totalProgress = deviceOffset + stepOffset + devicePartOffset + detailOffset;

            return totalProgress;
        }
    }
}
