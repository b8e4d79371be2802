// Stand-in for the graphiql package (namespace GraphiQl), which no registry here serves.
// It hands on to GraphQL.Server.Ui.GraphiQL: GET /graphql serves the GraphiQL page,
// whose queries POST to the GraphQLController's /graphql.
using Microsoft.AspNetCore.Builder;

namespace GraphiQl
{
    public static class GraphiQlExtensions
    {
        public static IApplicationBuilder UseGraphiQl(this IApplicationBuilder app)
        {
            return app.UseGraphQLGraphiQL("/graphql");
        }
    }
}
