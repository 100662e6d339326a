/*
 * Runs one pass through the library as a caller would, against the local results server. It loads
 * the saved settings and points TenpinResultsWebAPI at them before any web call. It then activates
 * a carnival, fills the returned object's lists and posts it back, and reads that carnival's
 * events and qualifiers by slug. Last, it posts one member and verifies that member by surname,
 * first name and number.
 */
using System;
using System.Collections.Generic;
using QuadeRo.Integration.Carnival;
using QuadeRo.Integration.Membership;

namespace QuadeRo.Integration.Example
{
    /// <summary>
    /// Uses the library as a scoring program would: reads api.cfg, points the client at the results
    /// web API (TargetEnvironment.Local), activates and posts a small carnival, reads back its
    /// trophy events and top qualifiers, then posts a member and validates that member.
    /// </summary>
    class Program
    {
        static void Main()
        {
            // The settings are read, the target is chosen and SetConfiguration is called, in the
            // same order the test fixture uses, and all before the first request.
            ConfigSettings settings = IntegrationConfig.ReadConfiguration();
            TenpinResultsWebAPI.TARGET = TargetEnvironment.Local;
            TenpinResultsWebAPI.SetConfiguration(settings);

            // Activation sends the request and turns the response into a WebCarnival. Its Slug is
            // the key that every later read of this carnival passes. A fresh Guid is made on each
            // run.
            WebCarnival carnival = TenpinResultsWebAPI.PostAndReturnAsync<WebCarnival>(new CarnivalActivationRequest
            {
                Title = "Summer Classic",
                StartDate = new DateTime(2027, 1, 16),
                Slug = "summer-classic",
                Guid = Guid.NewGuid()
            }, "api/CarnivalData/Activate");
            // The lists are tied together by id. Divisions point at an event through EventId, and
            // qualifying rows point at a division and a bowler through DivisionId and BowlerId.
            carnival.Events = new List<WebTrophyEvent> { new WebTrophyEvent { EventId = 1, Letter = "A", Name = "Open Singles" } };
            carnival.Divisions = new List<WebTrophyDivision> { new WebTrophyDivision { EventId = 1, DivisionId = 1, Name = "Open" } };
            carnival.Bowlers = new List<WebCarnivalBowler>
            {
                new WebCarnivalBowler { BowlerId = 1, Surname = "Walker", Firstname = "Rose", Average = 192, MemberNumber = "40123", GenderId = 1 },
                new WebCarnivalBowler { BowlerId = 2, Surname = "Tran", Firstname = "Minh", Average = 201, MemberNumber = "40188", GenderId = 0 }
            };
            // Rank 1 belongs to bowler 2, so bowler 2 is expected ahead of bowler 1 when
            // qualifiers are listed by rank.
            carnival.Qualifying = new List<WebTrophyQualifying>
            {
                new WebTrophyQualifying { BowlerId = 1, DivisionId = 1, Rank = 2 },
                new WebTrophyQualifying { BowlerId = 2, DivisionId = 1, Rank = 1 }
            };
            // The lists set above only reach the server with this post, so the reads below come
            // after it.
            TenpinResultsWebAPI.PostAsync(carnival, "CarnivalData");

            foreach (WebTrophyEvent trophyEvent in TenpinResultsWebAPI.GetTrophyEvents(carnival.Slug))
            {
                Console.WriteLine($"Event {trophyEvent.Letter}: {trophyEvent.Name}");
            }
            // This asks for at most 8 qualifiers of event 1. Division 1 is the only division of
            // event 1, so both qualifying rows fall within it.
            foreach (WebTrophyQualifier qualifier in TenpinResultsWebAPI.GetTrophyQualifiers(1, carnival.Slug, 8))
            {
                // Neither qualifying row sets Average, so under the rule the tests check (the
                // row's average before the bowler's), the bowlers' own averages of 201 and 192 are
                // printed.
                Console.WriteLine($"  {qualifier.Rank}. {qualifier.Firstname} {qualifier.Surname} ({qualifier.Membership}), average {qualifier.Average}");
            }

            // The membership season is the current year. The verification below finds the member
            // only because this post has been made first.
            TenpinResultsWebAPI.PostAsync(new MembershipDataPostModel
            {
                Members = new List<MemberDetail>
                {
                    new MemberDetail { Sanction = "40123", Surname = "Walker", Firstname = "Rose",
                        Membership = new MembershipDetail { Season = DateTime.Now.Year, Association = "Tenpin Victoria" } }
                }
            }, "MembershipData");
            // A null result means no member matched, and the line below prints that case.
            MemberValidationModel member = TenpinResultsWebAPI.VerifyMember("Walker", "Rose", "40123");
            Console.WriteLine(member == null
                ? "Member 40123 not found"
                : $"Member {member.Number}: {member.Firstname} {member.Surname}, {member.Association}, current: {member.IsCurrent}");
        }
    }
}
