using System;
using System.Collections.Generic;
using FenleDor.Data;

namespace FenleDor.Scheduling
{
    /// <summary>
    ///     The entries of one date, and the holiday that date falls in (if any).
    /// </summary>
    public class AgendaDay
    {
        public DateTime Date { get; }

        public IList<AgendaEntry> Entries { get; }

        public Holiday Holiday { get; }

        public bool IsHoliday => Holiday != null;

        public AgendaDay(DateTime date, IList<AgendaEntry> entries, Holiday holiday)
        {
            Date = date;
            Entries = entries;
            Holiday = holiday;
        }
    }
}
