/*
 * Value object carrying a company's GUID and its matchcode. CompanyServiceClient fills it, and
 * ICE_Company copies the matchcode out.
 */
namespace ICE
{
    public class CompanyVO
    {
        private System.Guid companyId;
        private string matchcode;

        public System.Guid CompanyID
        {
            get { return this.companyId; }
            set { companyId = value; }
        }

        public string Matchcode
        {
            get { return this.matchcode; }
            set { matchcode = value; }
        }
    }
}
