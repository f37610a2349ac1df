/*
 * Holds one contact record as six plain string properties (name, company, address, phone, fax,
 * email). The properties do no validation, so each value stays null until it is assigned, and any
 * string, including an empty one, is stored as given.
 */
namespace SelbeZo.Output.Data
{
    public class CompanyData
    {
        private string name;
        private string company;
        private string address;
        private string phone;
        private string fax;
        private string email;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }
    }
}
