/*
 * Polls one native card reader on a background thread and raises CardDetected for each number it
 * reads. Open enumerates readers once, caching the count under a lock. It then opens device 0 and
 * starts the poll thread if none is running. Close closes the device and aborts the thread. Each
 * poll waits 150 ms, then reads either raw bytes formatted as hex or a numeric code formatted as
 * invariant decimal. Nonzero native results are skipped, and handlers run on the polling thread.
 */
using System;
using System.Globalization;
using System.Threading;

using Brarovo.Framework.Common;

using log4net;

namespace Brarovo.Input.Processors.Parsec
{
    /// <summary>
    /// Утилитный класс для работы с карточными считывателями на основе PTR08
    /// </summary>
    public class ParsecUtil
    {
        /// <summary>
        /// Имя драйвера PTR08
        /// </summary>
        public const string LibraryName = "prx08.dll";

        public event EventHandler<EventArgs<string>> CardDetected;

        /// <summary>
        /// Every native call in this class uses this single device index.
        /// </summary>
        private const int DeviceNumber = 0;

        /// <summary>
        /// Milliseconds slept before each read attempt, so the reader is queried at most about six
        /// or seven times a second.
        /// </summary>
        private const int TimeoutBetweenCheck = 150;

        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof (ParsecUtil));
        private readonly object enumerationSyncObj = new object();

        private Thread background;
        /// <summary>
        /// Zero means readers were not yet enumerated or none were found, so the next Open
        /// enumerates again.
        /// </summary>
        private int enumeratedReaders;

        private bool Working
        {
            get { return background != null && background.IsAlive; }
        }

        /// <summary>
        /// Read by the poll thread on each iteration, so a change takes effect on the next read.
        /// </summary>
        public bool IsReaderHex { private get; set; }

        private void DoCheck()
        {
            try
            {
                while (true)
                {
                    Thread.Sleep(TimeoutBetweenCheck);

                    short bitsPerChar;
                    // Filled only in raw mode, and bufferCount tells how many of its bytes are
                    // valid.
                    var data = new byte[256];
                    short bufferCount = 0;

                    ulong cardCode = 0;

                    // In raw mode cardCode stays 0, and in numeric mode the byte buffer is left
                    // unused.
                    var result = IsReaderHex
                        ? PRx08.ReadCardNumberRaw(DeviceNumber, out bitsPerChar, data, out bufferCount)
                        : PRx08.ReadCardNumber(DeviceNumber, out cardCode);

                    // A nonzero result (no card or an error) just starts the next wait and retry.
                    if ((short) result != 0)
                    {
                        continue;
                    }

                    // In numeric mode a code of 123456 becomes "123456". In raw mode only the
                    // first bufferCount bytes are formatted.
                    var cardDetectedValue = IsReaderHex ? HexStringHelper.ToHexString(data, 0, bufferCount) : cardCode.ToString(CultureInfo.InvariantCulture);
                    if (!string.IsNullOrEmpty(cardDetectedValue))
                    {
                        FireCardDetected(cardDetectedValue);
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Aborting the thread ends the endless loop, and this is its expected exit.
                Log.Debug("Parsec card check aborted");
            }
        }

        private void FireCardDetected(string data)
        {
            Log.DebugFormat("Parsec card detected [{0}]", data);

            // Handlers are invoked on the polling thread, so subscribers must move work to their
            // own thread if needed.
            var handlers = CardDetected;
            handlers?.Invoke(this, new EventArgs<string>(data));
        }

        /// <summary>Перечисляет считыватели, если они ещё не перечислены. Возвращает, найдены ли считыватели.</summary>
        private bool EnumerateIfNeded()
        {
            Log.DebugFormat("Before enumeration [{0}]", enumeratedReaders);

            // The lock keeps concurrent Open calls from enumerating twice.
            lock (enumerationSyncObj)
            {
                if (enumeratedReaders == 0)
                {
                    enumeratedReaders = PRx08.Enumerate();
                }

                Log.DebugFormat("After enumeration [{0}]", enumeratedReaders);

                return enumeratedReaders != 0;
            }
        }

        public void Open()
        {
            // With no readers Open returns quietly and no thread is started.
            if (!EnumerateIfNeded())
            {
                return;
            }

            var result = PRx08.OpenReader(DeviceNumber);

            // On an open failure the error is only logged and polling does not start.
            if ((short) result != 0)
            {
                Log.DebugFormat("Error opening reader [{0}]", result);
                return;
            }

            StartCheckThread();
        }

        private void StartCheckThread()
        {
            // Stops a second poller from starting if Open is called while one is still running.
            if (!Working)
            {
                background = new Thread(DoCheck);
                background.Start();
            }
        }

        public void Close()
        {
            // The native close is called even if Open never succeeded. Errors are only logged, and
            // the thread is stopped afterwards either way.
            var result = PRx08.CloseReader(DeviceNumber);

            if ((short) result != 0)
            {
                Log.DebugFormat("Error closing reader [{0}]", result);
            }

            StopCheckThread();
        }

        private void StopCheckThread()
        {
            if (Working)
            {
                background.Abort();
            }
        }
    }
}
