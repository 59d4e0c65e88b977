using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common.XmlSerialization;
using TelteBex.Core.Properties;

namespace TelteBex.Core
{
	/// <summary>
	/// Turns external documents into the flat record list of a Csv1CData of element type T, which
	/// is built from preview item descriptions. Update must be called to fill it, and each call
	/// replaces the previous records and document info.
	/// </summary>
	public class Csv1CDataConverter<T> : ICsv1CDataConverter
	{
		public Csv1CDataConverter( TelteBex.DocumentPreviewItemInfo[] infoArray )
		{
			Csv1CData = new Csv1CData( infoArray.ToList() );
		}

		public Csv1CData Csv1CData { get; private set; }

		public Type Type
		{
			get { return typeof( T ); }
		}

		public void Update( List< ExternalDocument > docs )
		{
			Csv1CData.Records = new List< T >();
			Csv1CData.DocsInfo.Clear();

			// Each document adds its records plus one DocsInfo entry holding its GUID and the
			// number of records it produced. Cash flows are checked first, so they become preview
			// items even when T itself derives from ExternalDocument.
			foreach( var ed in docs )
			{
				// 1C.CashFlow
				if( ed is ExternalCashFlow )
				{
					var cashFlow = new TelteBex.ExternalCashFlowPreviewItem();
					var extCashFlow = ( ExternalCashFlow )ed;
					Serializer.FieldsCopy( extCashFlow, cashFlow );
					Csv1CData.Records.Add( cashFlow );
					Csv1CData.DocsInfo.Add( new ExternalDocInfo( ed.RmsDocumentGuid.GetValueOrFakeDefault(), 1 ) );
				}
				else if( typeof( T ).IsSubclassOf( typeof( ExternalDocument ) ) )
				{
					// Passing through object lets the compiler accept the cast to the
					// unconstrained T.
					object o = ed;
					Csv1CData.Records.Add( ( T )o );
					Csv1CData.DocsInfo.Add( new ExternalDocInfo( ed.RmsDocumentGuid.GetValueOrFakeDefault(), 1 ) );
				}
				else
				{
					foreach( var item in ed.Items )
					{
						var obj = ( T )ExternalDocumentItem.Create( typeof( T ), ed, item );
						Csv1CData.Records.Add( obj );
					}

					Csv1CData.DocsInfo.Add( new ExternalDocInfo( ed.RmsDocumentGuid.GetValueOrFakeDefault(), ed.Items.Count ) );
				}
			}
		}
	}
}
