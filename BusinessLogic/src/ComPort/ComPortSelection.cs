/*
 * Lists serial port names and tracks the chosen one in the application settings. Every read goes
 * back to SerialPort.GetPortNames, so results follow ports being plugged in or removed. The saved
 * choice is used only while it is still present.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

using BusinessLogic.Properties;

namespace BusinessLogic.Services.ComPort
{
    public static class ComPortSelection
    {
        public static IEnumerable<string> List
        {
            get { return GetPortList(); }
        }

        public static string Selected
        {
            get
            {
                var list = GetPortList();

                // A saved port that is empty or no longer listed falls back to the first listed
                // port, or to null when there are no ports.
                if (Settings.Default.COMPort == string.Empty || !list.Any(i => i == Settings.Default.COMPort))
                {
                    return list.FirstOrDefault();
                }
                else
                {
                    // GetPortNames can list a port twice, so the first match is taken.
                    return list.First(i => i == Settings.Default.COMPort);
                }
            }
        }

        public static void Select(string comPort)
        {
            Settings.Default.COMPort = comPort;
            // Save persists the choice across application runs.
            Settings.Default.Save();
        }

        public static bool ComPortAvailable()
        {
            var list = GetPortList();

            if (!list.Any())
            {
                return false;
            }

            return list.Any(i => i == Selected);
        }

        public static string[] GetPortList()
        {
            try
            {
                return SerialPort.GetPortNames().ToArray();
            }
            catch
            {
                // Any failure while reading the names yields an empty list instead of an
                // exception.
                return Enumerable.Empty<string>().ToArray();
            }
        }
    }
}
