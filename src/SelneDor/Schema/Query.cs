/*
 * Read resolvers for the GraphQL Query type, also called directly by the REST controller, with all
 * results served from Context.Current. The book and author lookups match by id and give null for
 * an unknown id.
 */
using GraphQL;
using GraphQL.Types;
using NewWebApi.Schema;
using System.Collections.Generic;
using System.Linq;

namespace NewWebApi.Schema
{
    [GraphQLMetadata("Query")]
    public class Query
    {
        private Context context { get; set; }
        public Query()
        {
            context = Context.Current;
        }

        [GraphQLMetadata("books")]
        public List<Book> GetBooks()
        {
            // Returns the live shared list, so callers see later additions.
            return context.Books;
        }

        [GraphQLMetadata("book")]
        public Book GetBook(int id)
        {
            // Where followed by FirstOrDefault returns the first match, so with duplicate ids the
            // earlier entry wins.
            return context.Books.Where(x=>x.Id == id).FirstOrDefault();
        }

        [GraphQLMetadata("authors")]
        public List<Author> GetAuthors()
        {
            return context.Authors;
        }

        [GraphQLMetadata("author")]
        public Author GetAuthor(int id)
        {
            return context.Authors.Where(x=>x.Id == id).FirstOrDefault();
        }

        [GraphQLMetadata("addAuthor")]
        public void AddAuthor(Author author)
        {            
            context.Authors.Add(author);            
        }

        [GraphQLMetadata("addBook")]
        public void AddBook(Book book)
        {
            context.Books.Add(book);
        }
    }
}
