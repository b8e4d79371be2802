/*
 * Handles POST graphql by building a new schema on every request, converting the body's JSON
 * variables into GraphQL inputs, and running the query and operation name through the document
 * executer.
 */
using GraphQL;
using GraphQL.NewtonsoftJson;
using GraphQL.Types;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using NewWebApi.GraphQLStruct;
using NewWebApi.Schema;
using System;
using System.Threading.Tasks;

namespace NewWebApi.Controllers
{
    public class GraphQLController : Controller
    {
        [Route("graphql")]
        [HttpPost]
        public async Task<IActionResult> GraphQL([FromBody] GraphQLQuery query)
        {
            var schema = new MySchema();
            var result = await new DocumentExecuter().ExecuteAsync(option =>
            {
                option.Schema = schema.Schema;
                option.Query = query.Query;
                option.OperationName = query.OperationName;
                option.Variables = new GraphQLSerializer().ReadNode<Inputs>(query.Variables);
            });

            // Any reported error yields a bare 400, so error messages from execution never reach
            // the caller.
            if (result.Errors?.Count > 0)
            {
                return BadRequest();
            }
            return Ok(result);
        }        
    }
}
