/*
 * Reads barcodes from a serial-port scanner at 9600 baud and reports each one as a card-roll
 * cycle: started, then completed or failed. DataReceived appends each incoming chunk to a shared
 * buffer guarded by lockObject, and the first chunk of a read raises CardRollStarted and arms a
 * three-second timeout. When a CR or LF appears in the buffer, the trimmed text is raised through
 * CardRollCompleted and BarcodeScanned, and the timer is cancelled. If the timer expires, or
 * copying overflows the buffer, or a port exception occurs, CardRollFailed carries a localized
 * message. Open must run before any events arrive, and Close drops the port instance.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.Localization.Resources;
using Action = System.Action;

namespace Brarovo.Input.Processors.BarcodeDrivers
{
    internal sealed class BarcodeComDriver : BarcodeDriver
    {
        private static readonly log4net.ILog Log = LogFactory.Instance.GetLogger(typeof(BarcodeComDriver));

        public event EventHandler CardRollStarted;
        public event EventHandler CardRollCompleted;
        public event EventHandler<Framework.Common.EventArgs<object>> CardRollFailed;

        private readonly object lockObject = new object();
        private CancellationTokenSource cts;
        private bool isReadStart;
        /// <summary>
        /// CR and LF each count as a terminator on their own, so a scanner that sends only one of
        /// them still ends a barcode.
        /// </summary>
        private readonly char[] newLine = "\r\n".ToCharArray();
        /// <summary>
        /// Maximum time from the first chunk of a read to its terminator before the read is
        /// abandoned as failed.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(3.0);

        /// <summary>
        /// Буфер для накопления данных
        /// </summary>
        private readonly BarcodeBuffer buffer = new BarcodeBuffer();

        private readonly ReaderDevice readerDevice;
        private readonly string comPort;
        private const int BaudRate = 9600;

        /// <summary>
        /// The reader device built here is the sender passed to BarcodeScanned, identifying this
        /// port as a COM reader.
        /// </summary>
        public BarcodeComDriver(string comPort)
        {
            this.comPort = comPort;
            this.readerDevice = new ReaderDevice
            {
                DeviceId = comPort,
                Type = ReaderDeviceType.Com
            };
        }

        private SerialPort port;

        /// <summary>
        /// Очищает буфер
        /// </summary>
        private void ClearBuffer()
        {
            // Does nothing once the port is null, so after Close the buffer keeps whatever it
            // held.
            if (port == null)
            {
                return;
            }

            buffer.Clear();
        }

        /// <summary>
        /// Определяет, открыт ли порт
        /// </summary>
        public override bool Enabled
        {
            // Reflects only the live port state; the setter ignores assignments.
            get { return port != null && port.IsOpen; }
            set { }
        }

        /// <summary>
        /// Открывает порт
        /// </summary>
        public override void Open()
        {
            if (Enabled)
            {
                return;
            }

            // Replaces any leftover closed port with a fresh instance before handlers are
            // attached.
            Close();
            port = new SerialPort(comPort, BaudRate);
            lock (lockObject)
            {
                // Capacity is half the port's read buffer, e.g. 2048 chars with the default
                // 4096-byte ReadBufferSize.
                buffer.Size = port.ReadBufferSize / 2;
                ClearBuffer();
            }

            // An open failure is only logged, not rethrown, so callers must check Enabled
            // afterwards.
            try
            {
                port.Open();
            }
            catch (Exception e)
            {
                Log.Warn("Cannot open port: " + e.Message);
            }

            Log.Info($"Barcode driver opened on port {comPort}");
            port.PinChanged += new SerialPinChangedEventHandler(port_PinChanged);
            port.DataReceived += new SerialDataReceivedEventHandler(this.port_DataReceived);
            port.ErrorReceived += new SerialErrorReceivedEventHandler(this.port_ErrorReceived);
        }

        public override void Close()
        {
            if (port != null && port.IsOpen)
            {
                port.Close();
            }

            port = null;
        }

        private static void port_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
        }

        /// <summary>
        /// Обработчик получения данных с порта
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Guards against an event that arrives after Close has nulled the port.
            if (port == null)
            {
                Log.Warn("port == null");
                return;
            }

            if (e.EventType == SerialData.Chars)
            {
                try
                {
                    // Takes everything currently available; receivedCount may be smaller than the
                    // array, and only that count advances the buffer length.
                    var tempBuff = new char[port.BytesToRead];
                    var receivedCount = port.Read(tempBuff, 0, tempBuff.Length);
                    lock (lockObject)
                    {
                        // A chunk starts a new read exactly when nothing is buffered yet.
                        isReadStart = buffer.Length == 0;
                    }

                    // Drops a stray terminator chunk, e.g. "4601234\r" completes and clears the
                    // buffer, then a lone "\n" arrives here and is ignored; an empty chunk also
                    // lands here because All is true on no elements.
                    if (isReadStart && tempBuff.All(c => newLine.Contains(c)))
                    {
                        Log.Warn("End of barcode received (CR, LF), but buffer is empty");
                        return;
                    }

                    if (isReadStart)
                    {
                        var readCts = new CancellationTokenSource();
                        lock (lockObject)
                        {
                            // A new token is created for each read, under the lock because the
                            // success and error paths read cts; the timer acts only while its token is
                            // still the current one.
                            cts = readCts;
                        }

                        OnCardRollStarted(this, EventArgs.Empty);

                        // NotOnCanceled skips the continuation when the delay is cancelled, and
                        // the re-check under the lock covers a cancellation that races with the
                        // delay finishing.
                        Task.Delay(Timeout, readCts.Token).ContinueWith(
                            _ =>
                            {
                                // The failure event is raised outside the lock so that handlers
                                // never run while holding lockObject.
                                bool needCommit = false;
                                lock (lockObject)
                                {
                                    if (cts == readCts && !readCts.IsCancellationRequested)
                                    {
                                        ClearBuffer();
                                        needCommit = true;
                                    }
                                }

                                if (needCommit)
                                {
                                    OnCardRollFailed(this, new Framework.Common.EventArgs<object>(InputProcessorsLocalResources.TimeoutBarcodeReader));
                                }
                            },
                            TaskContinuationOptions.NotOnCanceled);
                    }

                    lock (lockObject)
                    {
                        // Array.CopyTo throws ArgumentException when the chunk does not fit after
                        // buffer.Length, which the catch below reports as an overflow.
                        tempBuff.CopyTo(buffer.Data, buffer.Length);
                        buffer.Length += receivedCount;
                    }
                }
                catch (Exception ex)
                {
                    // ArgumentException is tested before IsSerialIoException, which also matches
                    // it, so an overflow is reported as BufferOverflow and clears the partial
                    // data.
                    var aeEx = ex as ArgumentException;
                    if (aeEx != null)
                    {
                        Log.Warn("ArgumentException = " + aeEx.Message);
                        lock (lockObject)
                        {
                            ClearBuffer();
                            if (cts != null)
                            {
                                cts.Cancel();
                            }
                        }

                        OnCardRollFailed(this, new Framework.Common.EventArgs<object>(InputProcessorsLocalResources.BufferOverflow));

                        return;
                    }

                    // Port errors cancel the timer and clear the buffer; exceptions of any other
                    // type are swallowed and fall through to the barcode check.
                    if (IsSerialIoException(ex))
                    {
                        Log.Warn("Connection error = " + ex.Message);
                        lock (lockObject)
                        {
                            ClearBuffer();
                            if (cts != null)
                            {
                                cts.Cancel();
                            }
                        }

                        OnCardRollFailed(this, new Framework.Common.EventArgs<object>(InputProcessorsLocalResources.ConnectionError));

                        return;
                    }
                }
            }
            else if (e.EventType == SerialData.Eof)
            {
                Log.Info("e.EventType == SerialData.Eof");
            }

            // Runs after every non-error event, including Eof, so a terminator already buffered is
            // still picked up.
            string barcode;
            lock (lockObject)
            {
                barcode = this.GetBarcode();
                if (barcode != null)
                {
                    Log.Info("Barcode Scanned: code=" + barcode);

                    // Cancelling stops the pending timeout from reporting a failure after a
                    // success.
                    if (cts != null)
                    {
                        cts.Cancel();
                    }

                    ClearBuffer();
                }
            }

            if (barcode == null)
            {
                return;
            }

            // Completion is raised whenever a terminator was found, but BarcodeScanned only fires
            // for non-empty text.
            OnCardRollCompleted(this, EventArgs.Empty);

            if (!string.IsNullOrEmpty(barcode))
            {
                // The name argument is a tag carrying the port name, e.g. <ComDriver
                // portName=COM3/>.
                OnBarcodeScanned(this.readerDevice, "<ComDriver portName=" + this.port.PortName + "/>", barcode);
            }
        }


        /// <summary>
        /// Обработчик ошибки com-порта
        /// </summary>
        private void port_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            // Discards any partial barcode without raising a failure or cancelling the timer.
            Log.Warn("Error Receives: EventType=" + e.EventType);
            lock (lockObject)
            {
                ClearBuffer();
            }
        }

        ///<summary>
        ///Считывает данные из буфера и выдает результат,
        ///если разделительный знак CR LF присутствует в буфере
        ///и удаляет его;
        ///иначе возвращает null
        ///</summary>
        ///<returns>Считанный баркод или null</returns>
        private string GetBarcode()
        {
            // Builds a string over the whole data array, including its unused '\0' tail, and the
            // caller must hold lockObject. For example, "4601234\r\n\0\0…" yields "4601234"; only
            // the ends are trimmed, so terminators inside the text remain.
            var buf = new string(buffer.Data);
            var pos = buf.IndexOfAny(newLine);
            return pos == -1 ? null : buf.Trim('\0').Trim(newLine);
        }

        private void OnCardRollStarted(object sender, EventArgs e)
        {
            if (CardRollStarted != null)
            {
                CardRollStarted(sender, e);
            }
        }

        private void OnCardRollCompleted(object sender, EventArgs e)
        {
            // Ignores its arguments and always sends this and EventArgs.Empty.
            CardRollCompleted?.Invoke(this, EventArgs.Empty);
        }

        private void OnCardRollFailed(object sender, Framework.Common.EventArgs<object> e)
        {
            if (CardRollFailed != null)
            {
                CardRollFailed(sender, e);
            }
        }

        /// <summary>
        /// Ошибки работы с портом
        /// </summary>
        private static bool IsSerialIoException(Exception e)
		{
			// Covers the exception types raised by SerialPort reads on a closed, lost or timed-out
			// connection.
			return (e is InvalidOperationException || e is ArgumentException || e is IOException || e is UnauthorizedAccessException || e is TimeoutException);
	    }
    }
}
