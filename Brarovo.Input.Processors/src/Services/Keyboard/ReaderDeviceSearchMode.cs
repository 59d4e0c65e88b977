namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    /// Варианты режимов поиска устройств
    /// </summary>
    public enum ReaderDeviceSearchMode
    {
        /// <summary>
        /// Не искать вовсе
        /// Будут использоваться только прямо прописанные параметры.
        /// </summary>
        Off,

        /// <summary>
        /// Использовать совместно с прямо прописанными параметрами
        /// </summary>
        Standard,

        /// <summary>
        /// Полный поиск считывателей карт.
        /// </summary>
        Full
    }
}
