namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Renders filled print templates and shows or prints them.
    /// </summary>
    public class PrintTemplateProvider
    {
        public static readonly PrintTemplateProvider Instance = new PrintTemplateProvider();

        /// <summary>
        /// Renders the template with its data, then prints it at once or shows it in the preview window, from
        /// which it can be printed.
        /// </summary>
        public void ShowReport(TemplateContainer container, bool print)
        {
            container.Report.Render();
            if (print)
            {
                container.Report.Print(false);
            }
            else
            {
                container.Report.ShowDialog();
            }
        }
    }
}
