/*
 * The base of the loading requests: the revisions of the customers and streets that the client holds.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("BrdDataLoadingRequest")]
	public class BrdDataLoadingRequest
	{
		private int? customersRevision;
		private long? customersLocalRevision;
		private int? streetsRevision;
		private long? streetsLocalRevision;

		protected BrdDataLoadingRequest()
		{
		}

		protected BrdDataLoadingRequest(int? customersRevision, long? customersLocalRevision, int? streetsRevision, long? streetsLocalRevision)
		{
			this.customersRevision = customersRevision;
			this.customersLocalRevision = customersLocalRevision;
			this.streetsRevision = streetsRevision;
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
