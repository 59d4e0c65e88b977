namespace TelteBex
{
	/// <summary>
	/// Колонка выгружаемых строк: поле строки и заголовок колонки
	/// </summary>
	public class DocumentPreviewItemInfo
	{
		public DocumentPreviewItemInfo( string fieldName, string caption )
		{
			FieldName = fieldName;
			Caption = caption;
		}

		public string FieldName { get; private set; }

		public string Caption { get; private set; }
	}
}
