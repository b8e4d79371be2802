/*
 * JSON body posted to the GraphQL endpoint, with variables kept as a raw JSON object.
 */
using Newtonsoft.Json.Linq;

namespace NewWebApi.GraphQLStruct
{
    public class GraphQLQuery
    {
        public string OperationName { get; set; }
        public string NamedQuery { get; set; }
        public string Query { get; set; }
        public JObject Variables { get; set; }
    }
}
