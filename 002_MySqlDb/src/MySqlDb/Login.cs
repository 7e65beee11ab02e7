//******************************* Module History ************************************
// Date of Creation:  2009/12/09
// Module Description: This module is used to check username and password in database.
//**********************************Changed History ********************************
// Sl No.        Date        Author          Description
//

using System;
using System.Data;
using System.Collections;
using Conversion;

namespace MySqlDb
{

    /// <summary>
    /// This module is used to check username and password in database.
    /// </summary>
    public class Login : FamsData
    {
        public Login()
        {
        }

        /// <summary>
        /// Ignores its argument and always returns an empty string.
        /// </summary>
        public override Object SelectObject(Object o)
        {

            return "";
        }

        public override DataSet SelectDataSet(Object o)
        {
            DataSet dataSet = new DataSet();
            if (o is Hashtable)
            {
                String strSql = "";
                Hashtable val = (Hashtable)o;

                if (C.Str(val["Type"]) == "CheckAdLogin")
                {
                    strSql = "select * from tbl_company \r\n                        inner join tbl_activedirectory on activedirectory_fid = activedirectory_pid\r\n                        where company_pid=" + C.Int(val["CompanyId"]);
                    // Two statements separated by ';' fill two tables: first the company with its
                    // directory, then the user. The user is matched on username when its
                    // activedirectory_fid is -1, and on Adusername otherwise. The directory comes
                    // from the user, or from the company when the user's value is null or 0. Any
                    // other input returns an empty DataSet.
                    strSql = strSql + "; select *, tbl_usertypes.usertype as userrole,tbl_usermaster.activedirectory_fid as useractivedirId from tbl_usermaster\r\n                                inner join tbl_company on tbl_usermaster.company_fid= company_pid\r\n                                inner join tbl_usertypes on usertype_id_pk = tbl_usermaster.usertype_id_fk\r\n                            left join tbl_activedirectory on (case when ifnull(tbl_usermaster.activedirectory_fid,0)=0 then tbl_company.activedirectory_fid else tbl_usermaster.activedirectory_fid end) = activedirectory_pid\r\n                            where (case when ifnull(tbl_usermaster.activedirectory_fid,0)=-1 then tbl_usermaster.username else tbl_usermaster.Adusername end)='" + C.StrDBSafe(val["Username"]) + "'  and company_pid=" + C.Int(val["CompanyId"]) + "";
                return dtr.ExecuteDataSet(strSql, out dtr.Err);
            }
            }
            return dataSet;

        }

        public override DataTable SelectData(Object o)
        {
            DataTable dataTable = new DataTable();
            if (o is Hashtable)
            {
                String strSql = "";
                Hashtable c = (Hashtable)o;
                if (C.Str(c["Type"]) == "GetLoginType")
                {
                    // The company row is returned only when loginmode is 'AD' and the given
                    // credentials do not belong to a user named admin with usertype admin. ifnull
                    // treats no such user as 0, so an admin login yields no row.
                    strSql = "select * from tbl_company  where company_pid=" + C.Int(c["CompanyId"]) + " and  ifnull((select  ifnull(user_id_pk,0) from tbl_usermaster inner join tbl_usertypes on usertype_id_pk = tbl_usermaster.usertype_id_fk  where username ='admin' and  username='" + C.StrDBSafe(c["Username"]) + "' and password='" + C.StrDBSafe(c["Password"]) + "' and  tbl_usertypes.usertype='admin' and tbl_usermaster.company_fid=company_pid limit 1),0)<=0 and loginmode='AD'";
                return dtr.ExecuteDataTable(strSql, out dtr.Err);
            }
                else if (C.Str(c["Type"]) == "IsValidUser")
                {
                    strSql = "select *, tbl_usertypes.usertype as userrole from tbl_usermaster\r\n                                inner join tbl_company on tbl_usermaster.company_fid= company_pid\r\n                                inner join tbl_usertypes on usertype_id_pk = tbl_usermaster.usertype_id_fk\r\n                                where company_pid=tbl_usermaster.company_fid\r\n                                and Adusername='" + C.StrDBSafe(c["AdUsername"]) + "' and company_pid='"+C.Int(c["CompanyId"])+"'";
                    return dtr.ExecuteDataTable(strSql, out dtr.Err);
                }
            }
            else
            {
                String strSql;
                // The packet-size statement is attempted, and any exception is swallowed so the
                // menu still loads. Then every page is returned by menuindex with newurl, which is
                // empty for a blank url and otherwise prefix, page_id, "','", url and suffix.
                if (C.IsEmpty(o))
                {

                    try
                    {
                        strSql = "set global max_allowed_packet=9999999999999999999";

                        dtr.UpdateDB(strSql, out strSql);
                    }
                    catch
                    {
                    }

                    return dtr.ExecuteDataTable("select *,(case when ifnull(url,'')='' then '' else concat(prefix,page_id,''',''',url,suffix) end) as newurl from tbl_pages order by menuindex", out dtr.Err);

                }

                String values = C.Str(o);
                // Other strings must be "username|password|companyId", bound as parameters. Fewer
                // than three parts throws IndexOutOfRangeException.
                String[] val = values.Split('|');

                strSql = "select *, tbl_usertypes.usertype as userrole from tbl_usermaster\r\n                                inner join tbl_company on tbl_usermaster.company_fid= company_pid\r\n                                inner join tbl_usertypes on usertype_id_pk = tbl_usermaster.usertype_id_fk\r\n                                where company_pid=tbl_usermaster.company_fid\r\n                                and username=?username and password=?pwd and company_pid=?cmpid";
                return dtr.ParamaterizedGetTable(strSql, out dtr.Err, "username", val[0], "pwd", val[1], "cmpid", val[2]);
            }
            // Reached only by a Hashtable whose Type matches neither case, and returns an empty
            // table.
            return dataTable;
        }

        DAL.DataTier dtr = new DAL.DataTier();
    }
}
