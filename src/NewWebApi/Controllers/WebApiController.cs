/*
 * Serves books and authors over plain GET routes by calling Query directly, without GraphQL.
 * Because Query reads the shared Context.Current, these routes see the same data as the GraphQL
 * endpoint, including mutations.
 */
using Microsoft.AspNetCore.Mvc;
using NewWebApi.Schema;

namespace NewWebApi.Controllers
{
    public class WebApiController : Controller
    {
        private Query query { get; set; }
        
        public WebApiController()
        {
            query = new Query();
        }

        [Route("book/{id}")]
        [HttpGet]
        public ActionResult GetBook(int id)
        {
            var book = query.GetBook(id);
            // GetBook gives null for an unknown id, for example book/9 when only the seeded ids 1
            // to 4 exist, and that becomes 404.
            if (book == null)
            {
                return NotFound();
            }
            return Ok(book);
        }

        [Route("books")]
        [HttpGet]
        public ActionResult GetBooks()
        {
            var books = query.GetBooks();
            // The shared list is never null, so an empty list returns 200 rather than 404.
            if (books == null)
            {
                return NotFound();
            }
            return Ok(books);
        }

        [Route("author/{id}")]
        [HttpGet]
        public ActionResult GetAuthor(int id)
        {
            var author = query.GetAuthor(id);
            if (author == null)
            {
                return NotFound();
            }
            return Ok(author);
        }

        [Route("authors")]
        [HttpGet]
        public ActionResult GetAuthors()
        {
            var authors = query.GetAuthors();
            if (authors == null)
            {
                return NotFound();
            }
            return Ok(authors);
        }
    }
}
