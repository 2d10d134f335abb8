/*
 * Launches the built program under mono with a throwaway HOME. Through Xlib calls on the current
 * display, it then checks that a top-level window whose name contains ServiceSoftware appears with
 * the expected full title. WindowNames reads the names of the root window's children afresh on
 * each call. The test polls it until a match shows up, the process exits or the time limit is
 * reached.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace View.Tests
{
    public class StartupTests
    {
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr display, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr display, IntPtr w, out IntPtr name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        /// <summary>Names of the top-level windows on the display.</summary>
        static string[] WindowNames()
        {
            // Passing a null name opens the display named by the DISPLAY environment variable.
            IntPtr display = XOpenDisplay(IntPtr.Zero), root, parent, children;
            int count;
            XQueryTree(display, XDefaultRootWindow(display), out root, out parent, out children, out count);
            var names = new string[count];
            for (int i = 0; i < count; i++)
            {
                IntPtr name;
                // children is a native array of window ids, so entry i is read at offset i times
                // the pointer size. A window without a name leaves a null entry, which the search
                // below skips.
                if (XFetchName(display, Marshal.ReadIntPtr(children, i * IntPtr.Size), out name) != 0) names[i] = Marshal.PtrToStringAnsi(name);
            }
            XCloseDisplay(display);
            return names;
        }

        /// <summary>
        /// Starts the program as the README does (Program.Main of UserServiceSoftware.exe, all presenters
        /// joined, own HOME), or from another folder as a shortcut may, waits for the main window and reads
        /// its title from the display, then ends it.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ProgramStartsToTheBrandedMainWindow(bool fromAnotherFolder)
        {
            // A fresh Guid-named folder per run keeps the launched program's HOME apart from
            // earlier runs and from the other test case.
            string dir = AppDomain.CurrentDomain.BaseDirectory, home = Path.Combine(Path.GetTempPath(), "start" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            var start = new ProcessStartInfo("mono", Path.Combine(dir, "UserServiceSoftware.exe")) { WorkingDirectory = fromAnotherFolder ? home : dir, UseShellExecute = false };
            start.EnvironmentVariables["HOME"] = home;
            using (var program = Process.Start(start))
            {
                string title = null;
                // At most 600 polls of 100 ms, so the wait ends after about 60 seconds. If the
                // program exits first, title stays null and the assertion fails.
                for (int i = 0; i < 600 && title == null && !program.HasExited; i++)
                {
                    Thread.Sleep(100);
                    title = Array.Find(WindowNames(), n => n != null && n.Contains("ServiceSoftware"));
                }
                if (!program.HasExited) program.Kill();
                Assert.Equal("JalvalioGrid ServiceSoftware 4.0", title);
            }
            Directory.Delete(home, true);
        }
    }
}
