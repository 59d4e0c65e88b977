/*
 * Carries a list of couriers together with a nullable demo mode flag. The flag has three states:
 * true, false and null. The constructor that takes the flag leaves Couriers null.
 */
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryCourierDemoInfo")]
	public class DeliveryCourierDemoInfo
	{
		public DeliveryCourierDemoInfo()
		{
		}

		public DeliveryCourierDemoInfo(bool? demoModeIsEnabled)
		{
			this.demoModeIsEnabled = demoModeIsEnabled;
		}

		public List<User> Couriers
		{
			get { return couriers; }
			set { couriers = value; }
		}

		public bool? DemoModeIsEnabled
		{
			get { return demoModeIsEnabled; }
			set { demoModeIsEnabled = value; }
		}
		
		private List<User> couriers;
		private bool? demoModeIsEnabled;
	}
}
