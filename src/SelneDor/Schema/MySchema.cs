/*
 * Builds the GraphQL schema from SDL text and binds its Query and Mutation types to the Query and
 * Mutation classes. Their GraphQLMetadata names map each field to a method.
 */
using GraphQL.Types;
using GraphQL.Utilities;
using System;

namespace NewWebApi.Schema
{
    public class MySchema
    {
        public ISchema Schema { get; set; }
        public MySchema()
        {
            // Resolver parameters are matched to these field arguments by name; for example,
            // addBook's published String reaches Mutation.AddBook as a string for it to parse.
            var schema = GraphQL.Types.Schema.For(@"
                  type Author {
                    id: ID                                
                    firstName: String
                    lastName: String                                    
                    books: [Book]                    
                  }

                  type Book {
                    id: ID
                    title: String                 
                    published: Date
                    author: Author
                  }     

                  type Query {
                      books: [Book]
                      book (id: ID): Book
                      author(id: ID): Author
                      authors: [Author]
                      }

                type Mutation {
                    addAuthor(id:ID, firstName: String, lastName:String): [Author]
                    addBook(id:ID, title: String, published:String): [Book]
                 }", _ =>
            {
                // The class-level GraphQLMetadata names tie each included class to its SDL type.
                _.Types.Include<Query>();
                _.Types.Include<Mutation>();
            });

            this.Schema = schema;
        }
    }
}
