/*
 * Gathers one carnival's header details, optional costs and all its related collections into a
 * single object graph: bowlers, series, entries, squads, trophy events, divisions, qualifying rows
 * and grade overrides. The child types point at each other through matching id fields such as
 * BowlerId, DivisionId, EntryNumber and SquadGuid, not through object references.
 */
using System;
using System.Collections.Generic;

namespace QuadeRo.Integration.Carnival
{
    public class WebCarnival
    {
        public Guid EventGuid { get; set; }
        public string Title { get; set; }
        public DateTime StartDate { get; set; }
        public string Venue { get; set; }
        public string ContactName { get; set; }
        public string ContactText { get; set; }
        /// <summary>
        /// Both costs are nullable, so an unset cost stays null and is not the same as zero.
        /// </summary>
        public decimal? SquadCost { get; set; }
        public decimal? AllEventsCost { get; set; }
        public string Organisation { get; set; }
        public string Slug { get; set; }
        public bool Wipefirst { get; set; }
        /// <summary>
        /// None of the lists has an initialiser, so each one is null until it is assigned, and
        /// readers must handle that.
        /// </summary>
        public List<WebCarnivalBowler> Bowlers { get; set; }
        public List<WebSeries> Series { get; set; }
        public List<WebEntry> Entries { get; set; }
        public List<WebSquad> Squads { get; set; }
        public List<WebTrophyEvent> Events { get; set; }
        public List<WebTrophyDivision> Divisions { get; set; }
        public List<WebTrophyQualifying> Qualifying { get; set; }
        public List<WebGradeOverride> GradeOverrides { get; set; }
        }
}
