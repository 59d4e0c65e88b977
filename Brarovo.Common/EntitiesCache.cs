using System;
using System.IO;
using System.Linq;
using System.Threading;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;

namespace Brarovo.Common
{
    /// <summary>
    /// The entity cache of the back office, kept on disk between runs (in the cache folder of HomePath), so
    /// that at start only what changed on the server since is read.
    /// </summary>
    public class RMSEntityManager : EntityManager
    {
        public static readonly string CacheFolderName = "EntitiesCache";

        public RMSEntityManager()
        {
            var path = GetCacheFilePath();
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (File.Exists(path))
                base.Update((EntitiesUpdate)Serializer.FromXml(System.Xml.Linq.XElement.Load(path), typeof(EntitiesUpdate)));
        }

        public static string GetCacheFilePath()
        {
            return Path.Combine(CommonConfig.Instance.HomePath, CacheFolderName, "entities.xml");
        }

        public override void Update(EntitiesUpdate update)
        {
            var revision = Revision;
            base.Update(update);
            // The refresh after each service call mostly brings nothing: the cache on disk is then as it was written.
            if (update.Items.Count == 0 && Revision == revision)
                return;
            var path = GetCacheFilePath();
            var all = new EntitiesUpdate(Revision, GetAll<CachedEntity>().Select(entity => new EntitiesUpdateItem(entity)));
            Serializer.ToXml("cache", all).Save(path);
        }
    }

    /// <summary>
    /// Copies the entity cache once a day, at CacheSavingTime, into a folder of the day beside it.
    /// </summary>
    public class EntitiesCacheArchiver
    {
        private static readonly Lazy<EntitiesCacheArchiver> instance = new Lazy<EntitiesCacheArchiver>(() => new EntitiesCacheArchiver());

        private readonly Timer timer;
        private DateTime savedOn;

        private EntitiesCacheArchiver()
        {
            DailyCacheSavingEnabled = Config.DailyCacheSaving;
            CacheSavingTime = TimeSpan.FromMinutes(Config.CacheSavingMinutesTime);
            timer = new Timer(state => Tick(), null, TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }

        public static EntitiesCacheArchiver Instance
        {
            get { return instance.Value; }
        }

        public bool DailyCacheSavingEnabled { get; set; }

        public TimeSpan CacheSavingTime { get; set; }

        private void Tick()
        {
            var cache = RMSEntityManager.GetCacheFilePath();
            if (!DailyCacheSavingEnabled || savedOn == DateTime.Today || DateTime.Now.TimeOfDay < CacheSavingTime || !File.Exists(cache))
                return;
            var folder = Path.Combine(Path.GetDirectoryName(cache), DateTime.Today.ToString("yyyy-MM-dd"));
            Directory.CreateDirectory(folder);
            File.Copy(cache, Path.Combine(folder, Path.GetFileName(cache)), true);
            savedOn = DateTime.Today;
        }
    }
}
