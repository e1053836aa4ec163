/*
 * One person-company relation row: GetPersons reads its PersonId and GetCompanies its CompanyId.
 * Both GUIDs stay Guid.Empty until set.
 */
namespace ICE
{
    public class MapPersonCompanyVO
    {
        private System.Guid CompanyIdfield;
        private System.Guid PersonIdfield;

        public System.Guid CompanyId
        {
            get { return this.CompanyIdfield; }
            set { CompanyIdfield = value; }
        }

        public System.Guid PersonId
        {
            get { return this.PersonIdfield; }
            set { PersonIdfield = value; }
        }
    }
}
