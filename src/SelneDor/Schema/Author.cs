/*
 * Author record whose Books list and each Book's Author form a reference cycle.
 */
using System.Collections.Generic;

namespace NewWebApi.Schema
{
    public class Author
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public List<Book> Books { get; set; }
    }
}
