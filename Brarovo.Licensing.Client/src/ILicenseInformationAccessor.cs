namespace Brarovo.Licensing.Client
{
	/// <summary>Интерфейс чтения/сохранения объекта.</summary>
	public interface ILicenseInformationAccessor
	{
		/// <summary>Загружает объект. Если не удалось загрузить - возвращает false и default(T)</summary>
		bool Load<T>(out T obj);

		/// <summary>Сохраняет объект</summary>
		void Save<T>(T obj);
	}
}
