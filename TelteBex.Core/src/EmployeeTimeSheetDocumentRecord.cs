/*
 * Presents one external employee time sheet as an export row. The comment and department text are
 * built once in the constructor, while date, number and the document itself are read straight from
 * the wrapped sheet.
 */
using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using Brarovo.Data;
using TelteBex.Core.Properties;

namespace TelteBex.Core
{
	/// <summary>
	/// Табель рабочего времени сотрудников
	/// </summary>
	internal class EmployeeTimeSheetDocumentRecord : EmptyExportDocumentRecord
	{
		private readonly ExternalEmployeeTimeSheetDocument externalEmployeeTimeSheetDocument;
		private readonly string comment;
		private readonly string departments;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="externalEmployeeTimeSheetDocument">Внешний табель рабочего времени сотрудников</param>
		public EmployeeTimeSheetDocumentRecord( ExternalEmployeeTimeSheetDocument externalEmployeeTimeSheetDocument )
		{
			this.externalEmployeeTimeSheetDocument = externalEmployeeTimeSheetDocument;
			// The comment grows from a base resource text. The date part is added only when the
			// sheet has a date, and the department part only when DepartmentId is non-empty,
			// though the text appended is DepartmentName.
			comment = Resources.EmploeeTimeSheetDocumentRecordCommentBase;
			if( externalEmployeeTimeSheetDocument.Date.HasValue )
			{
				comment += string.Format( Resources.EmploeeTimeSheetDocumentRecordCommentDateMask, externalEmployeeTimeSheetDocument.Date.GetValueOrFakeDefault() );
			}
			if( !string.IsNullOrEmpty( externalEmployeeTimeSheetDocument.DepartmentId ) )
			{
				comment += Resources.EmploeeTimeSheetDocumentRecordCommentDepartment + externalEmployeeTimeSheetDocument.DepartmentName;
			}
			// Set whether or not DepartmentId is filled, so Departments can show a name that the
			// comment leaves out.
			departments = externalEmployeeTimeSheetDocument.DepartmentName;
		}

		/// <summary>
		/// Внешний документ
		/// </summary>
		public override ExternalDocument ExternalDocument
		{
			// Returns the sheet itself, where the base class returns null.
			get { return externalEmployeeTimeSheetDocument; }
		}

		/// <summary>
		/// Тип документа
		/// </summary>
		public override string DocumentType
		{
			get { return ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING.GetLocalName(); }
		}

		/// <summary>
		/// Дата
		/// </summary>
		public override System.DateTime? Date
		{
			get { return externalEmployeeTimeSheetDocument.Date; }
		}

		/// <summary>
		/// Номер
		/// </summary>
		public override string Number
		{
			get { return externalEmployeeTimeSheetDocument.Number; }
		}

		/// <summary>
		/// Комментарий
		/// </summary>
		public override string Comment
		{
			get { return comment; }
		}

		/// <summary>
		/// Департамент
		/// </summary>
		public override string Departments
		{
			get { return departments; }
		}
	}
}
