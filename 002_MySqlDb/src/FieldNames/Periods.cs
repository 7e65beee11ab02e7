/*
 * Holds one accounting period: its id, book, start and end dates as strings, opening flag or
 * value, and day count. Each string getter doubles single quotes on every read, so the value can
 * be placed inside a SQL literal. The setter keeps the raw text, so repeated reads never escape it
 * twice. Reading a string property before it is set throws, because Replace is called on a null
 * field.
 */
namespace FieldNames
{
	using System;

	public class Periods
	{
        private int period_pid;
        private string book_fid;
        private string periodfrom;
        private string periodto;
        private int opening;
        private int noofdays;

		public Periods()
		{}

        public int Period_Pid
        {
            get
            {
                return period_pid;
            }
            set
            {
                period_pid = value;
            }
        }
		
        public int Opening
        {
            get
            {
                return opening;
            }
            set
            {
                opening = value;
            }
        }
        
        public string Book_Fid
        {
            get
            {
                // For example, a stored "B'1" is returned as "B''1".
                return book_fid.Replace("'", "''");
            }
            set
            {
                book_fid = value;
            }
        }
        
        public string PeriodFrom
        {
            get
            {
                return periodfrom.Replace("'", "''");
            }
            set
            {
                periodfrom = value;
            }
        }
		
        public string PeriodTo
        {
            get
            {
                return periodto.Replace("'", "''");
            }
            set
            {
                periodto = value;
            }
        }
		
        public int NoOfDays
        {
            get
            {
                return noofdays;
            }
            set
            {
                noofdays = value;
            }
        }

	}
}
