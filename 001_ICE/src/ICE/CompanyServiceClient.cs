/*
 * Returns a CompanyVO with matchcode XYZ or UVW for two fixed company GUIDs. It compares
 * lowercased text, so either case matches, and returns null for any other id.
 */
using System;

namespace ICE
{
    public class CompanyServiceClient
    {
        public CompanyVO GetByID(Guid id)
        {

            if (id.ToString().ToLower() == "475d90f4-6acd-42d8-9ca7-d5df7c867b1f")
            {
                return new CompanyVO { CompanyID = id, Matchcode = "XYZ" };
            }
            else if (id.ToString().ToLower() == "e25a9885-9c91-4b31-b7b2-b5129574969c")
            {
                return new CompanyVO { CompanyID = id, Matchcode = "UVW" };
            }
            return null;

        }
    }
}
