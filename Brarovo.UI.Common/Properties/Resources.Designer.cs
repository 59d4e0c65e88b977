namespace Brarovo.UI.Common.Properties
{
    /// <summary>
    /// The strings and images of the back office's common controls (Properties/Resources.resx).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Brarovo.UI.Common.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static global::System.Drawing.Bitmap Down
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Down", resourceCulture); }
        }

        public static string Delete
        {
            get { return ResourceManager.GetString("Delete", resourceCulture); }
        }

        public static string Restore
        {
            get { return ResourceManager.GetString("Restore", resourceCulture); }
        }

        public static string MessageCaption
        {
            get { return ResourceManager.GetString("MessageCaption", resourceCulture); }
        }

        public static string AsyncCallWait
        {
            get { return ResourceManager.GetString("AsyncCallWait", resourceCulture); }
        }

        public static string AsyncCallFailed
        {
            get { return ResourceManager.GetString("AsyncCallFailed", resourceCulture); }
        }

        public static string ButtonApply
        {
            get { return ResourceManager.GetString("ButtonApply", resourceCulture); }
        }

        public static string ButtonCancel
        {
            get { return ResourceManager.GetString("ButtonCancel", resourceCulture); }
        }

        public static string ButtonClose
        {
            get { return ResourceManager.GetString("ButtonClose", resourceCulture); }
        }

        public static string ButtonExitWithoutSave
        {
            get { return ResourceManager.GetString("ButtonExitWithoutSave", resourceCulture); }
        }

        public static string ButtonOk
        {
            get { return ResourceManager.GetString("ButtonOk", resourceCulture); }
        }

        public static string ButtonRefresh
        {
            get { return ResourceManager.GetString("ButtonRefresh", resourceCulture); }
        }

        public static string ButtonSave
        {
            get { return ResourceManager.GetString("ButtonSave", resourceCulture); }
        }

        public static string ButtonSaveAndClose
        {
            get { return ResourceManager.GetString("ButtonSaveAndClose", resourceCulture); }
        }

        public static string SaveChangesQuestion
        {
            get { return ResourceManager.GetString("SaveChangesQuestion", resourceCulture); }
        }

        public static string PeriodFrom
        {
            get { return ResourceManager.GetString("PeriodFrom", resourceCulture); }
        }

        public static string PeriodTo
        {
            get { return ResourceManager.GetString("PeriodTo", resourceCulture); }
        }

        public static string CardSlideDialogCaption
        {
            get { return ResourceManager.GetString("CardSlideDialogCaption", resourceCulture); }
        }

        public static string CardSlideDialogPrompt
        {
            get { return ResourceManager.GetString("CardSlideDialogPrompt", resourceCulture); }
        }

        public static string CardSlideDialogFailed
        {
            get { return ResourceManager.GetString("CardSlideDialogFailed", resourceCulture); }
        }

        public static string ConfirmDeletionForAllSelectedRecords
        {
            get { return ResourceManager.GetString("ConfirmDeletionForAllSelectedRecords", resourceCulture); }
        }

        public static string DeleteActionCaption
        {
            get { return ResourceManager.GetString("DeleteActionCaption", resourceCulture); }
        }

        public static string YesButtonCaption
        {
            get { return ResourceManager.GetString("YesButtonCaption", resourceCulture); }
        }
    }
}
