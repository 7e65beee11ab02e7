/*
 * Serves tree views of categories, locations and cost centres. SelectData picks a table from a
 * header text. DeleteData parses a name|ids string, deletes the listed rows and reports the
 * outcome through DisplayMessage.
 */
using System;
using static DisplayMessage;
using System.Linq;
using System.Web;
using System.Data;

namespace MsSqlDb
{
    public class Tree : FamsData
    {
        DAL.MSDataTier Dtr = new DAL.MSDataTier();
        string uni = "";
        public Tree()
        {
        }

        public override DataTable SelectData(object o)
        {
            string qry = "";
            string HeaderText = o.ToString();
            DAL.MSDataTier tier = new DAL.MSDataTier();
            DataTable dt=new DataTable();
            // The exact "AllLocations" test must come before the Contains("Location") test, which
            // would otherwise match it and apply the Users.Locations filter.
            if (HeaderText == "AllLocations")
            {
                uni = "1162";
                qry = "select * from tbl_location where company_fid=" + Users.CompanyId;
                return  Dtr.ExecuteDataTable(qry, out Dtr.Err);
            }
            // The checks are substring matches taken in this order, so a header containing both
            // Category and Location returns categories, and an unmatched header yields an empty
            // table.
            if (HeaderText.Contains("Category"))
            {
                uni = "1161";
                return Dtr.ExecuteDataTable("select * from tbl_assetcategory where   company_fid="+Users.CompanyId,out Dtr.Err);
            }
            if (HeaderText.Contains("Location"))
            {
                uni = "1162";
                // Users.Locations is inserted as the IN list, which limits the rows to the pids it
                // names.
                return Dtr.ExecuteDataTable("select * from tbl_location where company_fid=" + Users.CompanyId
                    + " and location_pid in(" + Users.Locations +")", out Dtr.Err);
            }
            if (HeaderText.Contains("Cost Center"))
            {
                uni = "1163";
                return Dtr.ExecuteDataTable("select * from tbl_costcenter where company_fid="+Users.CompanyId,out Dtr.Err);
            }
            return new DataTable();
        }

        public override int DeleteData(object o)
        {
             string HeaderText = System.Convert.ToString(o);
             // The argument must contain a pipe: the text before it is the tree name and the text
             // after it is the id list. "Location|3,7" gives HeaderName Location and ColPids 3,7;
             // with no pipe, Substring(0, -1) throws ArgumentOutOfRangeException.
             string HeaderName = HeaderText.Substring(0, HeaderText.IndexOf("|"));
             string ColPids = HeaderText.Substring(HeaderText.IndexOf("|") + 1);
             // Only digits, commas and whitespace are allowed in the id list; anything else
             // replaces the whole list with 0, so the IN list stays numeric.
             if (!System.Text.RegularExpressions.Regex.IsMatch(ColPids, @"^[\d,\s]*$"))
                 ColPids = "0";
             string qry = "";

                if (HeaderName == "Category")
                {
                    uni = "1164+";
                    qry = "delete from tbl_assetcategory where assetcategory_pid in (" + ColPids + ")";
                    // Deleting a category also removes its tbl_assetcategorydetails rows in the
                    // same batch.
                    qry = qry + ";delete from tbl_assetcategorydetails where assetcategory_fid in (" + ColPids + ")";
                }
                else if (HeaderName == "Location")
                {
                    uni = "1165";
                    qry = "delete from tbl_location where location_pid in (" + ColPids + ")";
                }
                else if (HeaderName == "Cost Center")
                {
                    uni = "1166";
                    qry = "delete from tbl_costcenter where costcenter_pid in (" + ColPids + ")";
                    
                }

             int DeleteData = Dtr.UpdateDB(qry,out Dtr.Err);
             if (DeleteData > 0)
             {
                 DisplayMessage.ShowMessage(ResourceType.Success, HeaderName + "(and its related " + HeaderName + "  were successfully deleted.",Dtr.Err);
             }
             else
             {
                 int MessageType = (int)DisplayMessage.ResourceType.ErrorEncountered;
                 string Message = "There was an error while processing the request.";
                 string ErrMSG = "M" + "," + Users.GPName + "," + "D" + "," + uni + "," + Dtr.Err;
                 DisplayMessage.ShowMessage((DisplayMessage.ResourceType)MessageType, Message, ErrMSG);
             }

             return DeleteData;
        }
    }
}
