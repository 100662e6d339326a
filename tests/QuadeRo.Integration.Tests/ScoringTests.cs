/*
 * Tests the static Scoring helpers. It covers scoring a frame from its marks and the marks that
 * follow, scoring the tenth frame, and reading marks from frame text or from pin bit sets. It also
 * covers reading ball speeds, reading pin strings with fouls, and turning a pin list into a
 * ten-digit binary string and a number.
 */
using Xunit;

namespace QuadeRo.Integration.Tests
{
    public class ScoringTests
    {
        [Fact]
        public void ScoreFrame_ScoresOpenSpareAndStrikeFrames()
        {
            // The arguments are this frame's two marks, the next frame's two marks, and the first
            // mark of the frame after that. An open 3 and 4 makes 7 and looks no further. A spare
            // adds the next ball, so 7 / followed by 5 makes 15, and 7 / followed by a strike
            // makes 20.
            Assert.Equal(7, Scoring.ScoreFrame("3", "4", "X", null, "X"));
            Assert.Equal(15, Scoring.ScoreFrame("7", "/", "5", "2", null));
            Assert.Equal(20, Scoring.ScoreFrame("7", "/", "X", null, "X"));
            // A strike adds the next two balls, so X followed by 3 and 4 makes 17. X followed by 3
            // / counts the spare as 10 in all, making 20.
            Assert.Equal(17, Scoring.ScoreFrame("X", null, "3", "4", null));
            Assert.Equal(20, Scoring.ScoreFrame("X", null, "3", "/", null));
            // After a strike in n1 the third ball is n3, not n2.
            Assert.Equal(27, Scoring.ScoreFrame("X", null, "X", "9", "7"));
            Assert.Equal(30, Scoring.ScoreFrame("X", null, "X", null, "X"));
        }

        [Fact]
        public void ScoreTenthFrame_CountsStrikesAndSpares()
        {
            // The tenth frame counts its own balls only. X X 7 makes 27, 8 / 5 makes 15, X 7 /
            // makes 10 + 10 = 20, and 6 3 makes 9 with no third ball.
            Assert.Equal(27, Scoring.ScoreTenthFrame("X", "X", "7"));
            Assert.Equal(15, Scoring.ScoreTenthFrame("8", "/", "5"));
            Assert.Equal(20, Scoring.ScoreTenthFrame("X", "7", "/"));
            Assert.Equal(9, Scoring.ScoreTenthFrame("6", "3", null));
        }

        [Fact]
        public void ExtractFrameData_FromFrameText_ReadsTwoMarks()
        {
            // Frame n is at index n − 1, its marks are separated by spaces, and unplayed frames
            // are empty strings.
            string[] frames = { "7 /", "X", "", "", "", "", "", "", "", "X X 7" };

            Scoring.ExtractFrameData(frames, 1, out string s1, out string s2);
            Assert.Equal(("7", "/"), (s1, s2));

            // A strike leaves the second mark null, except in frame 10.
            Scoring.ExtractFrameData(frames, 2, out s1, out s2);
            Assert.Equal(("X", null), (s1, s2));
            Scoring.ExtractFrameData(frames, 10, out s1, out s2);
            Assert.Equal(("X", "X"), (s1, s2));

            // Both an empty frame and frame 11, which is past the array, give two nulls rather
            // than throwing.
            Scoring.ExtractFrameData(frames, 3, out s1, out s2);
            Assert.Equal((null, null), (s1, s2));
            Scoring.ExtractFrameData(frames, 11, out s1, out s2);
            Assert.Equal((null, null), (s1, s2));
        }

        [Fact]
        public void ExtractFrameData_FromPinBits_GivesMarks()
        {
            // The PIN flags combine with OR: seven holds pins one to seven, three holds the other
            // three, and ten holds all of them.
            short seven = (short)(PIN.ONE | PIN.TWO | PIN.THREE | PIN.FOUR | PIN.FIVE | PIN.SIX | PIN.SEVEN);
            short three = (short)(PIN.EIGHT | PIN.NINE | PIN.TEN);
            short ten = (short)(seven | three);

            // Seven pins on the first ball make "7". Those seven plus the three of the second ball
            // cover all ten pins, so the second mark is "/".
            Scoring.ExtractFrameData(1, seven, three, out string m1, out string m2);
            Assert.Equal(("7", "/"), (m1, m2));

            // The foul bit shows as F in place of the count, even when the same ball also has a
            // pin set, as with FOUL | TWO giving F.
            Scoring.ExtractFrameData(2, (short)PIN.FOUL, (short)PIN.ONE, out m1, out m2);
            Assert.Equal(("F", "1"), (m1, m2));
            Scoring.ExtractFrameData(2, (short)PIN.ONE, (short)(PIN.FOUL | PIN.TWO), out m1, out m2);
            Assert.Equal(("1", "F"), (m1, m2));

            // All ten pins on the first ball is a strike. Outside frame 10 the second mark is then
            // null. In frame 10 the second ball is read on its own, so ten gives X, seven gives 7,
            // and 0 gives "0".
            Scoring.ExtractFrameData(3, ten, seven, out m1, out m2);
            Assert.Equal(("X", null), (m1, m2));
            Scoring.ExtractFrameData(10, ten, ten, out m1, out m2);
            Assert.Equal(("X", "X"), (m1, m2));
            Scoring.ExtractFrameData(10, ten, seven, out m1, out m2);
            Assert.Equal(("X", "7"), (m1, m2));
            Scoring.ExtractFrameData(10, ten, 0, out m1, out m2);
            Assert.Equal(("X", "0"), (m1, m2));

            // In a frame above 10 only the first mark is read, and the second is null.
            Scoring.ExtractFrameData(11, seven, three, out m1, out m2);
            Assert.Equal(("7", null), (m1, m2));
        }

        [Fact]
        public void ExtractSpeedData_ReadsTwoSpeedsPerFrame()
        {
            // Each entry is "(first,second)". A 0 reads as null, and text that cannot be parsed
            // leaves both values null.
            string[] speeds = { "(12.5,13.0)", "(0,14.2)", "(13.1,0)", "bad" };

            Scoring.ExtractSpeedData(speeds, 1, out decimal? s1, out decimal? s2);
            Assert.Equal((12.5m, 13.0m), (s1.Value, s2.Value));

            Scoring.ExtractSpeedData(speeds, 2, out s1, out s2);
            Assert.Null(s1);
            Assert.Equal(14.2m, s2);
            Scoring.ExtractSpeedData(speeds, 3, out s1, out s2);
            Assert.Equal(13.1m, s1);
            Assert.Null(s2);

            Scoring.ExtractSpeedData(speeds, 4, out s1, out s2);
            Assert.Null(s1);
            Assert.Null(s2);
        }

        [Fact]
        public void ExtractSpeedData_FramesAboveTenTakeOneValue()
        {
            // Frame 11 is read from index 10, and there "(15.5)" holds a single value, so the
            // second stays null.
            string[] speeds = new string[11];
            speeds[10] = "(15.5)";
            Scoring.ExtractSpeedData(speeds, 11, out decimal? s1, out decimal? s2);
            Assert.Equal(15.5m, s1);
            Assert.Null(s2);
        }

        [Fact]
        public void ExtractPindication_ReadsPinStringsAndFouls()
        {
            // Each pin entry is "(first,second)", and the digits may be wrapped as s…e. The binary
            // 1111111010 is 512 + 256 + 128 + 64 + 32 + 16 + 8 + 2 = 1018, and 0000000101 is 5.
            // The frame texts are read only to find fouls.
            string[] pins = { "(s1111111010e,0000000101)", "(X,)", "(0000000111,/)" };
            string[] frames = { "7 2", "X", "F /" };

            Scoring.ExtractPindication(pins, frames, true, 1, out short? p1, out short? p2);
            Assert.Equal((short)1018, p1);
            Assert.Equal((short)5, p2);

            // X and / become ten zero digits; nothing left reads as 0.
            Scoring.ExtractPindication(pins, frames, true, 2, out p1, out p2);
            Assert.Equal((short)0, p1);
            Assert.Equal((short)0, p2);

            // The foul bit is ORed in where the frame text shows F, and only then.
            Scoring.ExtractPindication(pins, frames, true, 3, out p1, out p2);
            Assert.Equal((short)(7 | (short)PIN.FOUL), p1);
            Assert.Equal((short)0, p2);
            // With the flag false no foul bit is added, so the first ball is the plain 7.
            Scoring.ExtractPindication(pins, frames, false, 3, out p1, out p2);
            Assert.Equal((short)7, p1);

            // Frame 4 lies past both arrays, so both results are null.
            Scoring.ExtractPindication(pins, frames, true, 4, out p1, out p2);
            Assert.Null(p1);
            Assert.Null(p2);
        }

        [Fact]
        public void ConvertPinList_GivesBinaryWithPinOneLast()
        {
            // Listed pins become 0 digits and all the others 1, with pin one as the last digit, so
            // pins 1 and 3 give 1111111010. ConvertPinsToShort reads that string as binary, giving
            // 1018. An empty list gives all ones, and pin 11 does not exist, so it throws.
            string bits = Scoring.ConvertPinList("1,3");
            Assert.Equal("1111111010", bits);
            Assert.Equal(1018, Scoring.ConvertPinsToShort(bits));
            Assert.Equal("1111111111", Scoring.ConvertPinList(""));
            Assert.ThrowsAny<System.Exception>(() => Scoring.ConvertPinList("11"));
        }
    }
}
