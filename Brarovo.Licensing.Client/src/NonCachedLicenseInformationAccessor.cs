/*
 * Accessor that stores nothing: Load always yields default(T) and false, and Save discards its
 * argument.
 */
namespace Brarovo.Licensing.Client
{
	public sealed class NonCachedLicenseInformationAccessor : ILicenseInformationAccessor
	{
		public bool Load<T>(out T obj)
		{
			obj = default(T);
			return false;
		}

		public void Save<T>(T obj)
		{
		}
	}
}
