/*
 * Answers a person-company mapping query by matching its text against four fixed cases. A company
 * GUID yields that company's person rows, a person GUID yields that person's company rows, and any
 * other query yields null.
 */
using System;
using System.Linq;

namespace ICE
{
    public class MapPersonCompanyServiceClient
    {
        public MapPersonCompanyVO[] GetByQuery(string query, string order)
        {
            // Company cases are checked first; "[PersonId] = '…'" lacks "Company" and falls
            // through to the Person cases. Contains is case-sensitive, so an uppercase GUID in the
            // query matches nothing.
            if (query.Contains("Company") && query.Contains("475d90f4-6acd-42d8-9ca7-d5df7c867b1f"))
            {
                // The Guid constructor parses hex case-insensitively, so the uppercase F in these
                // CompanyId literals still gives the same GUID that CompanyServiceClient uses.
                return new[] 
                {
                    new MapPersonCompanyVO { PersonId = new Guid("4bbd1571-4031-4223-9fa5-de2ed7821aa9"), CompanyId = new Guid("475d90f4-6acd-42d8-9ca7-d5dF7c867b1f") }, 
                    new MapPersonCompanyVO { PersonId = new Guid("ff8080a0-ae13-4cea-b065-f10e467e980d"), CompanyId = new Guid("475d90f4-6acd-42d8-9ca7-d5dF7c867b1f") } 
                };
            }
            else if (query.Contains("Company") && query.Contains("e25a9885-9c91-4b31-b7b2-b5129574969c"))
            {
                return new[] 
                {
                    new MapPersonCompanyVO { PersonId = new Guid("4bbd1571-4031-4223-9fa5-de2ed7821aa9"), CompanyId = new Guid("e25a9885-9c91-4b31-b7b2-b5129574969c") } 
                };
            }
            else if (query.Contains("Person") && query.Contains("4bbd1571-4031-4223-9fa5-de2ed7821aa9"))
            {
                // The person cases mirror the company cases above: 4bbd… belongs to both
                // companies, and ff80… only to 475d….
                return new[] 
                { 
                    new MapPersonCompanyVO { PersonId = new Guid("4bbd1571-4031-4223-9fa5-de2ed7821aa9"), CompanyId = new Guid("475d90f4-6acd-42d8-9ca7-d5dF7c867b1f") }, 
                    new MapPersonCompanyVO { PersonId = new Guid("4bbd1571-4031-4223-9fa5-de2ed7821aa9"), CompanyId = new Guid("e25a9885-9c91-4b31-b7b2-b5129574969c") }
                };
            }
            else if (query.Contains("Person") && query.Contains("ff8080a0-ae13-4cea-b065-f10e467e980d"))
            {
                return new[] 
                { 
                    new MapPersonCompanyVO { PersonId = new Guid("ff8080a0-ae13-4cea-b065-f10e467e980d"), CompanyId = new Guid("475d90f4-6acd-42d8-9ca7-d5dF7c867b1f") }
                };
            }
            return null;
        }
    }
}
