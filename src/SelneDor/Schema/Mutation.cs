/*
 * GraphQL mutation resolvers, bound by name to the schema's Mutation type, that append to the
 * shared Context.Current lists and return each whole updated list.
 */
using GraphQL;
using GraphQL.Types;
using NewWebApi.Schema;
using System;
using System.Collections.Generic;

namespace NewWebApi.Schema
{
    [GraphQLMetadata("Mutation")]
    public class Mutation
    {
        private Context context { get; set; }
        public Mutation()
        {
            context = Context.Current;
        }

        [GraphQLMetadata("addAuthor")]
        public List<Author> AddAuthor(int id, string firstName, string lastName)
        {
            context.Authors.Add(new Author { Id = id, FirstName = firstName, LastName = lastName });
            return context.Authors;
        }

        [GraphQLMetadata("addBook")]
        public List<Book> AddBook(int id, string title, string published)
        {
            // Convert.ToDateTime throws on an unparsable published string. A duplicate id is
            // simply added as another entry.
            context.Books.Add(new Book { Id = id, Title = title, Published = Convert.ToDateTime(published) });
            return context.Books;
        }
    }
}
