/*
 * Reports import progress for the current web session. StartProgressBar names the entity,
 * RunProgressBar takes each row index, and EndProgressBar marks completion. Each writes an
 * EntityStatus to ProgressInfo keyed by the session id, so a live HttpContext with session state
 * is required.
 */
using System.Data;
using FAMS;

public class ImportProgressBar
{
    public ImportProgressBar()
    {
    }
    public static void StartProgressBar(string strlable)//start
    {
        EntityStatus es = new EntityStatus();
        es.EntityName = strlable;
        ProgressInfo.SetEntityStatus(System.Web.HttpContext.Current.Session.SessionID, es);
    }

    public  static void RunProgressBar(DataTable dtTable, int row)
    {
        EntityStatus es = new EntityStatus();
        // Turns the row index into a one-based count, except on the last row, which stays at Count
        // - 1. With 5 rows, row 0 reports 1 and row 4 reports 4, leaving the final step to
        // EndProgressBar.
        if (row == dtTable.Rows.Count - 1)
        {
            es.CurrentPosition = dtTable.Rows.Count - 1;
        }
        else
        {
            es.CurrentPosition = (row + 1);
        }
        es.Total = dtTable.Rows.Count;
        ProgressInfo.SetEntityStatus(System.Web.HttpContext.Current.Session.SessionID, es);
    }
    public static void EndProgressBar(DataTable dtTable)//end
    {
        EntityStatus es = new EntityStatus();
        es.CurrentPosition = dtTable.Rows.Count - 1;
        es.Total = dtTable.Rows.Count;
        es.EntityName = "Imported...";
        ProgressInfo.SetEntityStatus(System.Web.HttpContext.Current.Session.SessionID, es);

        // Reading the status back and setting CurrentPosition to Total fills the bar, e.g. 5 of 5.
        es = ProgressInfo.GetEntityStatus(System.Web.HttpContext.Current.Session.SessionID);
        es.CurrentPosition = es.Total;
        ProgressInfo.SetEntityStatus(System.Web.HttpContext.Current.Session.SessionID, es);
    }
}
