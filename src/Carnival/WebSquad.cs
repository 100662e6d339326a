/*
 * Describes one squad by its Guid, start time, lane count and cost, with Free and In counts for
 * singles, doubles and teams; WebEntry.SquadGuid holds the matching Guid.
 */
using System;

namespace QuadeRo.Integration.Carnival
{
    public class WebSquad
    {
        public Guid SquadGuid { get; set; }
        public DateTime StartDate { get; set; }
        public int Lanes { get; set; }
        public decimal Cost { get; set; }
        public int FreeSingles { get; set; }
        public int FreeDoubles { get; set; }
        public int FreeTeams { get; set; }
        public int InSingles { get; set; }
        public int InDoubles { get; set; }
        public int InTeams { get; set; }
    }
}
