using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Disposables;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Interop;
using log4net;
using Brarovo.Framework;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Log;
using Brarovo.Framework.Windows;
using static Brarovo.Framework.Windows.WinApi;

namespace Brarovo.Input.Processors.Services.Keyboard
{
	/// <summary>
	/// Окно для обработки событий аппаратной и виртуальной клавиатуры
	/// </summary>
	public sealed class DispatchWindow : NativeWindow, IDisposable
	{
		private static readonly Filter Filter = new Filter();
		private static byte[] keyboardState = new byte[256];
		private readonly object gate = new object();
		private readonly Stopwatch referenceTimer = new Stopwatch();
		private readonly List<TaskInProgressInfo> tasksInProgress = new List<TaskInProgressInfo>();
		private readonly List<IDisposable> stopwatchesInProgreses = new List<IDisposable>();
		private readonly List<CancellationTokenSource> stopTimerCtsList = new List<CancellationTokenSource>();

		private bool disposed;
		private bool filterAdded;

		private const int TimerInterval = 30;
		private const int MinValidInterval = 15;
		private const int MaxValidInterval = 60;
		private const int TimerIdleTimeout = 3000;

		private const int WM_INPUT = 0x00FF;
		private const int WM_DEVICECHANGE = 0x0219;
		private const int VK_PACKET = 0xE7;

		private int validTickInARow;

		private long elapsedMilliseconds;
		private long stopwatchId;

		private bool isTimerActive;

		public event EventHandler<EventArgs<IntPtr>> RawInputReceived;
		public event EventHandler<KeyboardMessageEventArgs> KeyboardMessageReceived;
		public event EventHandler HardwareDevicesChanged;

		private static readonly log4net.ILog Log = Brarovo.Framework.Common.LogFactory.Instance.GetLogger(typeof(KeyboardDriver));

		public DispatchWindow()
		{
			if (!UiDispatcher.CheckAccess())
				throw new InvalidOperationException("DispatchWindow must be created in UI thread.");

			CreateHandle(new CreateParams { Caption = string.Empty });

			var rawInput = new[]
			{
				new RawInputDevice
				{
					// Keyboard
					UsagePage = (int)HidUsagePage.GenericDesktop, Usage = HidUsage.GenericKeyboard, Flags = RawInputDeviceFlags.InputSink,
					Target = Handle
				},
				new RawInputDevice
				{
					UsagePage = (int)HidUsagePage.GenericDesktop, Usage = HidUsage.GenericMouse, Flags = RawInputDeviceFlags.InputSink,
					Target = Handle
				},
			};

			WinApi.RegisterRawInputDevices(rawInput, (uint)rawInput.Length, (uint)Marshal.SizeOf(typeof(RawInputDevice)));

			AddWpfMessageFilter();
			AddWindowsFormsMessageFilter();
		}

		public void Dispose()
		{
			lock (gate)
			{
				if (disposed)
					return;
				DestroyHandle();
				RemoveWpfMessageFilter();
				RemoveWindowsFormsMessageFilter();
				disposed = true;
				tasksInProgress.ForEach(taskInfo => taskInfo.TaskCompletionSource.SetCanceled());
			}
		}

		/// <summary>
		/// Задача, завершающаяся через Х миллисекунд UI-времени.
		/// </summary>
		public Task RunUiDelayTask(int delayInMs, CancellationToken cancellationToken)
		{
			lock (gate)
			{
				if (disposed)
					throw new ObjectDisposedException("Object disposed");

				var tcs = new TaskCompletionSource<bool>();
				var info = new TaskInProgressInfo
				{
					TaskCompletionSource = tcs,
					CancellationToken = cancellationToken,
					RemainingMilliseconds = delayInMs
				};
				cancellationToken.Register(CheckTasksAndTimer);
				tasksInProgress.Add(info);
				CheckTasksAndTimer();
				return tcs.Task;
			}
		}

		/// <summary>
		/// Запускает таймер до тех пор, пока IDisposable не будет уничтожен.
		/// </summary>
		public IDisposable StartUiStopwatch()
		{
			lock (gate)
			{
				var token = new CompositeDisposable();
				token.Add(Disposable.Create(() =>
				{
					lock (gate)
					{
						stopwatchesInProgreses.Remove(token);
						CheckTimer();
					}
				}));
				stopwatchesInProgreses.Add(token);
				CheckTimer();
				return token;
			}
		}

		public long GetUiElapsedMilliseconds(out long timerId)
		{
			lock (gate)
			{
				if (!isTimerActive)
					throw new InvalidOperationException("Ui timer not running");
				timerId = stopwatchId;
				return elapsedMilliseconds;
			}
		}

		private void AddWpfMessageFilter()
		{
			ComponentDispatcher.ThreadFilterMessage += ComponentDispatcher_ThreadFilterMessage;
		}

		private void RemoveWpfMessageFilter()
		{
			ComponentDispatcher.ThreadFilterMessage -= ComponentDispatcher_ThreadFilterMessage;
		}

		private void AddWindowsFormsMessageFilter()
		{
			Application.AddMessageFilter(Filter);
			Filter.KeyboardMessageReceived += Filter_KeyboardMessageReceived;
			filterAdded = true;
		}

		private void RemoveWindowsFormsMessageFilter()
		{
			if (!filterAdded)
				return;

			Application.RemoveMessageFilter(Filter);
			Filter.KeyboardMessageReceived -= Filter_KeyboardMessageReceived;
			filterAdded = false;
		}

		private void ComponentDispatcher_ThreadFilterMessage(ref MSG msg, ref bool handled)
		{
			if (msg.message < (int)WindowMessages.KeyFirst || msg.message > (int)WindowMessages.KeyLast
				|| msg.message == (int)WindowMessages.Char || KeyboardMessageReceived == null)
				return;

			if (Filter.AppendAndCompare(ref msg))
				return;

			var args = new KeyboardMessageEventArgs
			{
				Msg = msg.message,
				VirtualCode = (int)(long)msg.wParam & 0xFF,
				ScanCode = (int)((long)msg.lParam >> 16) & 0xFF,
				IsKeyDown = msg.message == (int)WindowMessages.KeyDown || msg.message == (int)WindowMessages.SystemKeyDown,
				IsExtended = ((int)((long)msg.lParam >> 24) & 1) != 0,
				Handled = false
			};

			DoKeyboardMessageReceived(this, args);
			handled |= args.Handled;
		}

		private void Filter_KeyboardMessageReceived(object sender, KeyboardMessageEventArgs e)
		{
			if (!filterAdded)
				return;

			DoKeyboardMessageReceived(this, e);
		}

		private void DoKeyboardMessageReceived(object sender, KeyboardMessageEventArgs e)
		{
			if (e.VirtualCode == VK_PACKET)
			{
				bool ok = UpdateUnicodeChar(e);
				if (!ok)
				{
					return;
				}
			}
			KeyboardMessageReceived?.Invoke(sender, e);
		}

		protected override void WndProc(ref Message message)
		{
			switch (message.Msg)
			{
				case WM_INPUT:
					RawInputReceived?.Invoke(this, new EventArgs<IntPtr>(message.LParam));
					break;
				case WM_DEVICECHANGE:
					HardwareDevicesChanged?.Invoke(this, EventArgs.Empty);
					break;
				case (int)WindowMessages.Timer:
					OnUiTimer();
					break;
			}
			base.WndProc(ref message);
		}

		private static bool UpdateUnicodeChar(KeyboardMessageEventArgs e)
		{
			var asciiBuf = new StringBuilder(256);
			WinApi.GetKeyboardState(keyboardState);
			KeyboardState.ModifiersToKeyboardState(MainThreadKeyboardState.Instance.Modifiers, ref keyboardState);
			bool ok1 = WinApi.ToAscii((uint) e.VirtualCode, 0, keyboardState, asciiBuf, 0) > 0 && asciiBuf.Length > 0;
			if (ok1) {
				e.AsciiChar = asciiBuf[0];
			}
			asciiBuf.Clear();
			bool ok2 = WinApi.ToUnicode((uint) e.VirtualCode, 0, keyboardState, asciiBuf, 256, 0) > 0 && asciiBuf.Length > 0;
			if (ok2){
				e.UnicodeChar = asciiBuf[0];
			}
			return ok1 || ok2;
		}

		private void StartTimer()
		{
			lock (gate)
			{
				stopTimerCtsList.ForEach(cts => cts.Cancel());
				stopTimerCtsList.Clear();
				if (isTimerActive)
					return;

				referenceTimer.Restart();
				stopwatchId++;
				isTimerActive = true;
				WinApi.SetTimer(Handle, new IntPtr(0), TimerInterval, IntPtr.Zero);
				if (Log.Logger.IsEnabledFor(log4net.Core.Level.Trace))
				{
					Log.Trace("StartTimer");
				}
			}
		}

		private void ScheduleStopTimer()
		{
			CancellationTokenSource stopTimerCts;
			lock (gate)
			{
				stopTimerCts = new CancellationTokenSource();
				stopTimerCtsList.Add(stopTimerCts);
				Task.Delay(TimerIdleTimeout, stopTimerCts.Token).ContinueWith(_ =>
				{
					lock (gate)
					{
						stopTimerCtsList.Remove(stopTimerCts);
						if (!isTimerActive)
							return;

						if (stopTimerCts.IsCancellationRequested)
							return;

						referenceTimer.Reset();
						isTimerActive = false;
						WinApi.KillTimer(Handle, new IntPtr(0));
						if (Log.Logger.IsEnabledFor(log4net.Core.Level.Trace))
						{
							Log.Trace("StopTimer");
						}
					}
				}, TaskContinuationOptions.NotOnCanceled);
			}
		}

		private void OnUiTimer()
		{
			lock (gate)
			{
				if (disposed)
					return;

				if (!referenceTimer.IsRunning)
					return;

				var elapsed = referenceTimer.ElapsedMilliseconds;

				var validElapsed = referenceTimer.IsRunning && elapsed >= MinValidInterval && elapsed <= MaxValidInterval;

				if (validElapsed)
				{
					validTickInARow++;
				}
				else
				{
					validTickInARow = 0;
				}

				foreach (var taskData in tasksInProgress)
				{
					taskData.RemainingMilliseconds -= Math.Min(TimerInterval, elapsed);
				}
				elapsedMilliseconds += Math.Min(TimerInterval, elapsed);
				referenceTimer.Restart();

				CheckTasksAndTimer();
			}
		}

		private void CheckTasksCompleted()
		{
			lock (gate)
			{
				for (var i = 0; i < tasksInProgress.Count;)
				{
					var task = tasksInProgress[i];
					if (task.CancellationToken.IsCancellationRequested)
						task.TaskCompletionSource.SetCanceled();
					else if ((validTickInARow >= 2) && (task.RemainingMilliseconds <= 0))
						task.TaskCompletionSource.SetResult(false);
					else {i++; continue; }
					tasksInProgress.RemoveAt(i);
				}
			}
		}

		private void CheckTimer()
		{
			lock (gate)
			{
				if (tasksInProgress.Any() || stopwatchesInProgreses.Any())
					StartTimer();
				else
					ScheduleStopTimer();
			}
		}

		private void CheckTasksAndTimer()
		{
			CheckTasksCompleted();
			CheckTimer();
		}
	}
}
