/*
 * Holds the highlight colours for cell states and a grid column template. The template puts one
 * drop-down list in each grid row. The list is bound to a lookup table in a DataSet that is named
 * after the column, and it is preselected from that row's value in a second table. The second
 * table must have a column with the same name and one row per grid DataSetIndex.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;

public class LegendColor
{

    /// <summary>
    /// Color.Empty, i.e. no colour set, for a cell whose data is in order.
    /// </summary>
    public static System.Drawing.Color PROPERDATA = System.Drawing.Color.Empty;
    public static System.Drawing.Color DUPLICATEENTRY = System.Drawing.Color.FromArgb(0, 153, 0);
    public static System.Drawing.Color DATATYPEERROR = System.Drawing.Color.FromArgb(255, 0, 0);
    public static System.Drawing.Color REQUIREDFIELD = System.Drawing.Color.FromArgb(252, 252, 102);
    public static System.Drawing.Color DATALREADYINDB = System.Drawing.Color.FromArgb(255, 204, 153);
    public static System.Drawing.Color DATADOESNOTEXIST = System.Drawing.Color.FromArgb(102, 255, 255);
    public static System.Drawing.Color EXCEEDLENGTH = System.Drawing.Color.FromArgb(192, 192, 192);
    public static System.Drawing.Color VARIOUSERROR = System.Drawing.Color.FromArgb(255, 128, 0);

    public LegendColor()
    {
    }
}

public class MyTemplate : System.Web.UI.ITemplate
{
    private string colname, CntrlName;
    protected RadComboBox lControl;
    protected DataSet datas;
    protected DataTable dtExcel;
    protected int RowIndex;

    /// <summary>
    /// The control name is the column name lowercased with its spaces removed. For example, "Asset
    /// Type" gives "assettype" and the control ID "ddlassettype".
    /// </summary>
    public MyTemplate(string cName, DataSet ds, DataTable dt)
    {
        colname = cName;
        datas = ds;
        dtExcel = dt;
        CntrlName = colname.ToLower().Replace(" ", "");
    }

    /// <summary>
    /// Called once per grid row; the list is filled later in its DataBinding handler.
    /// </summary>
    public void InstantiateIn(System.Web.UI.Control container)
    {
        DropDownList cbox = new DropDownList();
        cbox.ID = "ddl" + CntrlName; 
       
        cbox.Width = Unit.Pixel(90);
        cbox.DataBinding += new EventHandler(lControl_DataBinding);
        container.Controls.Add(cbox);
    }

    /// <summary>
    /// The lookup table is shared by all rows, so only the first binding inserts the "Please
    /// Select" row at index 0; later bindings find it already there. Value and text both come from
    /// column 1, so the selected value is the display text.
    /// </summary>
    public void lControl_DataBinding(Object sender, EventArgs e)
    {
        DropDownList cbox = (DropDownList)sender;
        GridDataItem container = (GridDataItem)cbox.NamingContainer;

        DataRow dr = datas.Tables[Conversion.C.Str(colname)].NewRow();
        dr[0] = 0; dr[1] = "Please Select";

        DataTable dataTable = datas.Tables[Conversion.C.Str(colname)];

        if (dataTable.Rows.Count > 0)
        {
            if (Conversion.C.Str(dataTable.Rows[0][1]) != "Please Select")
            {
                dataTable.Rows.InsertAt(dr, 0);
            }
            else
            {
                RowIndex = RowIndex + 1;
            }
        }
        else
        {
            dataTable.Rows.InsertAt(dr, 0);
        }

        cbox.DataSource = dataTable;
        cbox.DataValueField = Conversion.C.Str(datas.Tables[Conversion.C.Str(colname)].Columns[1]);
        cbox.DataTextField = Conversion.C.Str(datas.Tables[Conversion.C.Str(colname)].Columns[1]);

        // The row position in the data source selects which row of the source table to match.
        RowIndex = container.DataSetIndex;
        int exists = 0;
        for (int i = 0, l = dataTable.Rows.Count; i < l; i++)
        {
            // The match ignores case. For example, "laptop" matches a lookup row "Laptop"; with no
            // match the list falls back to "Please Select".
            if (Conversion.C.Str(dataTable.Rows[i][1]).ToLower() == Conversion.C.Str(dtExcel.Rows[RowIndex][colname]).ToLower())
            {
                exists = 1;
                break;
            }
        }
        if (exists == 1)
        {
            cbox.SelectedValue = Conversion.C.Str(dtExcel.Rows[RowIndex][colname]);
        }
        else
        {
            cbox.SelectedValue = "Please Select";
        }
    }
}
