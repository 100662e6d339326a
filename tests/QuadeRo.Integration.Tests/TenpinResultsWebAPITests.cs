/*
 * Runs TenpinResultsWebAPI against the local results server, which ResultsServerFixture starts and
 * configures once for this class. The server keeps what earlier tests posted, carnivals by slug
 * and members by number, so each test uses its own slugs. The tests cover activating and posting a
 * carnival and reading its events and qualifiers, posting and verifying members, the
 * empty-password guard, and the headers of the v3 client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuadeRo.Integration.Carnival;
using QuadeRo.Integration.Membership;
using Xunit;

namespace QuadeRo.Integration.Tests
{
    public class TenpinResultsWebAPITests : IClassFixture<ResultsServerFixture>
    {
        [Fact]
        public void Carnival_ActivatePostAndReadEventsAndQualifiers()
        {
            var request = new CarnivalActivationRequest
            {
                Title = "Spring Open",
                StartDate = new DateTime(2026, 9, 5),
                Slug = "spring-open-2026",
                Guid = Guid.NewGuid(),
                SoftwareVersion = "1.0"
            };
            // The generic overload turns the response into a WebCarnival. Title, Slug and
            // StartDate come back unchanged, and the request's Guid comes back as EventGuid.
            WebCarnival carnival = TenpinResultsWebAPI.PostAndReturnAsync<WebCarnival>(request, "api/CarnivalData/Activate");
            Assert.Equal(("Spring Open", "spring-open-2026", request.Guid), (carnival.Title, carnival.Slug, carnival.EventGuid));
            Assert.Equal(request.StartDate, carnival.StartDate);

            carnival.Events = new List<WebTrophyEvent>
            {
                new WebTrophyEvent { EventId = 1, Letter = "A", Name = "Singles" },
                new WebTrophyEvent { EventId = 2, Letter = "B", Name = "Doubles" }
            };
            // Divisions 10 and 11 belong to event 1, and division 20 belongs to event 2. The
            // qualifier query below relies on this split.
            carnival.Divisions = new List<WebTrophyDivision>
            {
                new WebTrophyDivision { EventId = 1, DivisionId = 10 },
                new WebTrophyDivision { EventId = 1, DivisionId = 11 },
                new WebTrophyDivision { EventId = 2, DivisionId = 20 }
            };
            carnival.Bowlers = new List<WebCarnivalBowler>
            {
                new WebCarnivalBowler { BowlerId = 1, Surname = "Nguyen", Firstname = "Anh", Average = 190, MemberNumber = "M1", GenderId = 2 },
                new WebCarnivalBowler { BowlerId = 2, Surname = "Smith", Firstname = "Joe", Average = 175, MemberNumber = "M2", GenderId = 1 },
                new WebCarnivalBowler { BowlerId = 3, Surname = "Brown", Firstname = "Lee", Average = 160, MemberNumber = "M3", GenderId = 1 }
            };
            // For event 1 only divisions 10 and 11 count, so bowler 1's row in division 20 is left
            // out. By rank that leaves bowler 2 (rank 1), bowler 1 (rank 2) and bowler 3 (rank 3),
            // and taking 2 drops bowler 3. Bowler 2's row sets 181, which is used in place of the
            // bowler's 175; bowler 1's row sets nothing, so 190 is used.
            carnival.Qualifying = new List<WebTrophyQualifying>
            {
                new WebTrophyQualifying { BowlerId = 3, DivisionId = 10, Rank = 3 },
                new WebTrophyQualifying { BowlerId = 1, DivisionId = 20, Rank = 1 },
                new WebTrophyQualifying { BowlerId = 2, DivisionId = 11, Rank = 1, Average = 181 },
                new WebTrophyQualifying { BowlerId = 1, DivisionId = 10, Rank = 2 }
            };
            // This post replaces the carnival stored under the slug, including the empty lists
            // from activation.
            TenpinResultsWebAPI.PostAsync(carnival, "CarnivalData");

            List<WebTrophyEvent> events = TenpinResultsWebAPI.GetTrophyEvents("spring-open-2026");
            // Events come back in the order they were posted.
            Assert.Equal(new[] { "A:Singles", "B:Doubles" }, events.Select(e => $"{e.Letter}:{e.Name}"));

            // Event 1's divisions only, by rank, the first two; the row's average before the bowler's.
            List<WebTrophyQualifier> qualifiers = TenpinResultsWebAPI.GetTrophyQualifiers(1, "spring-open-2026", 2);
            Assert.Equal(new[] { "Smith Joe 1 181 M2 1", "Nguyen Anh 2 190 M1 2" },
                qualifiers.Select(q => $"{q.Surname} {q.Firstname} {q.Rank} {q.Average} {q.Membership} {q.Gender}"));
        }

        [Fact]
        public void Carnival_ActivateAsStringAndUnknownSlug()
        {
            // The non-generic overload returns the raw response text, so the test looks for the
            // slug as a quoted JSON string.
            string answer = TenpinResultsWebAPI.PostAndReturnAsync(
                new CarnivalActivationRequest { Title = "Winter Cup", Slug = "winter-cup", Guid = Guid.NewGuid() },
                "api/CarnivalData/Activate");
            Assert.Contains("\"winter-cup\"", answer);
            // A carnival that was only activated has an empty events list, not a missing one.
            Assert.Empty(TenpinResultsWebAPI.GetTrophyEvents("winter-cup"));

            // For a slug the server does not know, both reads throw ArgumentException.
            Assert.Throws<ArgumentException>(() => TenpinResultsWebAPI.GetTrophyEvents("no-such-carnival"));
            Assert.Throws<ArgumentException>(() => TenpinResultsWebAPI.GetTrophyQualifiers(1, "no-such-carnival", 8));
        }

        [Fact]
        public void Membership_PostThenVerifyMember()
        {
            var members = new MembershipDataPostModel
            {
                Members = new List<MemberDetail>
                {
                    new MemberDetail { Sanction = "40123", Surname = "Walker", Firstname = "Rose",
                        Membership = new MembershipDetail { Season = DateTime.Now.Year, IsSilver = true, Association = "Tenpin Victoria" } },
                    new MemberDetail { Sanction = "40124", Surname = "Walker", Firstname = "Tom",
                        Membership = new MembershipDetail { Season = DateTime.Now.Year - 1, Association = "Tenpin Victoria" } }
                }
            };
            // Members are stored under their sanction number, so a later post with the same number
            // replaces the earlier member.
            TenpinResultsWebAPI.PostAsync(members, "MembershipData");

            // The names match regardless of case, and the stored spelling is what comes back, not
            // the spelling that was sent.
            MemberValidationModel rose = TenpinResultsWebAPI.VerifyMember("walker", "ROSE", "40123");
            Assert.Equal(("Rose", "Walker", "40123", "Tenpin Victoria"), (rose.Firstname, rose.Surname, rose.Number, rose.Association));
            Assert.True(rose.IsCurrent);
            Assert.True(rose.IsSilver);
            Assert.Null(rose.Average);

            // This member's season is last year, so IsCurrent is false while the member is still
            // found.
            Assert.False(TenpinResultsWebAPI.VerifyMember("Walker", "Tom", "40124").IsCurrent);
            // An unknown number gives null, and so does a known number paired with another
            // member's first name.
            Assert.Null(TenpinResultsWebAPI.VerifyMember("Walker", "Rose", "99999"));
            Assert.Null(TenpinResultsWebAPI.VerifyMember("Walker", "Tom", "40123"));
        }

        [Fact]
        public void GetAsync_ThrowsWhileApiPassIsEmpty()
        {
            // APIPASS is static and also used by the other tests, so the finally block always puts
            // the saved value back.
            string pass = TenpinResultsWebAPI.APIPASS;
            try
            {
                TenpinResultsWebAPI.APIPASS = "";
                Assert.Throws<ArgumentNullException>(() => TenpinResultsWebAPI.GetAsync("CarnivalData/TrophyEvents/winter-cup"));
            }
            finally
            {
                TenpinResultsWebAPI.APIPASS = pass;
            }
        }

        [Fact]
        public void GetApi3Client_UsesMemberHeaders()
        {
            using (var client = TenpinResultsWebAPI.GetApi3Client("40123", "pw"))
            {
                // The base address ends with port 59481 and /api/v3/. The member number and
                // password are sent as default request headers rather than the association
                // headers.
                Assert.EndsWith(":59481/api/v3/", client.BaseAddress.AbsoluteUri);
                Assert.Equal("40123", client.DefaultRequestHeaders.GetValues("MemberNumber").Single());
                Assert.Equal("pw", client.DefaultRequestHeaders.GetValues("Password").Single());
            }
        }
    }
}
