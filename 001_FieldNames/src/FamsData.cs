using System.Data;

/// <summary>
/// Base for the data classes. Every operation is a no-op default: 0, empty table or set, "", or the
/// input echoed back. Subclasses override only what they use.
/// </summary>
public class FamsData
{
    public string StringErr;

    public FamsData()
    {
    }

    public virtual int InsertData(object obj)
    {
        return 0;
    }

    public virtual int InsertData(object obj, out string error)
    {
        error = "";
        return 0;
    }

    public virtual int DeleteData(object obj)
    {
        return 0;
    }

    public virtual DataTable SelectData(object obj)
    {
        return new DataTable();
    }

    public virtual DataTable SelectData(object obj, out object result)
    {
        result = null;
        return new DataTable();
    }

    public virtual DataSet ReturnDataSet(object obj)
    {
        return new DataSet();
    }

#if WEB
    public virtual dsReports ReturnDsReports(object obj)
    {
        return new dsReports();
    }

#endif
    public virtual DataSet SelectDataSet(object obj)
    {
        return new DataSet();
    }

    public virtual int UpdateData(object obj)
    {
        return 0;
    }

    public virtual int UpdateData(object obj, out object result)
    {
        result = null;
        return 0;
    }

    public virtual string GetStringData(object obj)
    {
        return "";
    }

    /// <summary>
    /// Returns the request itself unless overridden, so a caller cannot tell "not handled" from a
    /// real result.
    /// </summary>
    public virtual object SelectObject(object obj)
    {
        return obj;
    }

    public virtual object SelectParent(object obj)
    {
        return obj;
    }
}
