namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Интерфейс, описывающий пакет отчетов
    /// </summary>
    public interface ITemplatePackage
    {
        /// <summary>
        /// Имя шаблона
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Данные шаблона
        /// </summary>
        string Data { get; }
    }
}
