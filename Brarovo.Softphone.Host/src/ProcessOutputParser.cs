/*
 * Reads pjsua's redirected stdout and stderr line by line and turns recognised stdout lines into
 * three event streams: registration state, incoming calls and call state. Stdout lines are matched
 * by substring or regex in a fixed order and logged at debug level, while stderr lines are only
 * logged as errors. An incoming-call announcement switches the parser into buffering mode, where
 * lines pile up until an end marker appears and the block is parsed for the caller. After
 * disposal, further lines are ignored.
 */
namespace Brarovo.Softphone.Host
{
    using System;
    using System.Diagnostics;
    using System.Reactive.Disposables;
    using System.Reactive.Subjects;
    using System.Reactive.Linq;
    using System.Text;
    using System.Text.RegularExpressions;

    using log4net;

    using Brarovo.Softphone.Host.Extensions;

    internal sealed class ProcessOutputParser : IDisposable
    {
        private readonly ILog log;

        /// <summary>
        /// Starts as Initializing and replays the latest state to each new subscriber; the other
        /// two subjects only deliver events raised after subscribing.
        /// </summary>
        private readonly BehaviorSubject<PhoneConnectionState> phoneStateSubject =
            new BehaviorSubject<PhoneConnectionState>(PhoneConnectionState.Initializing);

        private readonly Subject<IncomingCall> incomingCallSubject = new Subject<IncomingCall>();

        private readonly Subject<PhoneCallState> callStateSubject = new Subject<PhoneCallState>();

        private readonly CompositeDisposable resources = new CompositeDisposable();

        private readonly StringBuilder stringBuffer = new StringBuilder();

        /// <summary>
        /// When set, the parser is collecting a multi-line block: Item1 is the text that ends the
        /// block, and Item2 handles the collected lines.
        /// </summary>
        private (string, Action<StringBuilder>)? stop;

        internal ProcessOutputParser(Process process, ILog log)
        {
            this.resources.Add(
                process.OutputDataObservable().Subscribe(e => this.OnDataReceived(e.Data)));
            this.resources.Add(
                process.ErrorDataObservable().Subscribe(e => this.OnErrorReceived(e.Data)));
            this.log = log;

            this.StateChanges = this.phoneStateSubject;
            this.IncomingCallChanges = this.incomingCallSubject;
            this.CallStateChanges = this.callStateSubject;
        }

        public IObservable<PhoneConnectionState> StateChanges { get; }

        public IObservable<IncomingCall> IncomingCallChanges { get; }

        public IObservable<PhoneCallState> CallStateChanges { get; }

        private void OnErrorReceived(string error)
        {
            if (this.Disposed)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(error))
            {
                return;
            }

            this.log.Error($"!!!{error}");
        }

        private void OnDataReceived(string data)
        {
            // Subjects throw ObjectDisposedException on OnNext after Dispose, so lines that arrive
            // late are dropped.
            if (this.Disposed)
            {
                return;
            }

            // Data is null when the stream closes, and blank lines carry nothing to match.
            if (string.IsNullOrWhiteSpace(data))
            {
                return;
            }

            if (this.stop.HasValue)
            {
                // Every buffered line is kept, including the one carrying the marker; the line
                // that started the block is not.
                this.stringBuffer.AppendLine(data);
                if (!data.Contains(this.stop.Value.Item1))
                {
                    return;
                }

                // Once the marker is found, the whole block goes to the handler and is logged,
                // then buffering mode ends and the buffer is emptied for the next block.
                this.stop.Value.Item2(this.stringBuffer);

                this.log.Debug(this.stringBuffer);
                this.stop = null;
                this.stringBuffer.Clear();
            }
            else
            {
                if (data.Contains("Incoming call for account"))
                {
                    // Everything up to the line with the answer prompt forms one block for
                    // ProcessIncomingCall.
                    this.stop = ("Press a to answer", this.ProcessIncomingCall);
                    this.log.Debug(data);
                    return;
                }

                if (Regex.IsMatch(data, @"Call \d+ state changed to CONNECTING"))
                {
                    this.callStateSubject.OnNext(PhoneCallState.Connecting);
                    this.log.Debug(data);
                    return;
                }

                if (Regex.IsMatch(data, @"Call \d+ state changed to CONFIRMED"))
                {
                    this.callStateSubject.OnNext(PhoneCallState.Confirmed);
                    this.log.Debug(data);
                    return;
                }

                if (Regex.IsMatch(data, @"Call \d+ is DISCONNECTED"))
                {
                    this.callStateSubject.OnNext(PhoneCallState.Disconnected);
                    this.log.Debug(data);
                    return;
                }

                // This check must come before the registration check, because every
                // unregistration-success line also contains "registration success" and would
                // otherwise be reported as Running.
                if (data.Contains("unregistration success"))
                {
                    this.phoneStateSubject.OnNext(PhoneConnectionState.Closing);
                    this.log.Debug(data);
                    return;
                }

                if (data.Contains("registration success"))
                {
                    this.phoneStateSubject.OnNext(PhoneConnectionState.Running);
                    this.log.Debug(data);
                    return;
                }

                this.log.Debug(data);
            }
        }

        private void ProcessIncomingCall(StringBuilder stringBuilder)
        {
            var onCallString = stringBuilder.ToString();
            // For From: "Desk" <sip:+4412@pbx> this gives name Desk and number +4412. Without the
            // quoted part the name is empty, and a SIP user part that is not all digits does not
            // match.
            var regex = new Regex(@"From:\s*?(""(?'name'.+)"")?\s*?\<sip\:(?'number'\+?\d+)@.+\>");
            var match = regex.Match(onCallString);
            // A block without a parsable From header raises no event.
            if (!match.Success)
            {
                this.log.Debug("Cant find incoming call arguments");
                return;
            }

            var nameGroup = match.Groups["name"];
            var name = "";
            if (nameGroup.Captures.Count > 0)
            {
                name = nameGroup.Value;
            }

            var incomingCall = new IncomingCall(match.Groups["number"].Value, name);

            this.incomingCallSubject.OnNext(incomingCall);
        }

        public void Dispose()
        {
            if (this.Disposed)
            {
                return;
            }

            this.phoneStateSubject?.Dispose();
            this.incomingCallSubject?.Dispose();
            this.callStateSubject?.Dispose();
            this.resources?.Dispose();

            this.Disposed = true;
        }

        public bool Disposed { get; private set; }
    }
}
