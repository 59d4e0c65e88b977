using System.Threading;
using System.Threading.Tasks;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    /// Используется для хранения информации о проходящей через контроллер задаче
    /// </summary>
    public sealed class TaskInProgressInfo
    {
        /// <summary>
        /// Остаток мс до завершения задачи (Для контроля таймаута)
        /// </summary>
        public long RemainingMilliseconds { get; set; }

        /// <summary>
        /// Токен отмены задачи
        /// </summary>
        public CancellationToken CancellationToken { get; set; }

        public TaskCompletionSource<bool> TaskCompletionSource { get; set; }

    }
}
