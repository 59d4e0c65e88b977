/*
 * Wraps a list of strings exposed as Poligons; the list is null until its setter assigns one.
 */
using System.Collections.Generic;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryPoligonList")]
	public class DeliveryPoligonList
	{

		public List<string> Poligons
		{
			get { return poligons; }
			set { poligons = value; }
		}

		private List<string> poligons;

		public DeliveryPoligonList()
		{
		}
	}
}
