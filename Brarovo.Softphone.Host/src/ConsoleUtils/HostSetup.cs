/*
 * Turns the host's command-line arguments into a HostSetup holding the log directory, parent
 * process id and ringtone directory, or returns null when parsing fails so the caller can exit.
 * Options that are not given keep their defaults: null paths and a process id of 0.
 */
namespace Brarovo.Softphone.Host.ConsoleUtils
{
    using System;

    using Brarovo.Front.Api.Host.ConsoleUtils;

    internal sealed class HostSetup
    {
        public string LogPath { get; private set; }

        public int ParentProcessId { get; private set; }

        public string RingtoneDirPath { get; private set; }

        public static HostSetup TryParse(string[] args)
        {
            if (args == null) throw new ArgumentNullException("args");

            var result = new HostSetup();
            var options = new CommandLineParser
            {
                { "l|log=", "{path} to the log dir", log => result.LogPath = log },
                { "p|pid=", "parent process {id}", (int pid) => result.ParentProcessId = pid },
                { "r|rng=", "ringtone file directory", ringtone => result.RingtoneDirPath = ringtone }
            };
            CommandLineParser optionSet = options;

            try
            {
                bool parsed = optionSet.Parse(args);
                if (!parsed)
                {
                    return null;
                }
            }
            catch (CommandLineException ex)
            {
                // A malformed argument lands here: the message and a pointer to --help go to the
                // console, and null is returned.
                Console.WriteLine(ex.Message);
                Console.WriteLine("Try '--help' for more information.");
                return null;
            }
            return result;
        }
    }
}
