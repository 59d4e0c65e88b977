using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// The heading of a printed form: the organization, its departments and the legal person's details.
    /// </summary>
    public class PrintTemplateHeaderSettings
    {
        public PrintTemplateHeaderSettings(string company, string orgDepartment, string department, PrintTemplateJurPersonSettings jurPersonSettings)
        {
            Company = company;
            OrgDepartment = orgDepartment;
            Department = department;
            JurPersonSettings = jurPersonSettings;
        }

        public PrintTemplateHeaderSettings(string company, string orgDepartment, string department)
            : this(company, orgDepartment, department, PrintTemplateJurPersonSettings.CreateEmpty())
        {
        }

        public PrintTemplateHeaderSettings(string company, PrintTemplateJurPersonSettings jurPersonSettings)
            : this(company, string.Empty, string.Empty, jurPersonSettings)
        {
        }

        public string Company { get; private set; }

        public string OrgDepartment { get; private set; }

        public string Department { get; private set; }

        public PrintTemplateJurPersonSettings JurPersonSettings { get; private set; }
    }

    /// <summary>
    /// The details of the legal person that a printed form is made out for.
    /// </summary>
    public class PrintTemplateJurPersonSettings
    {
        private PrintTemplateJurPersonSettings(string name, string inn, string accountingReasonCode, string address)
        {
            Name = name;
            Inn = inn;
            AccountingReasonCode = accountingReasonCode;
            Address = address;
        }

        public PrintTemplateJurPersonSettings(User user)
            : this(user.NameLocal, user.TaxpayerIdNumber, user.AccountingReasonCode, user.LegalAddress)
        {
        }

        public PrintTemplateJurPersonSettings(EgaisOrganizationEntity organization)
            : this(organization.FullName, string.Empty, string.Empty, string.Empty)
        {
        }

        public PrintTemplateJurPersonSettings(JurPerson jurPerson, string address, string accountingReasonCode)
            : this(jurPerson.NameLocal, jurPerson.Inn, accountingReasonCode, address)
        {
        }

        public static PrintTemplateJurPersonSettings CreateEmpty()
        {
            return new PrintTemplateJurPersonSettings(string.Empty, string.Empty, string.Empty, string.Empty);
        }

        public string Name { get; private set; }

        public string Inn { get; private set; }

        public string AccountingReasonCode { get; private set; }

        public string Address { get; private set; }
    }
}
