/*
 * Describes which delivery orders to load: an optional date range and a revision. Either end of
 * the range may be null. The revision is a plain int and reads 0 when the protected constructor is
 * used.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryOrdersLoadingRequest")]
	public class DeliveryOrdersLoadingRequest
	{
		protected DeliveryOrdersLoadingRequest()
		{
		}

		public DeliveryOrdersLoadingRequest(
			DateTime? dateFrom,
			DateTime? dateTo,
			int revision
			)
		{
			this.dateFrom = dateFrom;
			this.dateTo = dateTo;
			this.revision = revision;
		}

		public DateTime? DateFrom
		{
			get { return dateFrom; }
			set { dateFrom = value; }
		}

		public DateTime? DateTo
		{
			get { return dateTo; }
			set { dateTo = value; }
		}

		public int Revision
		{
			get { return revision; }
			set { revision = value; }
		}

		private DateTime? dateFrom;
		private DateTime? dateTo;
		private int revision;
	}
}
