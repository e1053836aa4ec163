/*
 * Serves an XML graph centred on one person or company, chosen by a request id of the form
 * "Type|guid". Page_Load checks the id and calls CreateDataFile. CreateDataFile loads the centre
 * entity through the nested ICE_Person or ICE_Company wrapper, fetches its relations from
 * MapPersonCompanyServiceClient, and adds one neighbour node and one link per relation. The
 * resulting Root is written to the response with XmlSerializer, and any exception on the way
 * becomes a single error element carrying its message.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ICE
{
    public class GenerateICEData : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Clear drops anything already buffered so the reply holds only XML. The headers that
            // follow stop caching, since the graph is rebuilt per request.
            Response.Clear();
            Response.CacheControl = "no-cache";
            Response.Cache.SetNoStore();
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            Response.ContentType = "text/xml";

            try
            {
                // Request's indexer also searches form fields, cookies and server variables, so id
                // may come by GET or POST. A missing id is reported through the catch block.
                if (Request["id"] == null)
                    throw new Exception("Not a valid \"id\" argument");

                string id = Request["id"];

                Root iceData = CreateDataFile(id);
                
                XmlSerializer serializer = new XmlSerializer(typeof(Root));
                serializer.Serialize(Response.OutputStream, iceData);

                // This second pass only feeds Debug.WriteLine, which is compiled out without the
                // DEBUG symbol; the client gets the stream written above.
                StringWriter writer = new StringWriter();
                serializer.Serialize(writer, iceData);
                Debug.WriteLine(writer.ToString());

                Response.OutputStream.Close();
            }
            catch (Exception ex)
            {
                // Reached for a missing id, an id with no '|' part, an unparseable GUID or any
                // other failure; writes an error element holding the message as UTF-8.
                XmlTextWriter writer = new XmlTextWriter(Response.OutputStream, Encoding.UTF8);
                writer.WriteStartElement("error");
                writer.WriteValue(ex.Message);
                writer.WriteEndElement();
                writer.Close();
             }
        }

        /// <summary>
        /// Splits id on '|' and switches on the type part. For "Company|475d90f4-…" the company
        /// becomes currentNode, and its two mapping rows give two person neighbours and two links.
        /// An unknown type returns null before any arrays are set.
        /// </summary>
        private Root CreateDataFile(string id)
        {
            Root data = new Root();

            data.currentNode = new RootCurrentNode();

            List<Node> nodes = new List<Node>();
            List<Link> links = new List<Link>();

            string[] objectNameTypeSplit = id.Split(new char[] { '|' });

            switch (objectNameTypeSplit[0])
            {
                case "Person":
                    {
                        ICE_Person person = ICE_Person.GetICE_Person(id);
                        data.currentNode.node = CreatePersonNodeFromObject(person);

                        // The centre node keeps the id exactly as requested, while neighbour keys
                        // are rebuilt below in lowercase.
                        Guid[] companyIds = person.GetCompanies();

                        foreach (Guid companyId in companyIds)
                        {
                            // Lowercase keys matter because the mapping client matches GUID text
                            // case-sensitively, and a neighbour's url reuses this key.
                            Node companyNode = CreateCompanyNodeFromObject(ICE_Company.GetICE_Company("Company|" + companyId.ToString().ToLower()));
                            nodes.Add(companyNode);
                            // Links always run from person to company, whichever side is the
                            // centre, so the current node is from here.
                            Link link = CreateLinkBetweenPersonCompany(data.currentNode.node, companyNode, "arbeitet für", "");
                            links.Add(link);
                        }
                        break;
                    }
                case "Company":
                    {
                        ICE_Company company = ICE_Company.GetICE_Company(id);
                        data.currentNode.node = CreateCompanyNodeFromObject(company);

                        Guid[] personIds = company.GetPersons();

                        foreach (Guid personId in personIds)
                        {
                            Node personNode = CreatePersonNodeFromObject(ICE_Person.GetICE_Person("Person|" + personId.ToString().ToLower()));
                            nodes.Add(personNode);
                            // Here the neighbour person is from and the centre company is to; only
                            // the verb text differs from the Person branch.
                            Link link = CreateLinkBetweenPersonCompany(personNode, data.currentNode.node, "works for", "");
                            links.Add(link);
                        }
                        break;
                    }
                default:
                    return null;
            }
            // Both arrays grow together, one node and one link per mapping row, so their lengths
            // always match.
            data.neighbors = nodes.ToArray();
            data.currentNode.link = links.ToArray();

            return data;
        }

        private Node CreatePersonNodeFromObject(ICE_Person person)
        {
            Node node = new Node();

            // id is the full "Person|guid" key, not a bare GUID, so it also serves as the page
            // parameter.
            node.id = person.PersonId;
            node.title = person.MatchCode;
            node.type = "Person";
            // Points back at this page with the key as id, so following a node recentres the graph
            // on it; UrlEncode escapes the '|'.
            node.url = "http://" + Request.ServerVariables["SERVER_NAME"] + ":" + Request.ServerVariables["SERVER_PORT"] + Request.ServerVariables["URL"] + "?id=" + Server.UrlEncode(person.PersonId);

            return node;
        }

        private Node CreateCompanyNodeFromObject(ICE_Company company)
        {
            Node node = new Node();

            node.id = company.CompanyId;
            node.title = company.MatchCode;
            node.type = "Company";
            Debug.WriteLine(node.id + "_" + node.title);
            node.url = "http://" + Request.ServerVariables["SERVER_NAME"] + ":" + Request.ServerVariables["SERVER_PORT"] + Request.ServerVariables["URL"] + "?id=" + Server.UrlEncode(company.CompanyId);

            return node;
        }

        /// <summary>
        /// The link id joins both node keys, e.g.
        /// person_map_company[Person|4bbd…]to[Company|475d…], giving one id per person-company
        /// pair. from and to reuse the node ids.
        /// </summary>
        private Link CreateLinkBetweenPersonCompany(Node from, Node to, string verb, string complement)
        {
            Link link = new Link();

            link.id = "person_map_company[" + from.id + "]to[" + to.id + "]";
            link.from = from.id;
            link.to = to.id;
            link.grammar = new LinkGrammar();
            link.grammar.verb = verb;
            link.grammar.complement = complement;

            return link;
        }

        public class ICE_Person
        {
            private string personId;
            private string matchCode;

            public string PersonId
            {
                get { return this.personId; }
                set { personId = value; }
            }

            public string MatchCode
            {
                get { return this.matchCode; }
                set { matchCode = value; }
            }

            /// <summary>
            /// Takes the GUID after '|' from PersonId, queries [PersonId] = 'guid', and returns
            /// each row's CompanyId in row order.
            /// </summary>
            public Guid[] GetCompanies()
            {
                string[] splitId = PersonId.Split(new char[] { '|' });

                MapPersonCompanyServiceClient client = new MapPersonCompanyServiceClient();
                MapPersonCompanyVO[] mapEntries = client.GetByQuery(String.Format("[PersonId] = '{0}'", splitId[1]), "");

                return (from x in mapEntries
                        select x.CompanyId).ToArray<Guid>(); 
            }

            public static ICE_Person GetICE_Person(string personID)
            {
                string[] splitID = personID.Split(new char[] { '|' });

                PersonServiceClient client = new PersonServiceClient();
                // PersonServiceClient compares lowercased text, so GUID case does not affect this
                // lookup; PersonId still stores the key unchanged.
                PersonVO person = client.GetByID(new Guid(splitID[1]));

                ICE_Person icePerson = new ICE_Person();
                icePerson.PersonId = personID;
                icePerson.MatchCode = person.Matchcode;

                return icePerson;
            }
        }

        public class ICE_Company
        {
            private string companyId;
            private string matchCode;

            public string CompanyId
            {
                get { return this.companyId; }
                set { companyId = value; }
            }

            public string MatchCode
            {
                get { return this.matchCode; }
                set { matchCode = value; }
            }

            public Guid[] GetPersons()
            {
                string[] splitId = CompanyId.Split(new char[] { '|' });

                MapPersonCompanyServiceClient client = new MapPersonCompanyServiceClient();
                // Same pattern as GetCompanies: it queries [CompanyId] = 'guid' and returns each
                // row's PersonId.
                MapPersonCompanyVO[] mapEntries = client.GetByQuery(String.Format("[CompanyId] = '{0}'", splitId[1]), "");

                return (from x in mapEntries
                        select x.PersonId).ToArray<Guid>(); 
            }

            public static ICE_Company GetICE_Company(string companyID)
            {
                string[] splitID = companyID.Split(new char[] { '|' });

                CompanyServiceClient client = new CompanyServiceClient();
                CompanyVO company = client.GetByID(new Guid(splitID[1]));

                ICE_Company iceCompany = new ICE_Company();
                iceCompany.CompanyId = companyID;
                iceCompany.MatchCode = company.Matchcode;

                return iceCompany;
            }
        }
    }
}
