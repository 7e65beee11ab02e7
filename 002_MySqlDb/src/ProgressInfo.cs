/*
 * Keeps EntityStatus objects by string id in one Hashtable stored in application state under
 * ProgHash, shared by every request of the application.
 */
using System.Collections;
using System.Web;
using FAMS;

public class ProgressInfo
{
	public ProgressInfo()
	{
	}

    /// <summary>
    /// An unknown id, or an id whose value is not an EntityStatus, yields a new EntityStatus that
    /// is not stored.
    /// </summary>
    public static EntityStatus GetEntityStatus(string id)
    {
        Hashtable ht = GetHash();
        if (ht.ContainsKey(id))
        {
            if (ht[id] is EntityStatus)
            {
                return (EntityStatus)ht[id];
            }
            else
            {
                return new EntityStatus();
            }
        }
        return new EntityStatus();
    }
    public static void SetEntityStatus(string id, EntityStatus entity)
    {
        Hashtable ht = GetHash();
        ht[id] = entity;
    }
    private static Hashtable GetHash()
    {
        // A missing or non-Hashtable ProgHash entry is replaced with an empty table.
        if (HttpContext.Current.Application["ProgHash"] != null && HttpContext.Current.Application["ProgHash"] is Hashtable)
            return (Hashtable)HttpContext.Current.Application["ProgHash"];

        Hashtable ht = new Hashtable();
        HttpContext.Current.Application["ProgHash"] = ht;
        return ht;
    }
}
