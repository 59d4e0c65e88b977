/*
 * Polls a device on a serial port in a request-response loop and publishes each outcome, a
 * six-byte key number or a DeviceError, through DeviceStatusSubject. Each cycle, Poll opens or
 * reopens the port, sends a one-byte request, marks a reply as awaited and arms a 250 ms timeout.
 * OnDataReceived collects and checks the 9-byte reply, then schedules the next cycle after 250 ms,
 * or after 500 ms following an error. OnTimeoutAction reports ResponseTimeout and polls again at
 * once. State is guarded by LockObj, and the loop ends itself at its next step once started is
 * false.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using Brarovo.Framework.Common;

namespace Brarovo.Input.Processors.WaiterLockProcessor
{
    internal sealed class WaiterLockSerialDevice : WaiterLockDeviceBase
    {
        /// <summary>
        /// The port is only configured here, and Poll opens it on first use; reads and writes time
        /// out after 5000 ms.
        /// </summary>
        internal WaiterLockSerialDevice(string portName)
        {
            this.portName = portName;
            port = new SerialPort(portName)
            {
                ReadTimeout = 5000,
                WriteTimeout = 5000
            };
            port.DataReceived += OnDataReceived;
            buffer = new ReadBuffer();
        }

        /// <see cref="IWaiterLockManager.Start"/>
        public override void Start()
        {
            lock (LockObj)
            {
                // After a fatal error Start does nothing, and a repeated Start while already
                // started is ignored.
                if (CompletedWithError || started)
                    return;

                // Start, Pause, Start within one cycle: the pending poll has not yet cleared
                // pollingActive, so it carries on and no second loop is created.
                if (!pollingActive)
                {
                    Task.Run((Action)Poll);
                    pollingActive = true;
                }
                started = true;
                Log.Debug("Polling started");
            }
        }

        /// <see cref="IWaiterLockManager.Pause"/>
        public override void Pause()
        {
            lock (LockObj)
            {
                // Only clears started; the port stays open, and the loop stops at its next step,
                // clearing pollingActive.
                started = false;
                Log.Debug("Polling paused");
            }
        }

        public override string ToString()
        {
            return "PortName=" + portName;
        }

        protected override void CompleteWithError(Exception ex)
        {
            lock (LockObj)
            {
                pollingActive = false;
            }

            base.CompleteWithError(ex);
        }

        protected override void DisposeManaged()
        {
            base.DisposeManaged();
            if (disposed)
                return;

            // A poll still scheduled would otherwise open the port again.
            Pause();
            port.DataReceived -= OnDataReceived;
            port.Dispose();
            disposed = true;
        }

        private void OnDataReceived(object sender, SerialDataReceivedEventArgs args)
        {
            var eventIsRaised = false;
            var eventValue = default(Pair<DeviceStatus, Exception>);
            try
            {
                lock (LockObj)
                {
                    if (!waitingResponse)
                    {
                        // После таймаута мы уже опрашиваем устройство заново, пришедшие ответы можно проигнорировать
                        Log.Warn("Unexpected response from device");
                        return;
                    }

                    // Only character data is read; other serial events are ignored.
                    if (args.EventType != SerialData.Chars)
                        return;

                    try
                    {
                        // Reads only what is available, so a reply split across several events
                        // accumulates until 9 bytes are in.
                        buffer.ReadFrom((SerialPort)sender);
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorFormat("Failed to read data from port: {0}", ex.Message);
                        // Port-level failures mark the port for reopening and retry after
                        // ErrorPollInterval; other exceptions propagate.
                        if (ex is System.IO.IOException || ex is InvalidOperationException || ex is TimeoutException)
                        {
                            needReopenPortFlag = true;
                            eventValue = Tuples.Pair(new DeviceStatus(DeviceError.ReadPortFailed), ex);
                            eventIsRaised = SchedulePoll(ErrorPollInterval);
                            return;
                        }

                        throw;
                    }

                    // An incomplete reply leaves waitingResponse set, so later chunks are still
                    // accepted until the 250 ms timeout fires.
                    if (!buffer.ReadCompleted)
                        return;

                    byte[] keyNumber;
                    try
                    {
                        keyNumber = buffer.GetKeyNumber();
                    }
                    catch (Exception ex)
                    {
                        // A malformed reply is reported as InvalidData; SchedulePoll also clears
                        // waitingResponse, so the rest of that reply is ignored.
                        eventValue = Tuples.Pair(new DeviceStatus(DeviceError.InvalidData), ex);
                        eventIsRaised = SchedulePoll(ErrorPollInterval);
                        return;
                    }

                    waitingResponse = false;
                    eventValue = Tuples.Pair(new DeviceStatus(keyNumber), (Exception)null);
                    // On success the next request goes out PollInterval, 250 ms, later.
                    eventIsRaised = SchedulePoll(PollInterval);
                }
            }
            finally
            {
                // Publishing happens after the lock is released, so subscribers do not run under
                // LockObj; nothing is published when SchedulePoll found polling stopped.
                if (eventIsRaised)
                {
                    DeviceStatusSubject.OnNext(eventValue);
                }
            }
        }

        private void Poll()
        {
            Poll(CancellationToken.None);
        }

        private void Poll(CancellationToken cancellationToken)
        {
            var eventRaised = false;
            var eventValue = default(Pair<DeviceStatus, Exception>);
            try
            {
                lock (LockObj)
                {
                    // Only the poll started by OnTimeoutAction passes a token, and that poll is
                    // skipped if its timeout has been cancelled since.
                    if (cancellationToken.IsCancellationRequested)
                        return;

                    if (!started)
                    {
                        pollingActive = false; // Остановим чтобы можно было запустить заново
                        return;
                    }

                    buffer.Clear();

                    // After a read or write failure the port is closed first so it is reopened
                    // below; a close error is only logged.
                    if (needReopenPortFlag)
                    {
                        needReopenPortFlag = false;
                        if (port.IsOpen)
                        {
                            try
                            {
                                port.Close();
                                Log.DebugFormat("Port {0} closed", port.PortName);
                            }
                            catch (System.IO.IOException ex)
                            {
                                Log.Error("Error closing port", ex);
                            }
                        }
                    }

                    if (!port.IsOpen)
                    {
                        Log.DebugFormat("Trying to open port {0}", port.PortName);

                        try
                        {
                            port.Open();
                            port.DtrEnable = true;
                            port.RtsEnable = true;
                        }
                        catch (ArgumentException ex)
                        {
                            CompleteWithError(ex);
                            return;
                        }
                        catch (Exception ex)
                        {
                            // Access or I/O errors are reported as OpenPortFailed and retried
                            // after 500 ms; anything else is logged and rethrown.
                            if (ex is UnauthorizedAccessException || ex is System.IO.IOException)
                            {
                                eventValue = Tuples.Pair(new DeviceStatus(DeviceError.OpenPortFailed), ex);
                                eventRaised = SchedulePoll(ErrorPollInterval);
                                return;
                            }

                            Log.Error("Failed to open serial port", ex);
                            throw;
                        }
                        Log.DebugFormat("Port {0} opened", port.PortName);
                    }

                    try
                    {
                        // Stale bytes, such as a late reply to an earlier request, are dropped
                        // before the request is sent.
                        port.DiscardInBuffer();
                        port.Write(Request, 0, Request.Length);
                        waitingResponse = true;
                    }
                    catch (Exception ex)
                    {
                        Log.ErrorFormat("Failed to write data to port: {0}", ex.Message);
                        if (ex is System.IO.IOException || ex is InvalidOperationException || ex is TimeoutException)
                        {
                            needReopenPortFlag = true;
                            eventValue = Tuples.Pair(new DeviceStatus(DeviceError.WritePortFailed), ex);
                            eventRaised = SchedulePoll(ErrorPollInterval);
                            return;
                        }

                        throw;
                    }

                    // The lock is still held, so the new token source is in place before any reply
                    // can be handled.
                    SchedulePollAfterResponseTimeout();
                }
            }
            finally
            {
                if (eventRaised)
                {
                    DeviceStatusSubject.OnNext(eventValue);
                }
            }
        }

        /// <summary>
        /// Ends the current cycle: it cancels the pending timeout, stops accepting replies and, if
        /// still started, runs Poll after delay. It returns false and marks the loop inactive when
        /// stopped, and callers then publish nothing. Callers already hold LockObj, which works
        /// because lock is re-entrant.
        /// </summary>
        private bool SchedulePoll(TimeSpan delay)
        {
            lock (LockObj)
            {
                responseTimeoutPollCancellation?.Cancel(); // Отменим опрос по таймауту т.к. мы запланировали новый
                waitingResponse = false;

                if (!started)
                {
                    pollingActive = false;
                    return false;
                }
            }

            Task.Delay(delay).ContinueWith(_ => Poll());
            return true;
        }

        private void SchedulePollAfterResponseTimeout()
        {
            // A new token source per cycle, so cancelling it affects only this cycle's timeout.
            responseTimeoutPollCancellation = new CancellationTokenSource();
            // If the token is cancelled before the delay ends, the continuation is cancelled and
            // OnTimeoutAction does not run.
            Task.Delay(ResponseTimeout).ContinueWith(OnTimeoutAction, responseTimeoutPollCancellation.Token);
        }

        private void OnTimeoutAction(Task task)
        {
            CancellationTokenSource cancellation;
            lock (LockObj)
            {
                cancellation = responseTimeoutPollCancellation;
                // Rechecked under the lock because a reply may have completed the cycle just as
                // the delay ended.
                if (!waitingResponse || cancellation == null || cancellation.IsCancellationRequested)
                    return;

                waitingResponse = false;
                if (!started)
                {
                    pollingActive = false;
                    return;
                }
            }

            // Reported outside the lock, then a new request is sent at once: a request at 0 ms
            // with no reply leads to the next request at about 250 ms.
            DeviceStatusSubject.OnNext(new Pair<DeviceStatus, Exception>(new DeviceStatus(DeviceError.ResponseTimeout), null));

            Poll(cancellation.Token);
        }

        private sealed class ReadBuffer
        {
            private const byte StartFlag = 2;
            private const byte StopFlag = 3;
            private readonly byte[] buffer = new byte[DeviceResponseLength];
            private int length;

            internal bool ReadCompleted => length >= DeviceResponseLength;

            internal void ReadFrom(SerialPort port)
            {
                var remaining = DeviceResponseLength - length;
                // At most the missing byte count is read, so extra bytes stay in the port and are
                // discarded before the next request.
                length += port.Read(buffer, length, Math.Min(port.BytesToRead, remaining));
            }

            internal byte[] GetKeyNumber()
            {
                // Формат ответа длиной в 9 байтов (индексы):
                // 0   - флаг старта
                // 1-6 - номер браслета
                // 7   - флаг конца
                // 8   - контрольная сумма (XOR номера браслета, индексы 1-6)

                if (buffer[0] != StartFlag)
                    throw new Exception($"Invalid start flag in response. Response body: {GetBufferAsHexString()}.");

                if (buffer[7] != StopFlag)
                    throw new Exception($"Invalid stop flag in response. Response body: {GetBufferAsHexString()}.");

                // Example: key bytes 01 02 03 04 05 06 XOR to 07, which must be at index 8.
                var crc = (byte)0;
                for (var i = 1; i <= 6; i++)
                {
                    crc ^= buffer[i];
                }

                if (crc != buffer[8])
                    throw new Exception($"Invalid crc in response. Response body: {GetBufferAsHexString()}.");

                var keyNumber = new byte[6];
                Array.Copy(buffer, 1, keyNumber, 0, 6);
                return keyNumber;
            }

            private string GetBufferAsHexString()
            {
                return HexStringHelper.ToHexString(buffer, 0, length);
            }

            internal void Clear()
            {
                length = 0;
            }
        }

        private const int DeviceResponseLength = 9;
        private static readonly byte[] Request = new byte[] {0x31};
        private static readonly TimeSpan ResponseTimeout = TimeSpan.FromMilliseconds(250);
        private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(250);
        /// <summary>
        /// 250 + 250 = 500 ms between cycles after any error.
        /// </summary>
        private static readonly TimeSpan ErrorPollInterval = ResponseTimeout + PollInterval;

        /// <summary>
        /// Whether polling is wanted; Start sets it, and Pause and DisposeManaged clear it.
        /// </summary>
        private bool started;

        /// <summary>
        /// Признак того, что алгоритм опроса запущен (выполняется обработка входного буфера, ожидается ответ от устройства и тд)
        /// </summary>
        /// <remarks>
        /// Если алгоритм опроса завершился ошибкой, этот флаг будет сброшен
        /// Это состояние требуется для того, чтобы остановив опрос мы не могли случайно запустить его несколько раз
        /// (т.к. все start-pause команды привязаны к показу/скрытию браслетного окна, которые могут сыпаться последовательно).
        /// Работа с этим свойством должна быть синхронизирована по LockObj
        /// </remarks>
        private bool pollingActive;

        /// <summary>
        /// True while a request is outstanding; replies arriving while it is false are ignored.
        /// </summary>
        private bool waitingResponse;
        private bool needReopenPortFlag;
        private readonly string portName;
        private readonly SerialPort port;
        private readonly ReadBuffer buffer;
        private bool disposed;
        /// <summary>
        /// Timeout of the current cycle; SchedulePoll cancels it when the cycle ends another way.
        /// </summary>
        private CancellationTokenSource responseTimeoutPollCancellation;
    }
}
