using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// Где был курьер в какой момент
	/// </summary>
	[DataClass("DeliveryCourierLocation")]
	public class DeliveryCourierLocation : CachedEntity
	{
		[NotNullField]
		private User courier;
		private double latitude;
		private double longitude;
		private DateTime time;

		protected DeliveryCourierLocation()
		{
		}

		public DeliveryCourierLocation(Guid id, User courier, double latitude, double longitude, DateTime time) : base(id)
		{
			this.courier = courier;
			this.latitude = latitude;
			this.longitude = longitude;
			this.time = time;
		}

		public User Courier
		{
			get { return courier; }
		}

		public double Latitude
		{
			get { return latitude; }
		}

		public double Longitude
		{
			get { return longitude; }
		}

		public DateTime Time
		{
			get { return time; }
		}
	}
}
