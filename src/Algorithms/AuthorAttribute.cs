/*
 * Declares an attribute that takes an author name, which the constructor ignores.
 */
using System;
namespace Algorithms{
	class AuthorAttribute : System.Attribute {
		public AuthorAttribute (string authorName) {}
	}
}
