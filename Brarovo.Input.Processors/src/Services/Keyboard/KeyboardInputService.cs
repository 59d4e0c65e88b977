/*
 * Captures raw keyboard and mouse input through a hidden dispatch window, keeps keyboard state for
 * each device, and lets reader components hold keystrokes from a hardware keyboard until they
 * decide whether the keys belong to them. Each key arrives twice: first as raw input, which
 * RawInputReceivedHandler pairs with its press or release, translates and may queue in the
 * device's hold buffer, and later as a window keyboard message, which
 * DispatchWindow_KeyboardMessageReceived matches to that raw input and may swallow while input is
 * held. Readers call HoldInput and ReleaseInput. ResendAvailableInputs then drops handled inputs
 * and queues blocked, unclaimed ones for reinjection through SendInput, tagged with extra info 16
 * so their echoes are recognized. All mutable state is guarded by the gate lock, and Configurate
 * must run first because it creates the dispatch window on the UI thread and loads the reader
 * configuration.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using log4net.Core;
using Microsoft.Win32;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Common.Log;
using Brarovo.Framework.Windows;
using static Brarovo.Framework.Windows.WinApi;

#endregion

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    /// Singleton service reached through Instance; the private constructor prevents other
    /// instances, and Dispose clears the static reference so the next Instance access builds a
    /// fresh, unconfigured service.
    /// </summary>
    public class KeyboardInputService : IKeyboardInputService, IDisposable
    {
        #region Static Fields

        /// <summary>
        /// Time a raw input may wait for its matching window message; after it,
        /// ScheduleUpdateAfterTimeouts marks the input MessageTimedOut so the hold buffer can still
        /// release it.
        /// </summary>
        private static readonly int MessageTimedOutInMs = 300;
        /// <summary>
        /// After this time an input is marked KeyboardChangedTimedOut and can no longer be chosen
        /// as the partner of a key release seen on the virtual keyboard.
        /// </summary>
        private static readonly int KeyboardChangedTimeoutInMs = 1500;
        /// <summary>
        /// Delay between a device reset that found Shift down and the synthetic Shift releases sent
        /// by ReleaseShift.
        /// </summary>
        private static readonly int ReleaseShiftAfterCardColledIntervalInMs = 50;
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(KeyboardInputService));

        /// <summary>
        /// Windows VK_PACKET code: the message carries a Unicode character instead of a physical
        /// key, so SendKeys reinjects it with the Unicode flag and the char in the scan code field.
        /// </summary>
        private const int VkPacket = 231;
        /// <summary>
        /// Tag written into ExtraInfo of every input injected by SendKeys; a keyboard message
        /// carrying it is an echo of reinjection and only restores thread modifiers.
        /// </summary>
        private const uint InjectedInputExtraInfo = 16;
        /// <summary>
        /// Win32 SendInput values: INPUT_KEYBOARD type and the KEYEVENTF extended-key, key-up and
        /// Unicode flags, combined with bitwise OR in SendKeys.
        /// </summary>
        private const uint InputKeyboard = 1;
        private const uint KeyEventExtendedKey = 1;
        private const uint KeyEventKeyUp = 2;
        private const uint KeyEventUnicode = 4;

        // ReSharper disable once InconsistentNaming
        private static byte[] keyboardState = new byte[256];

        #endregion

        #region Fields

        /// <summary>
        /// Single lock for device list, hold buffers, flags and config; Monitor locks are
        /// re-entrant, so methods that take it (ResendAvailableInputs, GetOrAddHardwareDevice
        /// callers) can be nested on the same thread.
        /// </summary>
        private readonly object gate = new object();

        /// <summary>
        /// Shared across all devices: pairs presses with releases, records expected window
        /// messages, tracks injected inputs and holds the resend queue.
        /// </summary>
        private readonly KeyboardBuffer buffer = new KeyboardBuffer();
        /// <summary>
        /// Kept in step with the system by UpdateHardwareDevices; it always ends up containing the
        /// virtual keyboard, and each handle appears at most once.
        /// </summary>
        private readonly List<HardwareKeyboardDevice> hardwareDevices = new List<HardwareKeyboardDevice>();
        /// <summary>
        /// The UI stopwatch keeps running while keys arrive less than 2.5 seconds apart; a longer
        /// pause stops it.
        /// </summary>
        private readonly TimeSpan uiStopwatchTimeout = TimeSpan.FromMilliseconds(2500);

        /// <summary>
        /// Created on the UI thread by SubscribeLowLevel and set back to null by
        /// UnsubscribeLowLevel; RunUiDelayTask refuses to run while it is null.
        /// </summary>
        private DispatchWindow dispatchWindow;
        private bool disposed;
        private bool inited;
        private bool isRemoteSession;
        /// <summary>
        /// Dirty flags: they are set when something changes and cleared by the async notifiers, so
        /// several changes close together raise one event.
        /// </summary>
        private bool configChanged;
        private bool hardwareDevicesChanged;
        /// <summary>
        /// Cancellation sources of pending stopwatch-stop delays; StartOrProlongUiStopwatch cancels
        /// all of them before adding one, so at most one stays live.
        /// </summary>
        private List<CancellationTokenSource> uiStopwatchCtsList = new List<CancellationTokenSource>();
        /// <summary>
        /// Handle of the running UI stopwatch; disposing it stops the stopwatch, and null means
        /// none is running.
        /// </summary>
        private IDisposable uiStopwatchToken;
        /// <summary>
        /// When false, keyboard messages are never swallowed and SendKeys returns without injecting
        /// anything.
        /// </summary>
        private bool blockOnHold;

        #endregion

        #region Constructors and Destructors

        private KeyboardInputService()
        {
        }

        #endregion

        #region Public Properties

        public bool BlockOnHold { get { return blockOnHold; } set { blockOnHold = value; } }

        #endregion

        #region Public Events

        public event EventHandler<EventArgs<IRawInputItem>> RawInputReceived;

        public event EventHandler<EventArgs<RawMouse>> RawMouseReceived;

        /// <summary>
        /// Raised for keyboard messages that were not swallowed and for each input reinjected by
        /// SendKeys.
        /// </summary>
        public event EventHandler<EventArgs<IRawInputItem>> KeyPressed;

        /// <summary>
        /// Raised on a thread-pool task by OnHardwareDevicesChangedAsync, with a snapshot copy of
        /// the device list.
        /// </summary>
        public event EventHandler<EventArgs<IReadOnlyList<IHardwareKeyboardDevice>>> HardwareDevicesChanged;

        /// <summary>
        /// Raised on a thread-pool task, and only when the configChanged flag was still set when
        /// the task ran.
        /// </summary>
        public event EventHandler<EventArgs<IReaderDevicesConfig>> ConfigChanged;

        public event EventHandler<EventArgs<ReaderDevice>> ReaderDeviceFound;

        #endregion

        #region Public Propertis

        /// <summary>
        /// Lazily created without taking the lock; after Dispose the field is null again, so the
        /// next access returns a new instance that needs Configurate.
        /// </summary>
        public static KeyboardInputService Instance
        {
            get { return instance ?? (instance = new KeyboardInputService()); }
        }

        /// <summary>
        /// Set by Configurate; UpdateHardwareDevices and CheckUsbReconnected read it without a null
        /// check, so configuration must come before any device update.
        /// </summary>
        public IReaderDevicesConfig ReaderDevicesConfig { get; private set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Конфигурирование сервиса
        /// </summary>
        /// <param name="readerDevicesConfig"></param>
        /// <param name="toBlockOnHold"></param>
        public void Configurate(IReaderDevicesConfig readerDevicesConfig, bool toBlockOnHold)
        {
            // Configuration, device refresh and the first reset happen as one step under the lock,
            // so raw input handlers never see a half-applied config.
            lock (gate)
            {
                blockOnHold = toBlockOnHold;
                if (disposed)
                {
                    throw new InvalidOperationException("disposed");
                }

                // Only the first call schedules the low-level subscription; the dispatch window
                // has to be created on the UI thread, so it is queued there instead of being built
                // here.
                if (!inited)
                {
                    Log.Info("Keyboard input service inited");

                    UiDispatcher.ExecuteAsync(() => { 
                        // The queued action may run after Dispose, so it rechecks the flag under
                        // the lock before creating the window.
                        lock (gate)
                        {
                            if (disposed)
                                return;

                            SubscribeLowLevel();
                        }
                    });
                }

                // ValidateConfig removes invalid reader devices from this same list in place, so
                // the stored config holds only devices that passed validation.
                ReaderDevicesConfig = readerDevicesConfig;
                ValidateConfig(ReaderDevicesConfig);
                LogConfig();

                // Maps hardware keyboards to the freshly validated readers and may raise device
                // and config events.
                UpdateHardwareDevices();

                // The first configuration also resets every device and samples isRemoteSession;
                // later calls keep current holds and keyboard state.
                if (!inited)
                {
                    ResetAllDevices();
                    inited = true;
                }
            }

            // Forces a ConfigChanged event after every Configurate call, even when nothing in the
            // config differs.
            configChanged = true;
            OnConfigChangedAsync();
        }

        /// <summary>
        /// Подписка на кавиатуру(или считыватель)
        /// </summary>
        private void SubscribeLowLevel()
        {
            // Idempotent: a second call keeps the existing window and its handlers.
            if (dispatchWindow != null)
                return;

            dispatchWindow = new DispatchWindow();
            dispatchWindow.RawInputReceived += DispatchWindow_RawInputReceived;
            dispatchWindow.KeyboardMessageReceived += DispatchWindow_KeyboardMessageReceived;
            dispatchWindow.HardwareDevicesChanged += DispatchWindow_HardwareDevicesChanged;
            // Session switches, such as workstation lock, reset all devices through
            // SystemEvents_SessionSwitch.
            SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;
        }

        /// <summary>
        /// Отписка от кавиатуры
        /// </summary>
        private void UnsubscribeLowLevel()
        {
            // Safe to call when nothing was subscribed; it undoes exactly what SubscribeLowLevel
            // attached.
            if (dispatchWindow == null) return;
            
            dispatchWindow.RawInputReceived -= DispatchWindow_RawInputReceived;
            dispatchWindow.KeyboardMessageReceived -= DispatchWindow_KeyboardMessageReceived;
            dispatchWindow.HardwareDevicesChanged -= DispatchWindow_HardwareDevicesChanged;
            // Handlers are detached before the window is disposed, so no event reaches this
            // service during teardown.
            dispatchWindow.Dispose();
            dispatchWindow.ReleaseHandle();
            dispatchWindow = null;
            SystemEvents.SessionSwitch -= SystemEvents_SessionSwitch;
        }

        /// <summary>
        /// Проверка конфигурации на валидность
        /// </summary>
        /// <param name="readerDevicesConfig"></param>
        private static void ValidateConfig(IReaderDevicesConfig readerDevicesConfig)
        {
            // Removes, in place, every reader whose track filter cannot be built
            // (ArgumentException) or whose KeyboardEvent prefix or suffix fails validation
            // (BrarovoException); other exception types propagate to Configurate.
            int removed = readerDevicesConfig.KeyboardDevices.RemoveAll(readerDevice =>
            {
                try
                {
                    // The matcher is built only to test the filter; the result is discarded.
                    TrackFilterMatcher.CreateFrom(readerDevice);
                }
                catch (ArgumentException e)
                {
                    Log.Error("Invalid filter configuration for device=" + readerDevice.Name + " with message " + e.Message);
                    return true;
                }
                try
                {
                    // Prefix and suffix are checked only for devices set up by keyboard event;
                    // other setup methods skip this check.
                    if (readerDevice.SetupMethod == ReaderDeviceSetupMethod.KeyboardEvent)
                    {
                        KeyboardInputSerializer.Validate(readerDevice.Prefix);
                        KeyboardInputSerializer.Validate(readerDevice.Suffix);
                    }
                }
                catch (BrarovoException e)
                {
                    Log.Error("Invalid prefix/suffix configuration for device=" + readerDevice.Name + " with message " + e.Message);
                    return true;
                }
                return false;
            });
            if (removed > 0)
            {
                Log.Warn(removed > 0 ? string.Format("Removed from config: {0} devices", removed) : "Config loaded");
            }
        }

        /// <summary>
        /// Функция отладки
        /// </summary>
        private void LogConfig()
        {
            Log.Info("Keyboard service configurated with readers:");
            // Prefix and suffix are logged only in their masked form.
            ReaderDevicesConfig.KeyboardDevices.ForEach(
                item => Log.Info(
                    string.Format(
                        "KeyboardDevice: {0}, name={1}, type={2}, ",
                        item.DeviceId,
                        item.Name,
                        item.Type) +
                    "prefix=" + item.MaskedPrefix + ", suffix=" + item.MaskedSuffix));
            // The waiter lock device is logged only when it exists and has a non-empty port name.
            if (!string.IsNullOrEmpty(ReaderDevicesConfig.WaiterLockDevice?.WaiterLockPortName))
            {
                Log.Info(
                    string.Format(
                        "WaiterLockDevice: {0}, ",
                        ReaderDevicesConfig.WaiterLockDevice.Id) +
                    "name=" + ReaderDevicesConfig.WaiterLockDevice.Name + ", port=" + ReaderDevicesConfig.WaiterLockDevice.WaiterLockPortName);
            }
        }

        /// <summary>
        /// Отладка
        /// </summary>
        /// <param name="devices"></param>
        private static void LogHardwareDevices(IEnumerable<IHardwareKeyboardDevice> devices)
        {
            Log.Info("Hardware devices:");
            // Handles are written in hexadecimal, the same format the raw input trace uses, so log
            // lines can be matched.
            devices.ForEach(
                item => Log.Info(
                    String.Format(
                        "handle={0:X}, description={1}, hardwareId={2}",
                        item.Handle.ToInt64(),
                        item.DeviceDescription,
                        item.HardwareId)));
        }

        /// <summary>
        /// Обработчик реакции на заблокирование рабочей станции нажатием клавиш WIN+L и т.д.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            // Any session switch re-enumerates devices and resets all state, which discards every
            // hold buffer without resending it.
            Log.Debug("SystemEvents_SessionSwitch");
            lock (gate)
            {
                UpdateHardwareDevices();
                ResetAllDevices();
            }
        }

        /// <summary>
        /// Отписка от клавиатуры
        /// </summary>
        public void Dispose()
        {
            // Idempotent. The dispatch window is torn down only if Configurate ran; a subscription
            // still queued on the UI thread sees disposed and does nothing.
            lock (gate)
            {
                if (disposed)
                {
                    return;
                }

                if (inited)
                {
                    UnsubscribeLowLevel();
                }

                hardwareDevices.Clear();

                disposed = true;
                // Clearing the singleton lets Instance build a new service later.
                instance = null;
            }
            Log.Debug("Keyboard input service disposed");
        }
        /// <summary>
        /// Функция регистрации доступа
        /// </summary>
        /// <param name="sender">Устройство считывания</param>
        /// <param name="device">Аппаратная клавиатура</param>
        public void RegisterExclusiveAccess(object sender, IHardwareKeyboardDevice device)
        {
            // GetOrAddHardwareDevice may re-enumerate devices; a handle still unknown after that
            // is ignored.
            lock (gate)
            {
                var item = GetOrAddHardwareDevice(device.Handle);
                if (item == null) return; 

                // The most recent registration wins, replacing any earlier owner.
                item.ExclusiveAccessObject = sender;
            }
        }
        /// <summary>
        /// Функция отмены регистации доступа
        /// </summary>
        /// <param name="sender">Устройство считывания</param>
        /// <param name="device">Аппаратная клавиатура</param>
        public void UnRegisterExclusiveAccess(object sender, IHardwareKeyboardDevice device)
        {
            lock (gate)
            {
                var item = GetOrAddHardwareDevice(device.Handle);
                if (item == null) return;

                // Only the current owner can clear exclusive access; a call from another sender
                // leaves it unchanged.
                if (item.ExclusiveAccessObject == sender)
                {
                    item.ExclusiveAccessObject = null;
                }
            }
        }
        /// <summary>
        /// Перечисление устройств
        /// </summary>
        /// <returns></returns>
        public IReadOnlyList<IHardwareKeyboardDevice> EnumerateHardwareKeyboardDevices()
        {
            lock (gate)
            {
                // Refreshes the device list first and returns a copy, so callers can iterate
                // without holding the lock.
                UpdateHardwareDevices();
                return hardwareDevices.ToList();
            }
        }
        /// <summary>
        /// Буфер ввода
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        public IReadOnlyList<IRawInputItem> GetHoldBuffer(object sender, IHardwareKeyboardDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            lock (gate)
            {
                // The cast requires the HardwareKeyboardDevice type returned by this service; any
                // other IHardwareKeyboardDevice implementation throws InvalidCastException.
                return ((HardwareKeyboardDevice)device).GetHoldBuffer(sender);
            }
        }
        /// <summary>
        /// Удержание последнего полученного ввода
        /// </summary>
        /// <param name="sender"></param>
        public void HoldInput(object sender)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            lock (gate)
            {
                if (disposed)
                {
                    return;
                }

                // Acts on the last non-injected input received from any device, not on an input
                // chosen by the sender.
                var input = buffer.LastNonInjectedReceivedInput;
                var device = GetOrAddHardwareDevice(input.HardwareKeyboardDevice.Handle);
                if (device == null) return;

                // When the paired press or release of this input was already handled, its handlers
                // are copied onto this input and the hold is refused, so both halves of the key
                // are treated alike.
                if (input.ReverseInput != null && input.ReverseInput.Handlers.Any())
                {
                    foreach (var item in input.ReverseInput.Handlers)
                    {
                        if (!input.Handlers.Contains(item))
                        {
                            input.Handlers.Add(item);
                        }
                    }
                    if (Log.Logger.IsEnabledFor(Level.Trace))
                    {
                        Log.Trace(
                            string.Format("HoldInput input.id={0} sender={1}, ", input.Id, sender) +
                            string.Format("rejected: matchingDownInput.Id={0}", input.ReverseInput.Id));
                    }
                    return;
                }

                // device.HasAccess decides whether the sender may hold input from this keyboard; a
                // refusal throws instead of ignoring the call.
                if (!device.HasAccess(sender))
                {
                    throw new InvalidOperationException("This input is not accessible");
                }

                // Read only for the trace message below.
                var first = device.HoldBuffer.FirstOrDefault();
                if (Log.Logger.IsEnabledFor(Level.Trace))
                {
                    Log.Trace(
                        string.Format("HoldInput input.id={0},", input.Id) +
                        string.Format("first.Id={0} sender={1}", first?.Id, sender));
                }

                // Each sender that holds the input is recorded, but the input is queued only once,
                // so it stays in the buffer until every holder has released it.
                input.Holders.Add(sender);
                if (!device.HoldBuffer.Contains(input))
                {
                    device.HoldBuffer.Enqueue(input);
                }
            }
        }
        /// <summary>
        /// Снятие захвата клавиатуры
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="lastRawInput"></param>
        /// <param name="handled"></param>
        /// <param name="readerDevice"></param>
        public void ReleaseInput(object sender, IRawInputItem lastRawInput, bool handled, ReaderDevice readerDevice)
        {
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }
            lock (gate)
            {
                if (disposed)
                {
                    return;
                }

                if (Log.Logger.IsEnabledFor(Level.Trace))
                {
                    Log.Trace(string.Format("ReleaseInput input.id={0}, handled={1}", lastRawInput.Id, handled));
                }

                var device = GetOrAddHardwareDevice(lastRawInput.HardwareKeyboardDevice.Handle);
                if (device == null) return;

                // Walks the hold queue from the oldest input up to and including lastRawInput.
                // Each visited input gets the reader device, gains the sender as handler when
                // handled, and loses the sender as holder. If lastRawInput is not queued, the
                // whole queue is processed.
                foreach (var item in device.HoldBuffer)
                {
                    item.ReaderDevice = readerDevice;
                    if (handled)
                    {
                        if (!item.Handlers.Contains(sender))
                        {
                            item.Handlers.Add(sender);
                        }
                    }
                    item.Holders.Remove(sender);
                    if (item == lastRawInput)
                    {
                        break;
                    }
                }
                // Inputs that now have no holders are dropped or queued for reinjection.
                ResendAvailableInputs(device);
            }
        }

        /// <summary>
        /// Keyboard readers are added to the config under the lock; a waiter lock device replaces
        /// the current one. Any device type then saves the config and re-runs Configurate, whose
        /// validation may remove the new reader again, before ReaderDeviceFound is raised
        /// asynchronously.
        /// </summary>
        public void NotifyDeviceFound(object sender, ReaderDevice device)
        {
            var keyboardReaderDevice = device as KeyboardReaderDevice;
            if (keyboardReaderDevice != null)
            {
                lock (gate)
                {
                    ReaderDevicesConfig.KeyboardDevices.Add(keyboardReaderDevice);
                }
            }
            else
            {
                var waiterLockDevice = device as WaiterLockDevice;
                if (waiterLockDevice != null)
                {
                    ReaderDevicesConfig.WaiterLockDevice = waiterLockDevice;
                }
            }
            ReaderDevicesConfig.Save();
            Configurate(ReaderDevicesConfig, blockOnHold);
            OnReaderDeviceFoundAsync(device);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Обработка полученного ввода с клавиатуры
        /// </summary>
        /// <param name="input"></param>
        private void RawInputReceivedHandler(RawInputItem input)
        {
            // Flushes any pending reinjection first, so queued keys reach the system before this
            // newer key is processed.
            ResendRawInput();
            lock (gate)
            {
                if (disposed)
                {
                    return;
                }

                // With no foreground window, every device is reset and the input is dropped.
                if (IsNullForegroundWindow())
                {
                    ResetAllDevices();
                    Log.Debug("No active window");
                    return;
                }

                // Mouse button codes reported through the keyboard path are ignored.
                if (Keys.IsMouseVirtualKeyCode(input.VirtualKeyCodeInCurrentLayout))
                {
                    return;
                }

                // Input from a handle that is still unknown after re-enumeration is dropped.
                var device = GetOrAddHardwareDevice(input.DeviceHeader);
                if (device == null) return;

                RawInputItem reverseInput;
                // A real key release reported on the virtual keyboard is reassigned to the
                // physical device whose last input was the matching press, so both halves are
                // charged to the same keyboard.
                if (!input.IsInjected && !input.IsKeyDown && device.IsVirtual &&
                    TryFindReverseInputOnAnotherDeviceWorkaround(input, out reverseInput))
                {
                    device = reverseInput.Device;
                    input.DeviceHeader = reverseInput.DeviceHeader;
                }
                input.Device = device;

                // Only real input changes keyboard state. Toggle modifiers from the main thread
                // state are copied to every device, so all devices agree on lock keys.
                if (!input.IsInjected)
                {
                    MainThreadKeyboardState.Instance.ProcessInput(input);
                    device.UpdateKeyboardState(input);
                    foreach (var item in hardwareDevices)
                    {
                        item.KeyboardState.CopyToggleModifiersFrom(MainThreadKeyboardState.Instance.Modifiers);
                    }
                    // Every real input is registered for pairing; a release looks up its press and
                    // both sides get a ReverseInput link to each other.
                    buffer.EnqueueReverseInput(input);
                    if (!input.IsKeyDown)
                    {
                        input.ReverseInput = buffer.DequeueReverseInput(input);
                        if (input.ReverseInput != null)
                        {
                            input.ReverseInput.ReverseInput = input;
                        }
                    }
                }

                input.IsKeyboardFocusActive = GetIsKeyboardFocusActive();
                // Without keyboard focus, presses and releases for which IsNoToggleModifier is
                // false are dropped; only releases with IsNoToggleModifier true continue.
                if (!input.IsKeyboardFocusActive && (input.IsKeyDown || !input.IsNoToggleModifier))
                {
                    return;
                }

                // Registers the window message this raw input should later produce, so
                // DispatchWindow_KeyboardMessageReceived can match it.
                buffer.EnqueueExpectedMessages(input);

                // Injected input never reaches holds or events. It takes modifiers from its own
                // injection record, else from the last injected input, else none.
                if (input.IsInjected)
                {
                    var injectedInput = buffer.DequeueInjectedInput(input);
                    if (injectedInput != null)
                    {
                        input.DeviceModifiers = injectedInput.DeviceModifiers;
                        input.MainThreadModifiers = injectedInput.MainThreadModifiers;
                        return;
                    }
                    if (buffer.LastInjectedInput != null)
                    {
                        input.DeviceModifiers = buffer.LastInjectedInput.DeviceModifiers;
                        input.MainThreadModifiers = buffer.LastInjectedInput.MainThreadModifiers;
                        return;
                    }
                    input.DeviceModifiers = KeyModifiers.None;
                    input.MainThreadModifiers = KeyModifiers.None;
                    return;
                }

                // Each real key keeps the UI stopwatch running; its elapsed time and id are stored
                // for TryGetUiIntervalInMilliseconds.
                StartOrProlongUiStopwatch(uiStopwatchTimeout);
                long uiStopwatchId;
                input.UiStopwatchElapsed = dispatchWindow.GetUiElapsedMilliseconds(out uiStopwatchId);
                input.UiStopwatchId = uiStopwatchId;
                // Translation uses this device's own keyboard state, so modifiers pressed on
                // another keyboard do not change the character.
                input.TranslatedInput = MessageTranslator.Translate(input, device.KeyboardState);
                input.UpdateStateFromDevice();

                if (Log.Logger.IsEnabledFor(Level.Trace))
                {
                    Log.Trace(
                        string.Format("WM_INPUT: id={0}, keyboard={1:X}, scanCode={2}, ", input.Id, input.Device.Handle.ToInt64(), input.ScanCode) +
                        string.Format("virtualCode={0}({1}), ", input.VirtualKeyCodeInCurrentLayout, (int)input.VirtualKeyCodeInCurrentLayout) +
                        string.Format("virtualKeyCodeInDefaultLayout={0}({1}), ", input.VirtualKeyCodeInDefaultLayout, (int)input.VirtualKeyCodeInDefaultLayout) +
                        string.Format("PressedKeysCount={0}, ", input.PressedKeysCount) +
                        (input.AsciiChar != 0 ? string.Format("asciiChar={0}({1}), ", input.AsciiChar, (char)input.AsciiChar) : string.Empty) +
                        (input.UnicodeChar != 0 ? string.Format("unicodeChar={0}({1}), ", input.UnicodeChar, (char)input.UnicodeChar) : string.Empty) +
                        string.Format("deviceModifiers={0}, ", input.DeviceModifiers) +
                        string.Format("mainThreadModifiers={0}, ", input.MainThreadModifiers) +
                        "state=" + (input.IsKeyDown ? "Down" : "Up") + ", " +
                        string.Format("CharCode={0}, ", input.TranslatedInput.CharCode != 0 ? input.TranslatedInput.CharCode : '_') +
                        string.Format("isLeft={0}, isExtended={1}, ", input.IsLeftKey, input.IsBitE0Set) +
                        string.Format("extraInfo={0}", input.ExtraInfo));
                }

                // If the device already holds input or a resend is running, the newest received
                // input joins the queue, so later keys cannot overtake held ones.
                HoldIfBufferNotEmpty(input);
                // A release whose press was blocked is blocked too, so the system never sees a
                // lone key-up.
                if (input.ReverseInput != null && input.ReverseInput.Blocked)
                {
                    input.Blocked = true;
                }
            }
            // Subscribers, timeouts and release run outside the lock; ResendAvailableInputs takes
            // the lock again itself.
            OnRawInputReceived(input);
            ScheduleUpdateAfterTimeouts(input);
            ResendAvailableInputs(input.Device);
        }

        /// <summary>
        /// Обработка полученного ввода с мыши
        /// </summary>
        /// <param name="rawMouse"></param>
        private void RawMouseInputReceivedHandler(RawMouse rawMouse)
        {
            // Subscribers see the mouse event before any held keys are released.
            OnRawMouseReceived(rawMouse);
            List<HardwareKeyboardDevice> devices;
            lock (gate)
            {
                // Picks devices whose held inputs all translate to no character, including devices
                // with an empty queue, and lets those inputs be interrupted so a mouse action can
                // release them.
                devices = hardwareDevices
                    .Where(device => device.HoldBuffer.All(input => input.TranslatedInput.CharCode == '\0'))
                    .ToList();
                foreach (var device in devices)
                {
                    foreach (var input in device.HoldBuffer)
                    {
                        input.CanInterruptInput = true;
                    }
                }
            }
            // Released outside this lock block; each call locks on its own.
            foreach (var device in devices)
            {
                ResendAvailableInputs(device);
            }
        }

        private void DispatchWindow_RawInputReceived(object sender, EventArgs<IntPtr> e)
        {
            NativeRawInput nativeRawInput;
            // e.Value is a raw input handle; input that cannot be read is ignored.
            if (!RawInputItem.GetNativeRawInput(e.Value, out nativeRawInput))
            {
                return;
            }

            RawInputItem keyboardInput;
            // Keyboard data is tried first, then mouse data; any other raw input type is ignored.
            if (RawInputItem.GetKeyboardInput(nativeRawInput, out keyboardInput))
            {
                RawInputReceivedHandler(keyboardInput);
                return;
            }

            RawMouse rawMouse;
            if (RawInputItem.GetMouseInput(nativeRawInput, out rawMouse))
            {
                RawMouseInputReceivedHandler(rawMouse);
            }
        }

        private void DispatchWindow_KeyboardMessageReceived(object sender, KeyboardMessageEventArgs e)
        {
            // Pending reinjections are flushed before this message is matched.
            ResendRawInput();
            RawInputItem input;
            // A Unicode packet that is an echo of reinjection is consumed here. Any other packet
            // has no raw input, so one is built from the message, run through the raw handler, and
            // then matched below like any other message.
            if (e.VirtualCode == VkPacket)
            {
                if (buffer.TryDequeueInjectedInput(e) != null)
                {
                    return;
                }
                input = RawInputItem.CreateFromUnicodePacket(e);
                RawInputReceivedHandler(input);
            }

            // Matches the message to the raw input that announced it. If there is none, the input
            // is built from the message itself and run through the raw handler, which registers
            // it, and matching is tried once more; a second miss drops the message.
            input = buffer.DequeueExpectedMessages(e);
            if (input == null)
            {
                input = RawInputItem.CreateFromMessage(e);
                RawInputReceivedHandler(input);
                input = buffer.DequeueExpectedMessages(e);
                if (input == null)
                {
                    return;
                }
            }

            lock (gate)
            {
                // An echo of reinjection restores the main thread modifiers recorded at injection
                // time and is never blocked.
                if (input.ExtraInfo == InjectedInputExtraInfo)
                {
                    SetThreadModifiers(input.MainThreadModifiers);
                    return;
                }

                bool isHoldBufferEmpty = !GetHoldBuffer(null, input.HardwareKeyboardDevice).Any();
                // With blocking on, the message is swallowed when this keyboard still holds input,
                // a resend is running, or a reader already handled the input.
                if (blockOnHold && (!isHoldBufferEmpty || buffer.IsResendInProgress() || input.Handlers.Any()))
                {
                    // CanBlockInput decides whether this input may be swallowed; its paired press
                    // or release is marked too, so both halves are treated the same way.
                    if (input.CanBlockInput)
                    {
                        input.Blocked = true;
                        if (input.ReverseInput != null)
                        {
                            input.ReverseInput.Blocked = true;
                        }
                    }
                    // Blocked may already be set during raw processing, in which case the message
                    // is swallowed even when CanBlockInput is false.
                    if (input.Blocked)
                    {
                        e.Handled = true;
                        // After swallowing, thread modifiers go back to the last injected state,
                        // so a swallowed Shift or Ctrl does not stay pressed for the application.
                        SetThreadModifiers(buffer.LastInjectedInput?.MainThreadModifiers ?? KeyModifiers.None);
                    }
                }
            }

            // Only messages that were not swallowed are reported as KeyPressed.
            ResendAvailableInputs(input.Device);
            if (!e.Handled)
            {
                OnKeyPressed(input);
            }
        }

        private void DispatchWindow_HardwareDevicesChanged(object sender, EventArgs e)
        {
            lock (gate)
            {
                // The device list is refreshed under the lock, as in every other caller of
                // UpdateHardwareDevices.
                UpdateHardwareDevices();
            }
        }

        /// <summary>
        /// Отметка таймаутов ввода по истечении интервалов
        /// </summary>
        /// <param name="input"></param>
        private void ScheduleUpdateAfterTimeouts(RawInputItem input)
        {
            lock (gate)
            {
                if (disposed)
                {
                    return;
                }

                // After 300 ms on the UI thread, an input whose window message never arrived is
                // marked timed out and its device's hold queue is re-checked; an input whose
                // message arrived is left alone.
                RunUiDelayTask(MessageTimedOutInMs, CancellationToken.None)
                    .ContinueWith(_ =>
                    {
                        lock (gate)
                        {
                            if (input.MessageReceived)
                            {
                                return;
                            }
                            input.MessageTimedOut = true;
                        }
                        ResendAvailableInputs(input.Device);
                    }, TaskContinuationOptions.NotOnCanceled);

                // After 1500 ms the input can no longer serve as the partner in
                // TryFindReverseInputOnAnotherDeviceWorkaround.
                RunUiDelayTask(KeyboardChangedTimeoutInMs, CancellationToken.None)
                    .ContinueWith(_ =>
                    {
                        lock (gate)
                        {
                            input.KeyboardChangedTimedOut = true;
                        }
                    }, TaskContinuationOptions.NotOnCanceled);
            }
        }

        private static void SetThreadModifiers(KeyModifiers modifiers)
        {
            // Reads all 256 key states, overwrites only the modifier entries, and writes the array
            // back, so other keys keep their state; the static array is reused between calls.
            WinApi.GetKeyboardState(keyboardState);
            KeyboardState.ModifiersToKeyboardState(modifiers, ref keyboardState);
            WinApi.SetKeyboardState(keyboardState);
        }

        /// <summary>
        /// Повторная отправка нажатий в систему
        /// </summary>
        /// <param name="inputs"></param>
        private void SendKeys(IReadOnlyList<RawInputItem> inputs)
        {
            // Does nothing when blocking is off or the list is empty.
            if (!blockOnHold)
            {
                return;
            }
            if (!inputs.Any())
            {
                return;
            }

            // One INPUT structure per item; all of them go to the system in a single SendInput
            // call below.
            var sendInputs = new SendInputStruct[inputs.Count];
            for (int i = 0; i < inputs.Count; i++)
            {
                sendInputs[i].Type = InputKeyboard;
                sendInputs[i].InputUnion.KeyboardInput.Time = 0;
                sendInputs[i].InputUnion.KeyboardInput.Flags = 0;
                if (!inputs[i].IsKeyDown)
                {
                    // Flags start at zero each time, so a key press is sent without the key-up
                    // bit.
                    sendInputs[i].InputUnion.KeyboardInput.Flags |= KeyEventKeyUp;
                }
                // Every injected input carries the tag, so its echo is recognized in both the raw
                // input and the message handlers.
                sendInputs[i].InputUnion.KeyboardInput.ExtraInfo = new IntPtr(InjectedInputExtraInfo);
                // Unicode packets are replayed as Unicode events, with the character in the scan
                // code field and no virtual key. Other keys keep their scan code and virtual key,
                // with the extended flag for E0-prefixed keys.
                if ((int)inputs[i].VirtualKeyCodeInCurrentLayout == VkPacket)
                {
                    sendInputs[i].InputUnion.KeyboardInput.ScanCode = inputs[i].UnicodeChar;
                    sendInputs[i].InputUnion.KeyboardInput.VirtualCode = 0;
                    sendInputs[i].InputUnion.KeyboardInput.Flags |= KeyEventUnicode;
                }
                else
                {
                    sendInputs[i].InputUnion.KeyboardInput.ScanCode = inputs[i].ScanCode;
                    sendInputs[i].InputUnion.KeyboardInput.VirtualCode = inputs[i].VirtualKeyCodeInCurrentLayout;
                    if (inputs[i].IsBitE0Set)
                    {
                        sendInputs[i].InputUnion.KeyboardInput.Flags |= KeyEventExtendedKey;
                    }
                }
                if (Log.Logger.IsEnabledFor(Level.Trace))
                {
                    Log.Trace(string.Format("SendInput id={0}", inputs[i].Id));
                }
                // KeyPressed is raised for every input before any of them is actually injected.
                OnKeyPressed(inputs[i]);
            }

            var lastInput = inputs.Last();
            // One SendInput call inserts the whole batch in order, without other keyboard or mouse
            // input in between.
            WinApi.SendInput((uint)inputs.Count, sendInputs, Marshal.SizeOf(typeof(SendInputStruct)));
            // If the batch ends with such a key, the thread modifiers are set to those recorded
            // for it, so the application sees the modifier state of the last replayed key.
            if (lastInput.IsNoToggleModifier)
            {
                SetThreadModifiers(lastInput.MainThreadModifiers);
            }
        }

        private void ResendRawInput()
        {
            // Reinjection always runs on the UI thread: directly when already there, otherwise
            // queued without waiting.
            if (UiDispatcher.CheckAccess())
            {
                ResendRawInputMainThread();
                return;
            }
            UiDispatcher.ExecuteAsync(ResendRawInputMainThread);
        }

        private void ResendRawInputMainThread()
        {
            // Taking the queued inputs also records them as injected, so their echoes are matched
            // and not treated as new input.
            var inputs = buffer.DequeueInputsForResendAndEnqueueInjected();
            SendKeys(inputs);
        }

        private void HoldIfBufferNotEmpty(RawInputItem input)
        {
            var queue = input.Device.HoldBuffer;
            // Input that is already queued is not added again.
            if (queue.Contains(input))
            {
                return;
            }
            if (queue.Any() || buffer.IsResendInProgress())
            {
                input.Device.HoldBuffer.Enqueue(buffer.LastReceivedInput);
            }
        }

        /// <summary>
        /// Освобождение из буфера удержания ввода, который больше никем не удерживается
        /// </summary>
        /// <param name="device"></param>
        private void ResendAvailableInputs(HardwareKeyboardDevice device)
        {
            // Repeats until the queue is empty or nothing more can leave. Example: queue [A
            // handled, B unhandled with message received and CanInterruptInput, C held]. First
            // pass: not-held prefix [A,B], A is dropped. Second pass: B is ready and is dequeued,
            // and it is queued for reinjection only if Blocked. Third pass: C is held, so the
            // method returns. Each return leaves the whole method, so the resend at the end runs
            // only when the queue is emptied.
            lock (gate)
            {
                do
                {
                    // Only the leading run of unheld inputs is considered, which keeps the
                    // original order: nothing behind a held input can leave.
                    var notHeldInputs = device.HoldBuffer.TakeWhile(item => !item.Holders.Any()).ToArray();
                    if (!notHeldInputs.Any())
                    {
                        return;
                    }

                    // Handled inputs at the front are simply dropped; a reader consumed them, so
                    // they are not replayed.
                    var handledCount = notHeldInputs.TakeWhile(item => item.Handlers.Any()).Count();
                    for (int i = 0; i < handledCount; i++)
                    {
                        device.HoldBuffer.Dequeue();
                    }

                    if (handledCount <= 0)
                    {
                        // Takes the front inputs that nobody handled and whose message arrived or
                        // timed out, then trims the tail back to the last input that may
                        // interrupt. Example: [B can, D cannot] becomes [B]; D waits.
                        var readyInputs = notHeldInputs
                            .TakeWhile(item => !item.Handlers.Any() && (item.MessageReceived || item.MessageTimedOut))
                            .Reverse()
                            .SkipWhile(item => !item.CanInterruptInput)
                            .Reverse()
                            .ToArray();
                        if (!readyInputs.Any())
                        {
                            return;
                        }

                        for (int i = 0; i < readyInputs.Length; i++)
                        {
                            device.HoldBuffer.Dequeue();
                        }

                        // Only blocked inputs are replayed; the rest already reached the
                        // application as normal messages.
                        var blockedInputs = readyInputs.Where(item => item.Blocked).ToList();
                        buffer.EnqueueInputsForResend(blockedInputs);
                    }
                } while (device.HoldBuffer.Any());
            }
            ResendRawInput();
        }

        private HardwareKeyboardDevice GetOrAddHardwareDevice(IntPtr deviceHeader)
        {
            // An unknown handle triggers a full re-enumeration before the lookup. SingleOrDefault
            // relies on UpdateHardwareDevices keeping handles unique.
            if (hardwareDevices.All(item => item.Handle != deviceHeader))
            {
                UpdateHardwareDevices();
            }
            return hardwareDevices.SingleOrDefault(item => item.Handle == deviceHeader);
        }

        /// <summary>
        /// Обновление списка устройств
        /// </summary>
        private void UpdateHardwareDevices()
        {
            var handles = HardwareKeyboardDevice.EnumerateDeviceHandles();

            // Physical devices whose handle vanished are removed; the virtual keyboard is never
            // removed here.
            var removed = hardwareDevices.RemoveAll(hardwareKeyboard => !hardwareKeyboard.IsVirtual && handles.All(handle => handle.HeaderPtr != hardwareKeyboard.Handle));
            hardwareDevicesChanged |= removed > 0;

            foreach (var handle in handles)
            {
                if (!hardwareDevices.Any(item => item.Handle == handle.HeaderPtr))
                {
                    var hardwareDevice = HardwareKeyboardDevice.FromHandle(handle.HeaderPtr);

                    hardwareDevices.Add(hardwareDevice);
                    hardwareDevicesChanged = true;
                }
            }

            // The shared virtual keyboard is added once and stays in the list.
            if (hardwareDevices.All(item => item.Handle != HardwareKeyboardDevice.VirtualKeyboard.Handle))
            {
                hardwareDevices.Add(HardwareKeyboardDevice.VirtualKeyboard);
                hardwareDevicesChanged = true;
            }

            // Only outside remote sessions: auto-configured readers, except the RDP device id,
            // that match no connected hardware are removed from the config.
            if (!isRemoteSession)
            {
                var removedReaderDevices = ReaderDevicesConfig.KeyboardDevices.RemoveAll(readerDevice => readerDevice.DeviceId != HardwareKeyboardDevice.RdpDeviceHardwareId && readerDevice.IsAutoSettings && 
                    hardwareDevices.All(hardwareDevice => !hardwareDevice.IsConnectedTo(readerDevice.DeviceId)));
                configChanged |= removedReaderDevices > 0;
            }

            // For a reader whose id matches no device by HardwareId or OldHardwareId, the same HID
            // device under a new id is looked for, and the reader's id is stored as that device's
            // OldHardwareId; CheckUsbReconnected then moves the reader to the new id.
            foreach (var readerDevice in ReaderDevicesConfig.KeyboardDevices)
            {
                var hardwareDevice = hardwareDevices.FirstOrDefault(item => item.HardwareId == readerDevice.DeviceId || item.OldHardwareId == readerDevice.DeviceId);
                if (hardwareDevice == null)
                {
                    hardwareDevice =
                        hardwareDevices.FirstOrDefault(item => item.IsTheSameHidDevice(readerDevice.DeviceId));
                    if (hardwareDevice != null)
                    {
                        hardwareDevice.OldHardwareId = readerDevice.DeviceId;
                        hardwareDevicesChanged = true;
                    }
                }
            }

            // Recomputes each device's connected readers. Type None counts as keyboard, any other
            // type as reader; the All flags stay false when nothing is connected.
            foreach (var hardwareDevice in hardwareDevices)
            {
                hardwareDevice.ConnectedDevices = ReaderDevicesConfig.KeyboardDevices
                    .Where(readerDevice => hardwareDevice.IsConnectedTo(readerDevice.DeviceId)).ToList();
                hardwareDevice.IsReadersAll = hardwareDevice.ConnectedDevices.Any() && 
                    hardwareDevice.ConnectedDevices.All(device => device.Type != ReaderDeviceType.None);
                hardwareDevice.IsReadersAny = hardwareDevice.ConnectedDevices.Any(device => device.Type != ReaderDeviceType.None);

                hardwareDevice.IsKeyboardsAll = hardwareDevice.ConnectedDevices.Any() &&
                    hardwareDevice.ConnectedDevices.All(device => device.Type == ReaderDeviceType.None);
                hardwareDevice.IsKeyboardAny = hardwareDevice.ConnectedDevices.Any(device => device.Type == ReaderDeviceType.None);
            }

            // The event task fires only if hardwareDevicesChanged is still set when it runs.
            OnHardwareDevicesChangedAsync();
            CheckUsbReconnected();

            if (configChanged)
            {
                OnConfigChangedAsync();
            }
        }

        /// <summary>
        /// Example: a reader with DeviceId A has no device whose HardwareId is A, but a device with
        /// OldHardwareId A and HardwareId B exists; the reader's DeviceId becomes B and the config
        /// is saved once after the loop.
        /// </summary>
        private void CheckUsbReconnected()
        {
            bool dirty = false;
            foreach (var readerDevice in ReaderDevicesConfig.KeyboardDevices)
            {
                var hardwareDevice = hardwareDevices.FirstOrDefault(item => item.HardwareId == readerDevice.DeviceId);
                if (hardwareDevice == null)
                {
                    HardwareKeyboardDevice reconnectedHardwareDevice = hardwareDevices.FirstOrDefault(item => item.OldHardwareId == readerDevice.DeviceId);
                    if (reconnectedHardwareDevice != null)
                    {
                        Log.Debug("Usb reconnected, hardwareId=" + readerDevice.DeviceId + ", oldHardwareId=" + reconnectedHardwareDevice.OldHardwareId);
                        readerDevice.DeviceId = reconnectedHardwareDevice.HardwareId;
                        dirty = true;
                    }
                }
            }
            if (dirty)
            {
                ReaderDevicesConfig.Save();
                configChanged = true;
            }
        }

        /// <summary>
        /// Событие: Получен ввод
        /// </summary>
        /// <param name="input"></param>
        private void OnRawInputReceived(IRawInputItem input)
        {
            RawInputReceived?.Invoke(this, new EventArgs<IRawInputItem>(input));
        }

        /// <summary>
        /// Событие: Получен ввод с мыши
        /// </summary>
        /// <param name="rawMouse"></param>
        private void OnRawMouseReceived(RawMouse rawMouse)
        {
            RawMouseReceived?.Invoke(this, new EventArgs<RawMouse>(rawMouse));
        }

        /// <summary>
        /// Событие: Нажата клавиша, разрешенная для обработки
        /// </summary>
        /// <param name="input"></param>
        private void OnKeyPressed(IRawInputItem input)
        {
            KeyPressed?.Invoke(this, new EventArgs<IRawInputItem>(input));
        }

        /// <summary>
        /// Событие: Конфиг поменялся
        /// </summary>
        private void OnConfigChangedAsync()
        {
            // Runs on the thread pool. The flag is tested and cleared under the lock, so
            // concurrent requests raise one event; the handler runs outside the lock.
            Task.Factory.StartNew(() =>
                {
                    lock (gate)
                    {
                        if (!configChanged)
                        {
                            return;
                        }

                        configChanged = false;
                    }
                    ConfigChanged?.Invoke(this, new EventArgs<IReaderDevicesConfig>(ReaderDevicesConfig));
                });
        }

        /// <summary>
        /// Событие: Список клавиатур изменился
        /// </summary>
        private void OnHardwareDevicesChangedAsync()
        {
            // The snapshot is taken under the lock; logging and handlers work on that copy.
            Task.Factory.StartNew(() =>
                {
                    IReadOnlyList<IHardwareKeyboardDevice> devices;
                    lock (gate)
                    {
                        if (!hardwareDevicesChanged)
                        {
                            return;
                        }

                        hardwareDevicesChanged = false;
                        devices = hardwareDevices.ToList();
                    }
                    LogHardwareDevices(devices);
                    HardwareDevicesChanged?.Invoke(this, new EventArgs<IReadOnlyList<IHardwareKeyboardDevice>>(devices));
                });
        }

        private void OnReaderDeviceFoundAsync(ReaderDevice device)
        {
            // Raised on the thread pool, so NotifyDeviceFound returns without waiting for
            // subscribers.
            Task.Factory.StartNew(
                () =>
                {
                    ReaderDeviceFound?.Invoke(this, new EventArgs<ReaderDevice>(device));
                });
        }

        /// <summary>
        /// Отправка нажатия клавиши SHIFT. Требуется, чтобы отпустить SHIFT, который был нажат магнитным считывателем.
        /// </summary>
        /// <param name="device">Устройство</param>
        private void ReleaseShift(HardwareKeyboardDevice device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            // Shift is cleared in both device and main thread state first, so the queued releases
            // carry modifiers without Shift.
            device.KeyboardState.ResetShiftModifier();
            MainThreadKeyboardState.Instance.ResetShiftModifier();
            // Two key-up inputs, left and right Shift, are queued for reinjection; SendKeys drops
            // them when blocking is off.
            var inputs = new List<RawInputItem>
            {
                new RawInputItem(
                    device.Handle,
                    42, // left shift
                    VirtualKeyCode.Shift,
                    false,
                    false)
                {
                    DeviceModifiers = device.KeyboardState.Modifiers,
                    MainThreadModifiers = MainThreadKeyboardState.Instance.Modifiers
                },
                new RawInputItem(
                    device.Handle,
                    54, // right shift
                    VirtualKeyCode.Shift,
                    false,
                    false)
                {
                    DeviceModifiers = device.KeyboardState.Modifiers,
                    MainThreadModifiers = MainThreadKeyboardState.Instance.Modifiers
                }
            };
            buffer.EnqueueInputsForResend(inputs);
            ResendRawInput();
        }

        private bool TryFindReverseInputOnAnotherDeviceWorkaround(RawInputItem input, out RawInputItem reverseInput)
        {
            reverseInput = null;
            // If the virtual keyboard itself still counts this key as pressed, the release belongs
            // to it and is not reassigned.
            if (HardwareKeyboardDevice.VirtualKeyboard.KeyboardState.PressedKeys.TryGetValue(input.VirtualKeyCodeInDefaultLayout, out var count) && count != 0)
            {
                return false;
            }
            // Looks only at the last received input of each physical keyboard; it must be the
            // opposite half of this key and younger than the 1500 ms keyboard-changed timeout.
            var matches = hardwareDevices
                .Where(item => !item.IsVirtual)
                .Select(item => item.ReceivedInputs.LastOrDefault())
                .Where(item =>
                    item != null &&
                    RawInputItem.IsReverse(item, input) &&
                    !item.KeyboardChangedTimedOut
                ).ToList();

            if (!matches.Any())
            {
                return false;
            }

            // When several keyboards match, the input with the highest Id is taken as the partner.
            reverseInput = matches.MaxBy(item => item.Id).FirstOrDefault();
            if (reverseInput == null)
            {
                return false;
            }

            if (Log.Logger.IsEnabledFor(Level.Trace))
            {
                Log.Trace(
                    string.Format("Changed device header to {0:X} for ", reverseInput.Device.Handle.ToInt64()) +
                    string.Format("input.Id={0}, reverseInput.Id={1}", input.Id, reverseInput.Id));
            }

            return true;
        }

        private static bool IsNullForegroundWindow()
        {
            // GetForegroundWindow returns zero when no window is in the foreground.
            return WinApi.GetForegroundWindow() == IntPtr.Zero;
        }

        #endregion

        #region Вспомогательный код

        #region Methods

        /// <summary>
        /// Восстановление всех устройств в изначальное состояние
        /// </summary>
        internal void ResetAllDevices()
        {
            lock (gate)
            {
                // Remote session state is sampled only here; UpdateHardwareDevices uses it to
                // decide whether missing auto-configured readers are pruned.
                isRemoteSession = WinApi.GetSystemMetrics(WinApi.SmRemotesession) != 0;
                MainThreadKeyboardState.Instance.Reset();
                foreach (var device in hardwareDevices)
                {
                    ResetDevice(device);
                }
                if (Log.Logger.IsEnabledFor(Level.Trace))
                {
                    Log.Trace(string.Format("ResetAllDevices - isRemoteSession={0}", isRemoteSession));
                }
            }
        }
        /// <summary>
        /// Сброс состояния клавиатуры
        /// </summary>
        /// <param name="device">Сбрасываемая клавиатура</param>
        internal void ResetDevice(HardwareKeyboardDevice device)
        {
            lock (gate)
            {
                // Shift is read before the reset clears it, so the code can still tell whether a
                // release has to be sent.
                bool isShift = (device.KeyboardState.Modifiers & KeyModifiers.Shift) != 0;
                device.KeyboardState.Reset();
                // Held inputs are dropped without being replayed; their holders and handlers are
                // cleared first.
                foreach (var input in device.HoldBuffer)
                {
                    input.Holders.Clear();
                    input.Handlers.Clear();
                }
                device.HoldBuffer.Clear();
                if (isShift)
                {
                    // Shift is released 50 ms later on a thread-pool task, under the lock.
                    Task.Delay(ReleaseShiftAfterCardColledIntervalInMs)
                        .ContinueWith(_ =>
                        {
                            lock (gate)
                            {
                                ReleaseShift(device);
                            }
                        });
                }
            }
        }
        /// <summary>
        /// Проверка наличия фокуса клавиатуры
        /// </summary>
        /// <returns></returns>
        private bool GetIsKeyboardFocusActive()
        {
            // GetFocus reports the focus window of the calling thread's message queue and returns
            // zero when that thread has none.
            return WinApi.GetFocus() != IntPtr.Zero;
        }

        #endregion

        #region Static Fields

        /// <summary>
        /// Singleton storage, read and written by Instance and cleared by Dispose.
        /// </summary>
        private static KeyboardInputService instance;

        #endregion
        /// <summary>
        /// Delegates to the dispatch window. It throws ObjectDisposedException after Dispose and
        /// InvalidOperationException before the low-level subscription has run.
        /// </summary>
        public Task RunUiDelayTask(int delayInMs, CancellationToken cancellationToken)
        {
            lock (gate)
            {
                if (disposed)
                {
                    throw new ObjectDisposedException("Object disposed");
                }
                if (dispatchWindow == null)
                {
                    throw new InvalidOperationException("Initialize service first");
                }
                return dispatchWindow.RunUiDelayTask(delayInMs, cancellationToken);
            }
        }
        /// <summary>
        /// Запуск/продление исчисления UI элемента управления(И подсчет продолжительности)
        /// </summary>
        /// <param name="timeout"></param>
        private void StartOrProlongUiStopwatch(TimeSpan timeout)
        {
            lock (gate)
            {
                // A new stopwatch is started only when none is running; otherwise the current one
                // keeps counting, so inputs keep the same stopwatch id.
                if (uiStopwatchToken == null)
                {
                    uiStopwatchToken = dispatchWindow.StartUiStopwatch();
                }
                // Cancels the pending stop and schedules a new one, so the stopwatch stops only
                // after a full timeout with no keys.
                uiStopwatchCtsList.ForEach(cts => cts.Cancel());
                uiStopwatchCtsList.Clear();
                var uiStopwatchCts = new CancellationTokenSource();
                uiStopwatchCtsList.Add(uiStopwatchCts);
                Task
                    .Delay(timeout, uiStopwatchCts.Token)
                    .ContinueWith(_ =>
                    {
                        // A canceled delay skips this continuation; the IsCancellationRequested
                        // check also covers a cancel that comes after the delay finished but
                        // before the lock was taken.
                        lock (gate)
                        {
                            uiStopwatchCtsList.Remove(uiStopwatchCts);
                            if (uiStopwatchCts.IsCancellationRequested)
                            {
                                return;
                            }
                            uiStopwatchToken.Dispose();
                            uiStopwatchToken = null;
                        }
                    }, TaskContinuationOptions.NotOnCanceled);
            }
        }
        /// <summary>
        /// Попытка подсчитать интервалы ввода с клавиатуры
        /// </summary>
        /// <param name="item1"></param>
        /// <param name="item2"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public static bool TryGetUiIntervalInMilliseconds(RawInputItem item1, RawInputItem item2, out long interval)
        {
            // Intervals exist only between inputs timed by the same non-negative stopwatch id.
            // Example: elapsed 120 and 185 give 65 ms; the order of the arguments matters, so
            // reversing them gives -65.
            if (item1.UiStopwatchId != item2.UiStopwatchId || item1.UiStopwatchId < 0)
            {
                interval = 0;
                return false;
            }
            interval = item2.UiStopwatchElapsed - item1.UiStopwatchElapsed;

            return true;
        }

        #endregion
    }
}
