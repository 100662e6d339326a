/*
 * Builds a league with one week, one team, one bowler, one score and one game, and checks how it
 * is written. Serialise must produce XML with attributes and child elements in a fixed layout. A
 * null Teams must leave the earlier parts in place and end the document with an Exception element.
 * LeagueDataPostModel must survive a write to a file and a read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using QuadeRo.Integration.League;
using Xunit;

namespace QuadeRo.Integration.Tests
{
    public class LeagueTests
    {
        static LeagueDetail League()
        {
            // Only frames 1 and 10 are set, and frame 2 is left empty so the test can check that
            // unset frames write nothing. The frame values are pin numbers, which Serialise writes
            // as integers.
            var game = new GameData
            {
                GameNumber = 1,
                Frame1_1 = 1023, Frame1_2 = 0, Frame10_1 = 1023, Frame10_2 = 1023, Frame10_3 = 127,
                FrameSpeed1_1 = 13.5m, FrameSpeed10_1 = 14.1m, FrameSpeed10_2 = 14.0m, FrameSpeed10_3 = 13.8m,
                Frame1 = 30, Frame10 = 27, Count1_1 = "X", Count10_3 = "7"
            };
            var score = new ScoreDetail
            {
                Week = 1, Date = new DateTime(2026, 11, 3), Score1 = 245,
                FrameScores = new Dictionary<int, GameData> { { 1, game } }
            };
            var bowler = new BowlerDetail
            {
                Sanction = "40123", Firstname = "Rose", Surname = "Walker", Gender = "F", Average = 186, Games = 3, Pinfall = 560,
                Scores = new List<ScoreDetail> { score }
            };
            return new LeagueDetail
            {
                Code = "TUE", Name = "Tuesday Mixed", FirstWeek = new DateTime(2026, 11, 3), FinalWeek = new DateTime(2027, 3, 30),
                Games = 3, TeamSize = 4,
                Weeks = new List<WeekDetail> { new WeekDetail { Number = 1, Date = new DateTime(2026, 11, 3), Round = 1 } },
                Teams = new List<TeamDetail> { new TeamDetail { Name = "Pin Pals", Bowlers = new List<BowlerDetail> { bowler } } }
            };
        }

        [Fact]
        public void Serialise_WritesTheLeagueAsXml()
        {
            var doc = new XmlDocument();
            doc.LoadXml(League().Serialise());

            // League Code and Name are attributes. The bowler's details are child elements, and
            // Team and Bowler elements are picked out by their Name and Sanction attributes.
            Assert.Equal("TUE", doc.SelectSingleNode("/LeagueDetail/@Code").Value);
            Assert.Equal("Tuesday Mixed", doc.SelectSingleNode("/LeagueDetail/@Name").Value);
            XmlNode bowler = doc.SelectSingleNode("//Teams/Team[@Name='Pin Pals']/Bowler[@Sanction='40123']");
            Assert.Equal(("Rose", "Walker", "186", "560"), (bowler["Firstname"].InnerText, bowler["Surname"].InnerText,
                bowler["Average"].InnerText, bowler["Pinfall"].InnerText));
            Assert.Equal("245", bowler.SelectSingleNode("ScoreDetails/Score[@Week='1']/Score1").InnerText);

            XmlNode game = bowler.SelectSingleNode("ScoreDetails/Score/Game1");
            // A game's children come in a fixed order, so the test checks them by position.
            Assert.Equal(new[] { "Pindication", "BallSpeeds", "Frames" }, new[] { game.ChildNodes[0].Name, game.ChildNodes[1].Name, game.ChildNodes[2].Name });
            Assert.Equal("1023", game.SelectSingleNode("Pindication/Frame1/@Ball1").Value);
            Assert.Equal("127", game.SelectSingleNode("Pindication/Frame10/@Ball3").Value);
            // The expected text comes from decimal.ToString(), which uses the current culture, so
            // the attribute is expected in that same format.
            Assert.Equal(13.8m.ToString(), game.SelectSingleNode("BallSpeeds/Frame10/@Ball3").Value);
            // An unset ball value produces no attribute at all, rather than an empty one.
            Assert.Null(game.SelectSingleNode("BallSpeeds/Frame2/@Ball1"));
            Assert.Equal("30", game.SelectSingleNode("Frames/Frame1/@Value").Value);
            // With every part set, no Exception element is written.
            Assert.Null(doc.SelectSingleNode("//Exception"));
        }

        [Fact]
        public void Serialise_EndsInAnExceptionElementWhenTeamsIsNull()
        {
            LeagueDetail league = League();
            league.Teams = null;

            var doc = new XmlDocument();
            doc.LoadXml(league.Serialise());

            // Serialise does not throw on a null Teams. It ends the document with an Exception
            // element, and the Weeks written before that stay in place.
            Assert.Equal("Exception", doc.DocumentElement.LastChild.Name);
            Assert.NotNull(doc.SelectSingleNode("/LeagueDetail/Weeks/Week[@Number='1']"));
        }

        [Fact]
        public void LeagueDataPostModel_RoundTripsThroughAFile()
        {
            // GetTempFileName creates an empty file; the finally block deletes it whether or not
            // the asserts pass.
            string file = Path.GetTempFileName();
            try
            {
                // Serialize writes to a path, while Serialise above returns text; Deserialize
                // reads the file back into a new model.
                new LeagueDataPostModel { Leagues = new List<LeagueDetail> { League() }, IsFrameDataPindicated = true }.Serialize(file);
                LeagueDataPostModel back = LeagueDataPostModel.Deserialize(file);

                LeagueDetail league = back.Leagues[0];
                Assert.Equal(("TUE", true), (league.Code, back.IsFrameDataPindicated.Value));
                BowlerDetail bowler = league.Teams[0].Bowlers[0];
                Assert.Equal(("40123", "Rose", 186), (bowler.Sanction, bowler.Firstname, bowler.Average.Value));
                GameData game = bowler.Scores[0].FrameScores[1];
                Assert.Equal(("X", "7"), (game.Count1_1, game.Count10_3));
                // The pin values 1023 and 127 and the speed 13.8 must survive the round trip
                // unchanged.
                Assert.Equal((1023, 127), ((int)game.Frame1_1, (int)game.Frame10_3));
                Assert.Equal(13.8m, game.FrameSpeed10_3);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
