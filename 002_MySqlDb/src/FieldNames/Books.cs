/*
 * Holds a book's string id and name. Reading SystemBookName doubles each single quote so the value
 * can sit inside a single-quoted SQL literal.
 */
using System;
namespace FieldNames
{
	/// <summary>
	/// Summary description for Books.
	/// </summary>
	public class Books
	{
		#region Private Fields

		private string book_pid;
		private string systembookname;
		#endregion

		#region Properties

		public string Book_Pid
		{
			get
			{
				return book_pid;
			}
			set
			{
				book_pid = value;
			}
		}

		public string SystemBookName
		{
			get
			{
				return systembookname.Replace("'", "''");
			}
			set
			{
				systembookname = value;
			}
		}
		#endregion
	}
}
