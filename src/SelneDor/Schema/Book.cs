/*
 * Book record whose Author stays null when it is created through the addBook mutation.
 */
using System;
using GraphQL;

namespace NewWebApi.Schema
{
    public class Book
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public DateTime Published { get; set; }
        public Author Author { get; set; }
    }
}
