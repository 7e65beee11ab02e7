using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using DAL;

namespace MySqlDb
{
    public partial class Reports
    {
        /// <summary>
        /// The rows Print.aspx lays out as barcodes (AssetBarCode: dtAssetBarcode, header, code image, footer as the
        /// profile AssetBarcodeProfileID names them) or labels (AssetLabel: dtAssetLabel, the five lines "column,Text"
        /// in Lable1..Lable5), one per asset in commonfilterids ("0" is every asset of the company).
        /// </summary>
        public dsReports ReturnDsBarcodes(Hashtable ht)
        {
            dsReports ds = new dsReports();
            string err = "";
            // Holds name/value pairs, starting with @company. The id placeholders are appended to
            // it.
            List<object> args = new List<object> { "@company", Users.CompanyId };
            string sql = @"select * from tbl_assetdetails join tbl_assets on asset_pid = asset_fid
                left join tbl_assetgroup on assetgroup_pid = assetgroup_fid left join tbl_block on block_pid = block_fid
                left join tbl_assetcategory on assetcategory_pid = assetcategory_fid left join tbl_location on location_pid = location_fid
                left join tbl_costcenter on costcenter_pid = costcenter_fid left join tbl_custodian on custodian_pid = custodian_fid
                left join tbl_department on department_pid = department_fid left join tbl_manufacturer on manufacturer_pid = manufacturer_fid
                left join tbl_measurementunit on measurementunit_pid = measurementunit_fid left join tbl_assetusers on assetuser_pid = assetuser_fid
                left join tbl_assettypes on assettype_pid = assettype_fid left join tbl_ownershiptype on ownershiptype_pid = ownershiptype_fid
                left join tbl_assetvouchervendor on assetvouchervendor_pid = assetvendor_fid
                where tbl_assetdetails.company_fid = @company";
            string ids = Conversion.C.Str(ht["commonfilterids"]);
            // "0" means no id filter.
            if (ids != "0")
            {
                List<string> names = new List<string>();
                foreach (string id in ids.Split(','))
                {
                    // names.Count is read before the Add, so "12,15" gives "@id0,@id1" and args
                    // gains "@id0",12,"@id1",15.
                    names.Add("@id" + names.Count);
                    args.Add(names[names.Count - 1]);
                    args.Add(Conversion.C.Int(id));
                }
                sql += " and assetdetail_pid in (" + string.Join(",", names.ToArray()) + ")";
            }
            DataTable assets = dtr.ParamaterizedGetTable(sql + " order by assetdetail_pid", out err, args.ToArray());
            // A failed query returns the dataset with no rows.
            if (assets == null)
            {
                return ds;
            }

            // Labels are built from the Lable keys and never read the barcode profile.
            if (Conversion.C.Str(ht["type"]) == "AssetLabel")
            {
                foreach (DataRow asset in assets.Rows)
                {
                    DataRow row = ds.Tables["dtAssetLabel"].NewRow();
                    row["assetdetail_pid"] = asset["assetdetail_pid"];
                    for (int i = 1; i <= 5; i++)
                    {
                        // "column,Text": the line reads "Text : value"; "0,None" leaves it empty.
                        string[] line = Conversion.C.Str(ht["Lable" + i]).Split(new char[] { ',' }, 2);
                        if (line.Length == 2 && assets.Columns.Contains(line[0]))
                        {
                            row["label" + i] = line[1] + " : " + Value(asset, line[0]);
                        }
                    }
                    ds.Tables["dtAssetLabel"].Rows.Add(row);
                }
                return ds;
            }

            DataTable profile = dtr.ParamaterizedGetTable("select * from tbl_barcodeprofile where barcodeprofile_pid = @pid and company_fid = @company",
                out err, "@pid", Conversion.C.Int(ht["AssetBarcodeProfileID"]), "@company", Users.CompanyId);
            // A missing profile, or one belonging to another company, leaves dtAssetBarcode empty.
            if (profile == null || profile.Rows.Count == 0)
            {
                return ds;
            }
            DataRow p = profile.Rows[0];
            foreach (DataRow asset in assets.Rows)
            {
                DataRow row = ds.Tables["dtAssetBarcode"].NewRow();
                row["assetdetail_pid"] = asset["assetdetail_pid"];
                row["header"] = Join(p, "header", asset);
                row["footer"] = Join(p, "footer", asset);
                string code = Join(p, "barcode", asset);
                // An empty code, or a null from CreateBarCode, still adds the row, just without an
                // image.
                System.Drawing.Image image = code == "" ? null : CreateBarCode(code, Conversion.C.Str(p["barcodeprofilesymbology"]), Conversion.C.Flt(p["barheight"]));
                if (image != null)
                {
                    MemoryStream ms = new MemoryStream();
                    image.Save(ms, ImageFormat.Png);
                    // The image is stored as PNG bytes.
                    row["barcode"] = ms.ToArray();
                }
                ds.Tables["dtAssetBarcode"].Rows.Add(row);
            }
            return ds;
        }

        /// <summary>The profile's part (header, barcode or footer): its columns 1..5 of the asset, each after the separator of the one before.</summary>
        static string Join(DataRow profile, string part, DataRow asset)
        {
            string text = "", sep = "";
            for (int i = 1; i <= 5; i++)
            {
                string column = Conversion.C.Str(profile[part + "_col" + i]);
                // Columns that are "", "none" or not in the result are skipped and leave the
                // pending separator unchanged.
                if (column != "" && column != "none" && asset.Table.Columns.Contains(column))
                {
                    // A separator is written only when a later column follows it, never at the
                    // end. With col1 sep "-", col2 "none" and col3 set, the result is "v1-v3".
                    text += sep + Value(asset, column);
                    sep = Conversion.C.Str(profile[part + "_col" + i + "_sep"]);
                }
            }
            return text;
        }

        static string Value(DataRow asset, string column)
        {
            object v = asset[column];
            // In this format "/" becomes the current culture's date separator.
            return v is DateTime ? ((DateTime)v).ToString("dd/MM/yyyy") : Conversion.C.Str(v);
        }
    }
}
