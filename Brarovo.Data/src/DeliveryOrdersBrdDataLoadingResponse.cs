/*
 * Carries a delivery data loading reply. The base class keeps the customer and street local
 * revisions. This class adds a nested orders response plus collections of terminals, terminal
 * exchange states and stop-list items. The public constructor fills only the nested response, so
 * the three collections stay null until their setters run.
 */
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryOrdersBrdDataLoadingResponse")]
	public class DeliveryOrdersBrdDataLoadingResponse : BrdDataLoadingResponse
	{
		/// <summary>
		/// Protected, so code outside subclasses must use the public constructor; this one leaves
		/// every field declared here null.
		/// </summary>
		protected DeliveryOrdersBrdDataLoadingResponse()
		{
		}

		public DeliveryOrdersBrdDataLoadingResponse(long? customersLocalRevision, long? streetsLocalRevision, DeliveryOrdersLoadingResponse deliveryOrdersLoadingResponse)
			: base(customersLocalRevision, streetsLocalRevision)
		{
			this.deliveryOrdersLoadingResponse = deliveryOrdersLoadingResponse;
		}

		public DeliveryOrdersLoadingResponse DeliveryOrdersLoadingResponse
		{
			get { return deliveryOrdersLoadingResponse; }
			set { deliveryOrdersLoadingResponse = value; }
		}

		public ICollection<DeliveryTerminal> DeliveryTerminals
		{
			get { return deliveryTerminals; }
			set { deliveryTerminals = value; }
		}

		public ICollection<DeliveryTerminalExchangeState> DeliveryTerminalsExchangeStates
		{
			get { return deliveryTerminalsExchangeStates; }
			set { deliveryTerminalsExchangeStates = value; }
		}

		public ICollection<DeliveryStopListItem> DeliveryStopListItems
		{
			get { return deliveryStopListItems; }
			set { deliveryStopListItems = value; }
		}

		private DeliveryOrdersLoadingResponse deliveryOrdersLoadingResponse;
		private ICollection<DeliveryTerminal> deliveryTerminals;
		private ICollection<DeliveryTerminalExchangeState> deliveryTerminalsExchangeStates;
		private ICollection<DeliveryStopListItem> deliveryStopListItems;
	}
}
