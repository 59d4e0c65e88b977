/*
 * Data contract for a card region whose members serialize under the lowercase names id and name
 * rather than the property names.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Регион карты
	/// </summary>
	[DataContract(Name = "Region", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class Region
	{
		/// <summary>
		/// Id
		/// </summary>
		[DataMember(Name = "id", IsRequired = true)]
		public Guid Id { get; set; }

		/// <summary>
		/// Название
		/// </summary>
		[DataMember(Name = "name", IsRequired = true)]
		public string Name { get; set; }

		public override string ToString()
		{
			// Returns Name as is, so a region without a name converts to null.
			return Name;
		}
	}
}
