//******************************* Module History ************************************
// Date of Creation: 2012/16/05
// Module Description: This module holds the field details for Pages .This module is used to get data from and in to the database.
//**********************************Changed History ********************************
// Sl No.        Date        Author          Description
// 

using System;
using System.Linq;
using System.Web;


namespace FieldNames
{
   public class Pages 
    {

        /// <summary>
        /// Each field backs exactly one property below, and the string fields stay null until their
        /// setters are called.
        /// </summary>
        private int page_id;

       private string elemtype;

       private string title;

       private int isroot;

       private int isparent;

       private int parentid;

       private double menuindex;
       
       private string url;
       
       private string img;

       private string tip;

       private string tgt;

       private string usertype;

       public int Page_Id
       {
           get { return page_id; }
           set { page_id = value; }
       }

       /// <summary>
       /// The string getters here return the stored text with every single quote doubled, so it can
       /// sit inside a quoted SQL literal. For example, O'Neil is stored as given and read back as
       /// O''Neil. The setter stores the raw value, so writing a value that was read back and then
       /// reading it again doubles the quotes once more: O''''Neil.
       /// </summary>
       public string ElemType
        {
            // Replace is called on the field itself, so reading any string property before it has
            // been assigned a non-null value throws NullReferenceException. Int and double
            // properties have no such precondition.
            get { return elemtype.Replace("'", "''"); }
            set { elemtype = value; }
        }
       
       public string Title
       {
           get { return title.Replace("'", "''"); }
           set { title = value; }
        }

       public int IsRoot
       {
           get { return isroot; }
           set { isroot = value; }
       }

       public int IsParent
       {
           get { return isparent; }
           set { isparent = value; }
       }

       public int ParentId
       {
           get { return parentid; }
           set { parentid = value; }
       }

       public double MenuIndex 
       {
            get { return menuindex; }
            set { menuindex = value; }
        }

       public string Url
       {
           get { return url.Replace("'", "''"); }
           set { url = value; }
       }

       public string Img
       {
           get { return img.Replace("'", "''"); }
           set { img = value; }
        }

       public string Tip
       {
           get { return tip.Replace("'", "''"); }
           set { tip = value; }
       }

       public string Tgt
       {
           get { return tgt.Replace("'", "''"); }
           set { tgt = value; }
       }

       public string UserType
       {
           get { return usertype.Replace("'", "''"); }
           set { usertype = value; }
       }
    }
}
