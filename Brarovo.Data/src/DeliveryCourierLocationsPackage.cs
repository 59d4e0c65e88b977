/*
 * Bundles one courier's location points with that courier's orders and an optional start time. The
 * two-argument constructor sets only the courier and the start time, so Orders and Locations stay
 * null until assigned through their properties. The parameterless constructor leaves every field
 * null.
 */
using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryCourierLocationsPackage")]
	public class DeliveryCourierLocationsPackage
	{	
		public DeliveryCourierLocationsPackage()
		{
		}

		public DeliveryCourierLocationsPackage(User courier,
			DateTime? startTime
			)
		{
			this.courier = courier;
			this.startTime = startTime;
		}

		public User Courier
		{
			get { return courier; }
			set { courier = value; }
		}

		public ICollection<DeliveryOrder> Orders
		{
			get { return orders; }
			set { orders = value; }
		}

		public List<DeliveryCourierLocation> Locations
		{
			get { return locations; }
			set { locations = value; }
		}

		public DateTime? StartTime
		{
			get { return startTime; }
			set { startTime = value; }
		}

		private User courier;
		private ICollection<DeliveryOrder> orders;
		private List<DeliveryCourierLocation> locations;
		private DateTime? startTime;
	}
}
