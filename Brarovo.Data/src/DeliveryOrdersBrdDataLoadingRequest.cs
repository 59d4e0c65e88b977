/*
 * Extends the base loading request with a nested delivery orders request and three more revision
 * numbers, for terminals, terminal exchange states and stop-list items. The constructor sends the
 * customer and street revisions to the base class and keeps the other four values here. Every
 * revision is nullable and is stored exactly as given, null included.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryOrdersBrdDataLoadingRequest")]
	public class DeliveryOrdersBrdDataLoadingRequest : BrdDataLoadingRequest
	{
		[Obsolete("Although this constructor is public, it is advisable not to call it in C# code, because it is intended for RPC purposes only.")]
		public DeliveryOrdersBrdDataLoadingRequest()
		{
		}

		/// <summary>
		/// The first four arguments belong to BrdDataLoadingRequest and go straight to its
		/// constructor. Customers and streets each take an int revision plus a long local revision.
		/// </summary>
		public DeliveryOrdersBrdDataLoadingRequest(
			int? customersRevision,
			long? customersLocalRevision,
			int? streetsRevision,
			long? streetsLocalRevision,
			DeliveryOrdersLoadingRequest deliveryOrdersLoadingRequest,
			int? deliveryTerminalsRevision,
			int? deliveryTerminalsExchangeStatesRevision,
			int? deliveryStopListItemsRevision
			) : base(customersRevision, customersLocalRevision, streetsRevision, streetsLocalRevision)
		{
			this.deliveryOrdersLoadingRequest = deliveryOrdersLoadingRequest;
			this.deliveryTerminalsRevision = deliveryTerminalsRevision;
			this.deliveryTerminalsExchangeStatesRevision = deliveryTerminalsExchangeStatesRevision;
			this.deliveryStopListItemsRevision = deliveryStopListItemsRevision;
		}

		public DeliveryOrdersLoadingRequest DeliveryOrdersLoadingRequest
		{
			get { return deliveryOrdersLoadingRequest; }
			set { deliveryOrdersLoadingRequest = value; }
		}

		public int? DeliveryTerminalsRevision
		{
			get { return deliveryTerminalsRevision; }
			set { deliveryTerminalsRevision = value; }
		}

		public int? DeliveryTerminalsExchangeStatesRevision
		{
			get { return deliveryTerminalsExchangeStatesRevision; }
			set { deliveryTerminalsExchangeStatesRevision = value; }
		}

		public int? DeliveryStopListItemsRevision
		{
			get { return deliveryStopListItemsRevision; }
			set { deliveryStopListItemsRevision = value; }
		}

		private DeliveryOrdersLoadingRequest deliveryOrdersLoadingRequest;
		private int? deliveryTerminalsRevision;
		private int? deliveryTerminalsExchangeStatesRevision;
		private int? deliveryStopListItemsRevision;
	}
}
