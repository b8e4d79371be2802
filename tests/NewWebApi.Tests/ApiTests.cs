/*
 * Integration tests that host the web app in an in-memory TestServer and call its REST routes and
 * its /graphql endpoint over HTTP. Get and PostData fail the test on any non-success status and
 * parse the JSON body. Post returns the raw response so tests can check status codes and exact
 * bodies. The mutation test expects changes made through GraphQL to show up in both GraphQL
 * queries and the REST author route.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.TestHost;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NewWebApi.Tests
{
    public class ApiTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test builds its own TestServer
        /// from Program.CreateWebHostBuilder with no arguments.
        /// </summary>
        private readonly HttpClient client = new TestServer(Program.CreateWebHostBuilder(new string[0])).CreateClient();

        private async Task<JToken> Get(string path)
        {
            var response = await client.GetAsync(path);
            response.EnsureSuccessStatusCode();
            return JToken.Parse(await response.Content.ReadAsStringAsync());
        }

        private Task<HttpResponseMessage> Post(object body)
        {
            // Every post goes to /graphql with the anonymous object serialized to JSON.
            return client.PostAsync("/graphql", new StringContent(JToken.FromObject(body).ToString(), Encoding.UTF8, "application/json"));
        }

        private async Task<JToken> PostData(string query)
        {
            var response = await Post(new { query });
            response.EnsureSuccessStatusCode();
            // Returns only the "data" member; a response with status 2xx and errors still passes
            // here.
            return JToken.Parse(await response.Content.ReadAsStringAsync())["data"];
        }

        [Fact]
        public async Task RestBooks()
        {
            var books = await Get("/books");
            // Only the first four titles are compared, so extra books after them still pass.
            Assert.Equal(new[] { "The Old Man and the Sea", "In Our Time", "Oliver Twist", "David Copperfield" }, books.Select(b => (string)b["title"]).Take(4));
            var book = await Get("/book/1");
            Assert.Equal("The Old Man and the Sea", (string)book["title"]);
            Assert.Equal("Hemingway", (string)book["author"]["lastName"]);
        }

        [Fact]
        public async Task RestAuthors()
        {
            var authors = await Get("/authors");
            Assert.Equal(new[] { "Hemingway", "Dickens" }, authors.Select(a => (string)a["lastName"]).Take(2));
            var author = await Get("/author/2");
            Assert.Equal("Dickens", (string)author["lastName"]);
            Assert.Equal(new[] { "Oliver Twist", "David Copperfield" }, author["books"].Select(b => (string)b["title"]));
        }

        [Fact]
        public async Task UnknownIdIsNotFound()
        {
            // Id 99 is not in the seeded data, so both routes must answer 404 rather than an empty
            // body.
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/book/99")).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/author/99")).StatusCode);
        }

        [Fact]
        public async Task GraphiQlPage()
        {
            var response = await client.GetAsync("/graphql");
            Assert.Equal("text/html", response.Content.Headers.ContentType.MediaType);
            Assert.Contains("graphiql", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task GraphQLQuery()
        {
            var response = await Post(new { query = "query B($id: ID){ book(id: $id) { title author { lastName } } }", operationName = "B", variables = new { id = 3 } });
            // The whole raw body is compared, so any extra member or whitespace in the response
            // fails the test.
            Assert.Equal(@"{""data"":{""book"":{""title"":""Oliver Twist"",""author"":{""lastName"":""Dickens""}}}}", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task GraphQLMutations()
        {
            // addAuthor returns the full author list, not only the new author.
            var authors = (await PostData("mutation { addAuthor(id: 3, firstName: \"Leo\", lastName: \"Tolstoy\") { lastName } }"))["addAuthor"];
            Assert.Equal(new[] { "Hemingway", "Dickens", "Tolstoy" }, authors.Select(a => (string)a["lastName"]));
            var books = (await PostData("mutation { addBook(id: 5, title: \"War and Peace\", published: \"1869-01-01\") { title published } }"))["addBook"];
            // Five books means the four seeded ones plus the new book 5.
            Assert.Equal(5, books.Count());
            Assert.Equal("War and Peace", (string)books.Last()["title"]);
            Assert.Equal("1869-01-01", (string)books.Last()["published"]);
            var data = await PostData("{ authors { lastName } books { title } }");
            Assert.Equal("Tolstoy", (string)data["authors"].Last()["lastName"]);
            Assert.Equal("War and Peace", (string)data["books"].Last()["title"]);
            // The REST route reads the author that the GraphQL mutation added.
            Assert.Equal("Tolstoy", (string)(await Get("/author/3"))["lastName"]);
        }

        [Fact]
        public async Task GraphQLErrorIsBadRequest()
        {
            // Querying an unknown field must produce 400, not 200 with errors.
            Assert.Equal(HttpStatusCode.BadRequest, (await Post(new { query = "{ nope }" })).StatusCode);
        }
    }
}
