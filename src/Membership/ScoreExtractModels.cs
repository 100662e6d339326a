/*
 * Shared enums, an event-configuration contract, a file-backed selectable event and the league
 * data extractor contract, spread over four namespaces. PIN gives each of the ten pins its own
 * bit, and FOUL sits on the same bit as FrameValueFlags.Foul, so pins and frame flags can be
 * combined in one integer. ILeagueDataExtractor is disposable, so an implementation should be
 * disposed when the caller is done listing leagues or fetching game data.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace QuadeRo.Integration.Membership
{
	public enum ProductClassification
	{
		Junior,
		Adult,
		Silver,
		Concession,
		ConcessionSilver
	}
}

namespace QuadeRo.Integration.Generic
{
    public interface IEventConfiguration
    {
        Guid EventId { get; set; }
        string Title { get; set; }
        DateTime StartDate { get; set; }
        string Slug { get; set; }
    }

    public class SelectableEvent
    {
        public FileInfo File { get; set; }
        public string Title { get; set; }
        public DateTime? Start { get; set; }
    }
}

namespace QuadeRo.Integration
{
	#region Enums

	public enum Gender { Male, Female, Mixed, Unknown }
    	/// <summary>
    	/// Has no access modifier, so it is internal to its assembly. The Description attribute
    	/// holds a short tag for each level.
    	/// </summary>
    	enum LogLevel
    	{
    		[System.ComponentModel.Description("DBG")] Debug,
    		[System.ComponentModel.Description("INFO")] Information,
    		[System.ComponentModel.Description("WRN")] Warning,
    		[System.ComponentModel.Description("ERR")] Error
    	}

    	public enum TargetEnvironment
    	{
    		Local,
    		Dev,
    		Pilot,
    		Prod
    	}

    	/// <summary>
    	/// Pin n is bit n-1, so pin 1 is the least significant bit. FOUL is the Foul bit of
    	/// FrameValueFlags, clear of the ten pin bits it is ORed with.
    	/// </summary>
    	[Flags]
    	public enum PIN
    	{
    		/// <summary>
    		/// Pins combine by OR: pins 1, 2 and 10 give 1 | 2 | 512 = 515. The values 1024 and
    		/// 2048 are not used here and match Split and Correction in FrameValueFlags.
    		/// </summary>
    		ONE = 1,
    		TWO = 2,
    		THREE = 4,
    		FOUR = 8,
    		FIVE = 16,
    		SIX = 32,
    		SEVEN = 64,
    		EIGHT = 128,
    		NINE = 256,
    		TEN = 512,
    		FOUL = 4096
    	}
	#endregion
}

namespace QuadeRo.Integration.League
{
    /// <summary>
    /// Returns LeagueDetail objects, which LeagueDetail.Serialise can turn into XML.
    /// </summary>
    public interface ILeagueDataExtractor : IDisposable
    {
        List<LeagueDetail> ListLeagues();
        List<LeagueDetail> ListLeagues(DateTime minStartDate);
        LeagueDetail GetLeague(object identifier);
        List<LeagueDetail> FetchGameData(DateTime from, DateTime to);
        DateTime FindLatestGame();
        DateTime FindEarliestGame();
        string Path { get; }
    }
}
