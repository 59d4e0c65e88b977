using System.Collections;
using System.Collections.Generic;

namespace TelteBex.Core
{
	/// <summary>
	/// Данные одного CSV-файла для 1С: колонки, строки и число строк каждого документа
	/// </summary>
	public class Csv1CData
	{
		public Csv1CData( List< DocumentPreviewItemInfo > columns )
		{
			Columns = columns;
			DocsInfo = new List< ExternalDocInfo >();
		}

		public List< DocumentPreviewItemInfo > Columns { get; private set; }

		public IList Records { get; set; }

		public List< ExternalDocInfo > DocsInfo { get; private set; }
	}
}
