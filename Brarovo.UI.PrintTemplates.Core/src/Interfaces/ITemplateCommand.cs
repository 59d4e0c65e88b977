namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Команда вывода документа/документов на печать. 
    /// </summary>
    public interface ITemplateCommand
    {
        /// <summary>
        /// Название.
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Выполнить.
        /// </summary>
        void Execute();
    }
}
