using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Mono.Options;

namespace Brarovo.Front.Api.Host.ConsoleUtils
{
    /// <summary>
    /// A host's command line: the options added to it, plus -h|--help, which prints them.
    /// </summary>
    public class CommandLineParser : OptionSet
    {
        private bool helpRequested;

        public CommandLineParser()
        {
            Add("h|?|help", "show this message and exit", v => helpRequested = v != null);
        }

        /// <summary>
        /// Parses the arguments; false when the program should stop (help was asked for).
        /// </summary>
        /// <exception cref="CommandLineException">An option is unknown to its value's type or lacks its value.</exception>
        public new bool Parse(IEnumerable<string> arguments)
        {
            try
            {
                base.Parse(arguments);
            }
            catch (OptionException e)
            {
                throw new CommandLineException(e.Message, e);
            }

            if (helpRequested)
            {
                WriteOptionDescriptions(Console.Out);
                return false;
            }
            return true;
        }
    }

    public class CommandLineException : Exception
    {
        public CommandLineException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public static class ConsoleWindow
    {
        private const int SwHide = 0;

        /// <summary>
        /// Hides the console window of the process (Windows only; elsewhere there is none to hide).
        /// </summary>
        public static void Hide()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }

            var handle = GetConsoleWindow();
            if (handle != IntPtr.Zero)
            {
                ShowWindow(handle, SwHide);
            }
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }
}
