using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace TelteBex.Core.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[DebuggerNonUserCode]
	internal class Resources
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("TelteBex.Core.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string CashFlowExportDocumentRecord_CashFlowExportDocumentRecordTransfer
		{
			get { return ResourceManager.GetString("CashFlowExportDocumentRecord_CashFlowExportDocumentRecordTransfer", resourceCulture); }
		}

		internal static string EmploeeTimeSheetDocumentRecordCommentBase
		{
			get { return ResourceManager.GetString("EmploeeTimeSheetDocumentRecordCommentBase", resourceCulture); }
		}

		internal static string EmploeeTimeSheetDocumentRecordCommentDateMask
		{
			get { return ResourceManager.GetString("EmploeeTimeSheetDocumentRecordCommentDateMask", resourceCulture); }
		}

		internal static string EmploeeTimeSheetDocumentRecordCommentDepartment
		{
			get { return ResourceManager.GetString("EmploeeTimeSheetDocumentRecordCommentDepartment", resourceCulture); }
		}

		internal static string ExportDataCommentMask
		{
			get { return ResourceManager.GetString("ExportDataCommentMask", resourceCulture); }
		}

		internal static string ExportDataDataTime
		{
			get { return ResourceManager.GetString("ExportDataDataTime", resourceCulture); }
		}

		internal static string ExportDataFileOpenedInAnotherProgrammErrorMessage
		{
			get { return ResourceManager.GetString("ExportDataFileOpenedInAnotherProgrammErrorMessage", resourceCulture); }
		}

		internal static string ExportItem
		{
			get { return ResourceManager.GetString("ExportItem", resourceCulture); }
		}

		internal static string ProfitTackingExportDocumentRecordCommentMask
		{
			get { return ResourceManager.GetString("ProfitTackingExportDocumentRecordCommentMask", resourceCulture); }
		}

		internal static string SessionOrdersDocumentRecordCommentMask
		{
			get { return ResourceManager.GetString("SessionOrdersDocumentRecordCommentMask", resourceCulture); }
		}

		internal static string TextNo
		{
			get { return ResourceManager.GetString("TextNo", resourceCulture); }
		}

		internal static string TextYes
		{
			get { return ResourceManager.GetString("TextYes", resourceCulture); }
		}

		internal static string UnabaleToExportToFileErrorMEssage
		{
			get { return ResourceManager.GetString("UnabaleToExportToFileErrorMEssage", resourceCulture); }
		}

		internal static string UnloadedFilesInfo
		{
			get { return ResourceManager.GetString("UnloadedFilesInfo", resourceCulture); }
		}

		internal static string UnloadingInfo
		{
			get { return ResourceManager.GetString("UnloadingInfo", resourceCulture); }
		}
	}
}
