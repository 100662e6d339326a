/*
 * Holds one league's schedule, teams, bowlers and scores, and turns them into a single XML string.
 * Serialise builds an XmlDocument rooted at LeagueDetail in a fixed order: league attributes,
 * scalar league elements, Weeks, then Teams nested down through bowlers, score rows and per-game
 * frame data. The three private helpers each build one FrameN element for the pin, ball-speed and
 * frame-value sections of a game. An exception raised while building stops the remaining output,
 * and its message is appended as an Exception element, so the caller gets partial XML back instead
 * of the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QuadeRo.Integration.League
{
    public class LeagueDetail
    {
        public string Code { get; set; }

        public DateTime FirstWeek { get; set; }

        public DateTime FinalWeek { get; set; }

        public string Name { get; set; }

        public List<TeamDetail> Teams { get; set; }

        public List<WeekDetail> Weeks { get; set; }

        public int Games { get; set; }

        public int TeamSize { get; set; }

        /// <summary>
        /// When null, Nullable ToString returns an empty string, so Serialise writes an empty
        /// TimeOfDay element rather than leaving it out; LastUpdated behaves the same way.
        /// </summary>
        public TimeSpan? TimeOfDay { get; set; }

        public DateTime? LastUpdated { get; set; }

        /// <summary>
        /// Walks the whole object graph into an XmlDocument and returns its OuterXml, which carries
        /// no XML declaration because none is added. Dates and numbers go through ToString with the
        /// current culture, so the text depends on the machine's culture settings.
        /// </summary>
        public string Serialise()
        {
            // Create the XML text
            var doc = new XmlDocument();
            // The cast holds because AppendChild returns the node it appended, here the new root
            // element.
            var node = (XmlElement) doc.AppendChild( doc.CreateElement("LeagueDetail") );

            // These two attributes are set before the try block, so they stay on the root even
            // when the Exception element replaces the rest of the output.
            node.SetAttribute("Code", Code);
            node.SetAttribute("Name", Name);

            try
            {
                // FirstWeek and FinalWeek keep only the date part, while week and score dates
                // below use full ToString and include the time.
                node.AppendChild( doc.CreateElement("FirstWeek")).InnerText = FirstWeek.ToShortDateString();
                node.AppendChild( doc.CreateElement("FinalWeek")).InnerText = FinalWeek.ToShortDateString();
                node.AppendChild( doc.CreateElement("Games")).InnerText = Games.ToString();
                node.AppendChild( doc.CreateElement("TeamSize")).InnerText = TeamSize.ToString();
                node.AppendChild( doc.CreateElement("TimeOfDay")).InnerText = TimeOfDay.ToString();
                node.AppendChild( doc.CreateElement("LastUpdated")).InnerText = LastUpdated.ToString();

                var weeks = node.AppendChild( doc.CreateElement("Weeks"));
                // A null Weeks or Teams list throws here, is caught below, and leaves only the
                // scalar elements before the Exception element.
                foreach (var w in Weeks)
                {
                    var subNode = (XmlElement)weeks.AppendChild( doc.CreateElement("Week"));
                    subNode.SetAttribute("Number", w.Number.ToString());
                    // Date, Number and Round become attributes of Week, not child elements as on
                    // the root.
                    subNode.SetAttribute("Date", w.Date.ToString());
                    subNode.SetAttribute("Round", w.Round.ToString());
                }

                // Created first and appended next, which gives the same result as the inline
                // AppendChild used for Weeks.
                var teams = doc.CreateElement("Teams");
                node.AppendChild(teams);
                foreach (var t in Teams)
                {
                    var team = (XmlElement) teams.AppendChild( doc.CreateElement("Team") );
                    team.SetAttribute("Name", t.Name);

                    foreach (var b in t.Bowlers)
                    {
                        var bowler = (XmlElement) team.AppendChild(doc.CreateElement("Bowler"));
                        // The Sanction attribute is left out when the value is null or empty, not
                        // written as an empty attribute.
                        if (!String.IsNullOrEmpty(b.Sanction))
                            bowler.SetAttribute("Sanction", b.Sanction);
                        bowler.AppendChild(doc.CreateElement("Firstname")).InnerText = b.Firstname;
                        bowler.AppendChild(doc.CreateElement("Surname")).InnerText = b.Surname;
                        bowler.AppendChild(doc.CreateElement("Gender")).InnerText = b.Gender;
                        bowler.AppendChild(doc.CreateElement("Games")).InnerText = b.Games.ToString();
                        bowler.AppendChild(doc.CreateElement("Suburb")).InnerText = b.Suburb;
                        bowler.AppendChild(doc.CreateElement("State")).InnerText = b.State;
                        bowler.AppendChild(doc.CreateElement("Address")).InnerText = b.Address;
                        bowler.AppendChild(doc.CreateElement("Email")).InnerText = b.Email;
                        bowler.AppendChild(doc.CreateElement("CarryGames")).InnerText = b.CarryGames.ToString();
                        bowler.AppendChild(doc.CreateElement("CarryIn")).InnerText = b.CarryIn.ToString();
                        bowler.AppendChild(doc.CreateElement("Average")).InnerText = b.Average.ToString();
                        // Birthday and IsDisability are left out entirely when null, whereas
                        // TimeOfDay and LastUpdated above are written as empty elements.
                        if (b.Birthday != null)
                            bowler.AppendChild(doc.CreateElement("Birthday")).InnerText = b.Birthday.ToString();
                        bowler.AppendChild(doc.CreateElement("Hhg")).InnerText = b.Hhg.ToString();
                        bowler.AppendChild(doc.CreateElement("Hhs")).InnerText = b.Hhs.ToString();
                        bowler.AppendChild(doc.CreateElement("Hss")).InnerText = b.Hss.ToString();
                        bowler.AppendChild(doc.CreateElement("Hsg")).InnerText = b.Hsg.ToString();
                        if (b.IsDisability != null)
                            bowler.AppendChild(doc.CreateElement("IsDisability")).InnerText = b.IsDisability.ToString();
                        bowler.AppendChild(doc.CreateElement("Mobile")).InnerText = b.Mobile;
                        bowler.AppendChild(doc.CreateElement("Phone")).InnerText = b.Phone;
                        bowler.AppendChild(doc.CreateElement("Pinfall")).InnerText = b.Pinfall.ToString();

                        // ScoreDetails is written even when the bowler has no scores, giving an
                        // empty container.
                        var scoreDetails = bowler.AppendChild(doc.CreateElement("ScoreDetails"));
                        foreach (var s in b.Scores)
                        {
                            var score = (XmlElement) scoreDetails.AppendChild(doc.CreateElement("Score"));
                            // Week and Average are optional attributes; Date is a non-nullable
                            // DateTime and is written for every score.
                            if (s.Week != null)
                                score.SetAttribute("Week", s.Week.ToString());
                            score.SetAttribute("Date", s.Date.ToString());
                            if (s.Average != null)
                                score.SetAttribute("Average", s.Average.ToString());
                            // Each of Score1 to Score9 is written only when it has a value, so a
                            // score can hold any subset, for example Score1 and Score3 with no
                            // Score2 element.
                            if (s.Score1 != null)
                                score.AppendChild( doc.CreateElement("Score1")).InnerText = s.Score1.ToString();
                            if (s.Score2 != null)
                                score.AppendChild( doc.CreateElement("Score2")).InnerText = s.Score2.ToString();
                            if (s.Score3 != null)
                                score.AppendChild( doc.CreateElement("Score3")).InnerText = s.Score3.ToString();
                            if (s.Score4 != null)
                                score.AppendChild( doc.CreateElement("Score4")).InnerText = s.Score4.ToString();
                            if (s.Score5 != null)
                                score.AppendChild( doc.CreateElement("Score5")).InnerText = s.Score5.ToString();
                            if (s.Score6 != null)
                                score.AppendChild( doc.CreateElement("Score6")).InnerText = s.Score6.ToString();
                            if (s.Score7 != null)
                                score.AppendChild( doc.CreateElement("Score7")).InnerText = s.Score7.ToString();
                            if (s.Score8 != null)
                                score.AppendChild( doc.CreateElement("Score8")).InnerText = s.Score8.ToString();
                            if (s.Score9 != null)
                                score.AppendChild( doc.CreateElement("Score9")).InnerText = s.Score9.ToString();


                            // Missing games (no frame data) are left out of the <Gamex> tags.

                            // Sort the games by game number
                            foreach (KeyValuePair<int, GameData> gameData in s.FrameScores.OrderBy(x => x.Key))
                            {
                                // A game key whose value is null gets no GameN element. Because of
                                // the OrderBy, keys {3, 1} produce Game1 before Game3 whatever
                                // order the dictionary holds them in. A null FrameScores throws
                                // and ends in the Exception element.
                                if (gameData.Value != null)
                                {
                                    var gamex = score.AppendChild(doc.CreateElement("Game" + gameData.Key) );

                                    // All three sections are appended before being filled, so each
                                    // game lists Pindication, BallSpeeds and Frames in that order.
                                    var pindicationNode = gamex.AppendChild( doc.CreateElement("Pindication"));
                                    var speedNode = gamex.AppendChild( doc.CreateElement("BallSpeeds"));
                                    var framesNode = gamex.AppendChild( doc.CreateElement("Frames"));

                                    #region Pindication

                                    // Frames 1 to 9 pass two ball values and frame 10 passes a
                                    // third; the helper omits each ball attribute whose value is
                                    // null.
                                    pindicationNode.AppendChild(PindicatedFrameNode(doc, 1, gameData.Value.Frame1_1, gameData.Value.Frame1_2));
                                    pindicationNode.AppendChild(PindicatedFrameNode(doc, 2, gameData.Value.Frame2_1, gameData.Value.Frame2_2));
                                    pindicationNode.AppendChild(PindicatedFrameNode(doc, 3, gameData.Value.Frame3_1, gameData.Value.Frame3_2));
                                    pindicationNode.AppendChild(PindicatedFrameNode(doc, 4, gameData.Value.Frame4_1, gameData.Value.Frame4_2));
                                    pindicationNode.AppendChild(PindicatedFrameNode(doc, 5, gameData.Value.Frame5_1, gameData.Value.Frame5_2));
                                    pindicationNode.AppendChild(PindicatedFrameNode(doc, 6, gameData.Value.Frame6_1, gameData.Value.Frame6_2));
                                    pindicationNode.AppendChild(PindicatedFrameNode(doc, 7, gameData.Value.Frame7_1, gameData.Value.Frame7_2));
                                    pindicationNode.AppendChild(PindicatedFrameNode(doc, 8, gameData.Value.Frame8_1, gameData.Value.Frame8_2));
                                    pindicationNode.AppendChild(PindicatedFrameNode(doc, 9, gameData.Value.Frame9_1, gameData.Value.Frame9_2));
                                    pindicationNode.AppendChild(PindicatedFrameNode(doc, 10, gameData.Value.Frame10_1, gameData.Value.Frame10_2, gameData.Value.Frame10_3));

                                    #endregion

                                    #region Ball Speeds

                                    // Same two-ball and three-ball shape as the pin section, using
                                    // the decimal speed values.
                                    speedNode.AppendChild(BallSpeedNode(doc, 1, gameData.Value.FrameSpeed1_1, gameData.Value.FrameSpeed1_2));
                                    speedNode.AppendChild(BallSpeedNode(doc, 2, gameData.Value.FrameSpeed2_1, gameData.Value.FrameSpeed2_2));
                                    speedNode.AppendChild(BallSpeedNode(doc, 3, gameData.Value.FrameSpeed3_1, gameData.Value.FrameSpeed3_2));
                                    speedNode.AppendChild(BallSpeedNode(doc, 4, gameData.Value.FrameSpeed4_1, gameData.Value.FrameSpeed4_2));
                                    speedNode.AppendChild(BallSpeedNode(doc, 5, gameData.Value.FrameSpeed5_1, gameData.Value.FrameSpeed5_2));
                                    speedNode.AppendChild(BallSpeedNode(doc, 6, gameData.Value.FrameSpeed6_1, gameData.Value.FrameSpeed6_2));
                                    speedNode.AppendChild(BallSpeedNode(doc, 7, gameData.Value.FrameSpeed7_1, gameData.Value.FrameSpeed7_2));
                                    speedNode.AppendChild(BallSpeedNode(doc, 8, gameData.Value.FrameSpeed8_1, gameData.Value.FrameSpeed8_2));
                                    speedNode.AppendChild(BallSpeedNode(doc, 9, gameData.Value.FrameSpeed9_1, gameData.Value.FrameSpeed9_2));
                                    speedNode.AppendChild(BallSpeedNode(doc, 10, gameData.Value.FrameSpeed10_1, gameData.Value.FrameSpeed10_2, gameData.Value.FrameSpeed10_3));

                                    #endregion

                                    #region Frame Details

                                    // One value per frame; each FrameN element is written even
                                    // when its value is null, so Frames always holds Frame1 to
                                    // Frame10.
                                    framesNode.AppendChild(FrameNode(doc, 1, gameData.Value.Frame1));
                                    framesNode.AppendChild(FrameNode(doc, 2, gameData.Value.Frame2));
                                    framesNode.AppendChild(FrameNode(doc, 3, gameData.Value.Frame3));
                                    framesNode.AppendChild(FrameNode(doc, 4, gameData.Value.Frame4));
                                    framesNode.AppendChild(FrameNode(doc, 5, gameData.Value.Frame5));
                                    framesNode.AppendChild(FrameNode(doc, 6, gameData.Value.Frame6));
                                    framesNode.AppendChild(FrameNode(doc, 7, gameData.Value.Frame7));
                                    framesNode.AppendChild(FrameNode(doc, 8, gameData.Value.Frame8));
                                    framesNode.AppendChild(FrameNode(doc, 9, gameData.Value.Frame9));
                                    framesNode.AppendChild(FrameNode(doc, 10, gameData.Value.Frame10));

                                    #endregion
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Appended to the root after whatever was built before the failure, and only the
                // message is kept; the stack trace and exception type are dropped.
                node.AppendChild(doc.CreateElement("Exception")).InnerText = ex.Message;
            }

            return doc.OuterXml;
        }

        /// <summary>
        /// Builds a FrameN element with Ball1, Ball2 and Ball3 attributes, skipping any null ball.
        /// f3 defaults to null, so frames 1 to 9 never get Ball3. Example: frame 4 with f1 = 7 and
        /// f2 = null gives &lt;Frame4 Ball1="7" /&gt;.
        /// </summary>
        private static XmlElement PindicatedFrameNode(XmlDocument doc, int frame, short? f1, short? f2, short? f3 = null)
        {
            var node = doc.CreateElement("Frame" + frame);

            if (f1 != null)
                node.SetAttribute("Ball1", f1.ToString());
            if (f2 != null)
                node.SetAttribute("Ball2", f2.ToString());
            if (f3 != null)
                node.SetAttribute("Ball3", f3.ToString());

            return node;
        }

        /// <summary>
        /// Same shape as PindicatedFrameNode but for decimal values; decimal ToString follows the
        /// current culture, so the separator can be a comma instead of a point.
        /// </summary>
        private static XmlElement BallSpeedNode(XmlDocument doc, int frame, decimal? f1, decimal? f2, decimal? f3 = null)
        {
            var node = doc.CreateElement("Frame" + frame);

            if (f1 != null)
                node.SetAttribute("Ball1", f1.ToString());
            if (f2 != null)
                node.SetAttribute("Ball2", f2.ToString());
            if (f3 != null)
                node.SetAttribute("Ball3", f3.ToString());

            return node;
        }

        /// <summary>
        /// Unlike the two ball helpers, this keeps a single optional Value attribute and still
        /// returns the element when the value is null.
        /// </summary>
        private static XmlElement FrameNode(XmlDocument doc, int frame, short? val)
        {
            var node = doc.CreateElement("Frame" + frame);
            if (val != null)
                node.SetAttribute("Value", val.ToString());
            return node;
        }
    }
}
