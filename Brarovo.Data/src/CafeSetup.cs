using System.Collections.Generic;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// The settings of the whole restaurant: one entity, kept in the entity cache.
	/// </summary>
	public class CafeSetup : CachedEntity
	{
		private int? periodLengthDays;
		private int? nomenclatureUpdateInterval;
		private Dictionary<string, object> settings = new Dictionary<string, object>();
		private BackupSettings backupSettings = new BackupSettings();
		private CleanEventsSettings cleanEventsSettings = new CleanEventsSettings();

		protected CafeSetup()
		{
		}

		public CafeSetup(System.Guid id) : base(id)
		{
		}

		/// <summary>
		/// The cafe setup in the entity cache.
		/// </summary>
		public static CafeSetup INSTANCE
		{
			get { return EntityManager.INSTANCE.GetSingleton<CafeSetup>(); }
		}

		public int? PeriodLengthDays
		{
			get { return periodLengthDays; }
			set { periodLengthDays = value; }
		}

		/// <summary>
		/// How often (in milliseconds) the nomenclature (the price list) is read again; null for the usual interval.
		/// </summary>
		public int? NomenclatureUpdateInterval
		{
			get { return nomenclatureUpdateInterval; }
		}

		/// <summary>
		/// The server's settings by name (see the setup service's settings meta data).
		/// </summary>
		public IDictionary<string, object> Settings
		{
			get { return settings; }
		}

		public BackupSettings BackupSettings
		{
			get { return backupSettings; }
			set { backupSettings = value; }
		}

		public CleanEventsSettings CleanEventsSettings
		{
			get { return cleanEventsSettings; }
			set { cleanEventsSettings = value; }
		}

		/// <summary>
		/// A deep copy, to change and send without touching the cached one.
		/// </summary>
		public object CreateCopy()
		{
			return Serializer.FromXml(Serializer.ToXml("copy", this), GetType());
		}
	}
}
