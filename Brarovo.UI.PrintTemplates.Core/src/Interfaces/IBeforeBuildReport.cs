namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Интерфейс, реализуя который провайдер может выполнить,
    /// что-то до вызова метода создания отчета в ITemplateCreator.
    /// </summary>
    public interface IBeforeBuildReport
    {
        void BeforeBuildReport();
    }
}
