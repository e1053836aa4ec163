/*
 * Returns a PersonVO with matchcode P1 or P2 for two fixed person GUIDs. It compares lowercased
 * text, so either case matches, and returns null otherwise.
 */
using System;

namespace ICE
{
    public class PersonServiceClient
    {
        public PersonVO GetByID(Guid id)
        {
            if (id.ToString().ToLower() == "4bbd1571-4031-4223-9fa5-de2ed7821aa9")
            {
                return new PersonVO { PersonID = id, Matchcode = "P1" };
            }
            else if (id.ToString().ToLower() == "ff8080a0-ae13-4cea-b065-f10e467e980d")
            {
                return new PersonVO { PersonID = id, Matchcode = "P2" };
            }
            return null;
        }
    }
}
