/*
 * Carries one marketing campaign for a DataContractSerializer-based contract. Each member's wire
 * name is fixed in its attribute, so renaming a property does not change the payload.
 * Deserialization fails when a member marked IsRequired is missing.
 */
using System;
using System.Runtime.Serialization;
using Quarimex.BackOffice.Contracts.Data.Response;

namespace Quarimex.BackOffice.Contracts.Data
{
	[DataContract(Name = "marketingCampaign")]
	public sealed class MarketingCampaign
	{
		[DataMember(Name = "id", IsRequired = true)]
		public Guid Id { get; set; }

		[DataMember(Name = "name", IsRequired = true)]
		public string Name { get; set; }

		[DataMember(Name = "programName", IsRequired = true)]
		public string ProgramName { get; set; }

		/// <summary>
		/// This member is not required, so a payload without it yields Money, the zero value of
		/// ProgramType.
		/// </summary>
		[DataMember(Name = "programType", IsRequired = false)]
		public ProgramType ProgramType { get; set; }

		[DataMember(Name = "description", IsRequired = true)]
		public string Description { get; set; }

		/// <summary>
		/// Start and End are plain strings and are not parsed here, and End is null when a payload
		/// omits it.
		/// </summary>
		[DataMember(Name = "start", IsRequired = true)]
		public string Start { get; set; }

		[DataMember(Name = "end", IsRequired = false)]
		public string End { get; set; }

		[DataMember(Name = "imageUrl", IsRequired = false)]
		public string ImageUrl { get; set; }

		[DataMember(Name = "containsPaymentAction", IsRequired = true)]
		public bool ContainsPaymentAction { get; set; }

		[DataMember(Name = "containsDiscountAction", IsRequired = true)]
		public bool ContainsDiscountAction { get; set; }
	}
}
