namespace Brarovo.Softphone.Host.ConsoleUtils
{
    using System;
    using System.IO;
    using System.IO.Compression;

    using log4net.Appender;

    /// <summary>
    /// A log that rolls over daily: each rolled-over file is zipped, and archives older than the given age are deleted.
    /// </summary>
    internal sealed class ZippedRollingFileAppender : RollingFileAppender
    {
        private readonly int maxFileAgeDays;

        public ZippedRollingFileAppender(bool appendToFile, int maxFileAgeDays)
        {
            this.maxFileAgeDays = maxFileAgeDays;
            AppendToFile = appendToFile;
            RollingStyle = RollingMode.Date;
        }

        protected override void OpenFile(string fileName, bool append)
        {
            base.OpenFile(fileName, append);

            var directory = Path.GetDirectoryName(fileName);
            var name = Path.GetFileName(fileName);
            foreach (var rolled in Directory.GetFiles(directory, name + ".*"))
            {
                if (Path.GetFileName(rolled) == name)
                {
                    continue;
                }
                if (rolled.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                {
                    if (System.IO.File.GetLastWriteTime(rolled) < DateTime.Now.AddDays(-maxFileAgeDays))
                    {
                        System.IO.File.Delete(rolled);
                    }
                    continue;
                }

                using (var archive = ZipFile.Open(rolled + ".zip", ZipArchiveMode.Create))
                {
                    archive.CreateEntryFromFile(rolled, Path.GetFileName(rolled));
                }
                System.IO.File.Delete(rolled);
            }
        }
    }
}
