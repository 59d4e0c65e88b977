using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Xml.Serialization;

namespace Brarovo.Common
{
    /// <summary>
    /// The settings of this computer's back office, kept in config.xml in HomePath (appSettings "HomePath",
    /// else the user's application data folder).
    /// </summary>
    public class CommonConfig
    {
        private const string FileName = "config.xml";

        private static readonly Lazy<CommonConfig> instance = new Lazy<CommonConfig>(Load);

        public CommonConfig()
        {
            CacheSavingPeriod = 10;
        }

        public static CommonConfig Instance
        {
            get { return instance.Value; }
        }

        [XmlIgnore]
        public string HomePath { get; set; }

        /// <summary>
        /// Whether the entity cache is archived daily, at CacheSavingMinutesTime minutes after midnight.
        /// </summary>
        public bool DailyCacheSaving { get; set; }

        /// <summary>
        /// The days that archived entity caches are kept.
        /// </summary>
        public int CacheSavingPeriod { get; set; }

        public int CacheSavingMinutesTime { get; set; }

        /// <summary>
        /// Whether the nomenclature (the price list) is read again from the server while its screens are open.
        /// </summary>
        public bool AutoUpdateNomenclature { get; set; }

        public void Save()
        {
            Directory.CreateDirectory(HomePath);
            using (var stream = File.Create(Path.Combine(HomePath, FileName)))
            {
                new XmlSerializer(typeof(CommonConfig)).Serialize(stream, this);
            }
        }

        private static CommonConfig Load()
        {
            var homePath = ConfigurationManager.AppSettings["HomePath"];
            if (string.IsNullOrEmpty(homePath))
                homePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Brarovo");
            var path = Path.Combine(homePath, FileName);
            CommonConfig config;
            if (File.Exists(path))
            {
                using (var stream = File.OpenRead(path))
                {
                    config = (CommonConfig)new XmlSerializer(typeof(CommonConfig)).Deserialize(stream);
                }
            }
            else
            {
                config = new CommonConfig();
            }
            config.HomePath = homePath;
            return config;
        }
    }

    /// <summary>
    /// The back office's settings of this computer, as the settings screens read and write them
    /// (those of CommonConfig.Instance).
    /// </summary>
    public static class Config
    {
        public static bool DailyCacheSaving
        {
            get { return CommonConfig.Instance.DailyCacheSaving; }
            set { CommonConfig.Instance.DailyCacheSaving = value; }
        }

        public static int CacheSavingPeriod
        {
            get { return CommonConfig.Instance.CacheSavingPeriod; }
            set { CommonConfig.Instance.CacheSavingPeriod = value; }
        }

        public static int CacheSavingMinutesTime
        {
            get { return CommonConfig.Instance.CacheSavingMinutesTime; }
            set { CommonConfig.Instance.CacheSavingMinutesTime = value; }
        }

        public static bool AutoUpdateNomenclature
        {
            get { return CommonConfig.Instance.AutoUpdateNomenclature; }
            set { CommonConfig.Instance.AutoUpdateNomenclature = value; }
        }

        public static void Save()
        {
            CommonConfig.Instance.Save();
        }
    }

    public static class VsHelper
    {
        /// <summary>
        /// Whether the code runs in a forms designer rather than in the program.
        /// </summary>
        public static bool IsDesigntime
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }
    }
}
