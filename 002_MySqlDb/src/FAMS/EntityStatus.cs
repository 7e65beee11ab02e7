/*
 * Serializable holder for a progress total and position, plus an entity's name, code and
 * description, with the text fields defaulting to empty.
 */
using System;

namespace FAMS
{
    [Serializable]
    public class EntityStatus
    {
        public double Total;
        public double CurrentPosition;
        public string EntityName = "";
        public string EntityCode = "";
        public string EntityDescription = "";

        public EntityStatus()
        {
        }
    }
}
