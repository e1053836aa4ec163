/*
 * Value object for one person, holding its GUID and matchcode; ICE_Person.GetICE_Person copies
 * only the matchcode.
 */
namespace ICE
{
    public class PersonVO
    {
        private System.Guid personId;
        private string matchcode;

        public System.Guid PersonID
        {
            get { return this.personId; }
            set { personId = value; }
        }

        public string Matchcode
        {
            get { return this.matchcode; }
            set { matchcode = value; }
        }
    }
}
