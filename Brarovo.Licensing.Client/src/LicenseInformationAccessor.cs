using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Brarovo.Licensing.Client
{
	/// <summary>Кэш лицензии в папке: по файлу на тип объекта.</summary>
	public sealed class LicenseInformationAccessor : ILicenseInformationAccessor
	{
		private readonly string licenseFolder;

		public LicenseInformationAccessor(string licenseFolder)
		{
			this.licenseFolder = licenseFolder;
		}

		public bool Load<T>(out T obj)
		{
			obj = default(T);
			var path = GetPath<T>();
			if (!File.Exists(path))
				return false;
			try
			{
				using (var stream = File.OpenRead(path))
				{
					obj = (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
				}
				return true;
			}
			catch (System.Exception ex) when (ex is IOException || ex is SerializationException || ex is XmlException)
			{
				obj = default(T);
				return false;
			}
		}

		public void Save<T>(T obj)
		{
			Directory.CreateDirectory(licenseFolder);
			using (var stream = File.Create(GetPath<T>()))
			{
				new DataContractSerializer(typeof(T)).WriteObject(stream, obj);
			}
		}

		private string GetPath<T>()
		{
			return Path.Combine(licenseFolder, typeof(T).Name + ".xml");
		}
	}
}
