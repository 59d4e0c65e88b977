/*
 * The base of the loading responses: the local revisions of the customers and streets that the answer brings.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("BrdDataLoadingResponse")]
	public class BrdDataLoadingResponse
	{
		private long? customersLocalRevision;
		private long? streetsLocalRevision;

		protected BrdDataLoadingResponse()
		{
		}

		protected BrdDataLoadingResponse(long? customersLocalRevision, long? streetsLocalRevision)
		{
			this.customersLocalRevision = customersLocalRevision;
			this.streetsLocalRevision = streetsLocalRevision;
		}

		public long? CustomersLocalRevision
		{
			get { return customersLocalRevision; }
		}

		public long? StreetsLocalRevision
		{
			get { return streetsLocalRevision; }
		}
	}
}
