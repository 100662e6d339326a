/*
 * Scores tenpin frames from mark strings and converts between lane text, pin bitmasks and marks. A
 * mark is "X" for a strike, "/" for a spare, "F" for a foul, or a digit count. The Extract methods
 * take a 1-based frame number f and read entry f-1 of a split text line, or two pin masks. They
 * report missing or bad input as null outputs instead of throwing. ScoreFrame and ScoreTenthFrame
 * turn the marks into frame scores.
 */
using System;
using System.Linq;

namespace QuadeRo.Integration
{
    public static class Scoring
    {
        /// <summary>
        /// m1 and m2 are this frame's marks and n1 to n3 the following marks. After a strike
        /// followed by another strike, n3 is the second bonus ball: X,X,7 gives 27 and X,X,X gives
        /// 30. Otherwise n1 and n2 count: X then 7,2 gives 19, and X then 7,/ gives 20. After a
        /// spare only n1 counts, so 6,/ then 8 gives 18. Marks that do not parse, such as "F",
        /// count 0.
        /// </summary>
        public static short ScoreFrame(string m1, string m2, string n1, string n2, string n3)
        {
            if (m1 == "X")
            {
                if (n1 == "X")
                    return n3 == "X" ? (short)30 : (short)(20 + (short.TryParse(n3, out short t) ? t : 0));
                else if (n2 == "/")
                    return 20;
                else
                    return (short)(10 + (short.TryParse(n1, out short t1) ? t1 : 0) + (short.TryParse(n2, out short t2) ? t2 : 0));

            }
            else if (m2 == "/")
            {
                if (n1 == "X")
                    return 20;
                else
                    return (short)(10 + (short.TryParse(n1, out short t) ? t : 0));
            }
            else return (short)((short.TryParse(m1, out short t1) ? t1 : 0) + (short.TryParse(m2, out short t2) ? t2 : 0));
        }

        /// <summary>
        /// Entry f-1 looks like "(a,b)"; the parentheses are stripped and each part is parsed as a
        /// decimal, with a zero becoming null. Past frame 10 only the first value is read. Any
        /// failure, such as a short array or a parse error, nulls both values.
        /// </summary>
        public static void ExtractSpeedData(string[] speedArray, int f, out decimal? si1, out decimal? si2)
        {
            try
            {
                string[] speedInfo = speedArray[f - 1].Replace("(", "").Replace(")", "").Split(',');
                si1 = decimal.Parse(speedInfo[0]);
                if (si1 == 0) si1 = null;
                if (f > 10)
                {
                    si2 = null;
                    return;
                }
                si2 = decimal.Parse(speedInfo[1]);
            }
            catch
            {
                si1 = si2 = null;
            }
            if (si2 == 0) si2 = null;
        }

        /// <summary>
        /// Takes the first two non-space characters of entry f-1, so "7 /" gives "7" and "/". In
        /// any frame other than 10, a strike leaves s2 null. An empty or missing entry leaves both
        /// null, and a one-character entry leaves s2 null.
        /// </summary>
        public static void ExtractFrameData(string[] frameArray, int f, out string s1, out string s2)
        {
            s1 = null;
            s2 = null;
            try
            {
                s1 = frameArray[f - 1].Replace(" ", "").Substring(0, 1);
                if (s1 == "X" && f != 10) return;
            }
            catch
            {
                return;
            }

            try
            {
                s2 = frameArray[f - 1].Replace(" ", "").Substring(1, 1);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Turns pin bitmasks for two balls into marks: "F" if the foul bit is set, "X" for ten
        /// pins on the first ball, "/" when the two balls total 10 after no strike, otherwise the
        /// count. E.g. 7 pin bits then 3 gives "7", "/". Frame 11 sets only sf1r.
        /// </summary>
        public static void ExtractFrameData(int f, short p1, short p2, out string sf1r, out string sf2r)
        {
            sf1r = null;
            sf2r = null;
            int f1pins = 0;
            int f2pins = 0;
            try
            {

                // A foul wins over the pin bits: the pins are not counted and f1pins stays 0, so a
                // second ball of ten then becomes "/".
                if ((p1 & (short)PIN.FOUL) != 0)
                    sf1r = "F";
                else
                {
                    if ((p1 & (short)PIN.ONE) != 0) f1pins++;
                    if ((p1 & (short)PIN.TWO) != 0) f1pins++;
                    if ((p1 & (short)PIN.THREE) != 0) f1pins++;
                    if ((p1 & (short)PIN.FOUR) != 0) f1pins++;
                    if ((p1 & (short)PIN.FIVE) != 0) f1pins++;
                    if ((p1 & (short)PIN.SIX) != 0) f1pins++;
                    if ((p1 & (short)PIN.SEVEN) != 0) f1pins++;
                    if ((p1 & (short)PIN.EIGHT) != 0) f1pins++;
                    if ((p1 & (short)PIN.NINE) != 0) f1pins++;
                    if ((p1 & (short)PIN.TEN) != 0) f1pins++;
                    if (f1pins == 10)
                    {
                        sf1r = "X";
                        // Frame 10 goes on to read the second ball after a strike.
                        if (f < 10) return;
                    }
                    else
                        sf1r = f1pins.ToString();
                }
            }
            catch
            {
                return;
            }

            if (f == 11) return;
            try
            {
                if ((p2 & (short)PIN.FOUL) != 0) sf2r = "F";
                else
                {
                    if ((p2 & (short)PIN.ONE) != 0) f2pins++;
                    if ((p2 & (short)PIN.TWO) != 0) f2pins++;
                    if ((p2 & (short)PIN.THREE) != 0) f2pins++;
                    if ((p2 & (short)PIN.FOUR) != 0) f2pins++;
                    if ((p2 & (short)PIN.FIVE) != 0) f2pins++;
                    if ((p2 & (short)PIN.SIX) != 0) f2pins++;
                    if ((p2 & (short)PIN.SEVEN) != 0) f2pins++;
                    if ((p2 & (short)PIN.EIGHT) != 0) f2pins++;
                    if ((p2 & (short)PIN.NINE) != 0) f2pins++;
                    if ((p2 & (short)PIN.TEN) != 0) f2pins++;
                    // In frame 10, a strike followed by ten pins is a second "X". A strike
                    // followed by fewer pins, such as 4, falls through to the plain count "4",
                    // because the spare test needs a first ball that is not a strike.
                    if (f == 10 && sf1r == "X" && f2pins == 10)
                    {
                        sf2r = "X";
                        return;
                    }
                    if (sf1r != "X" && (f1pins + f2pins) == 10)
                    {
                        sf2r = "/";
                        return;
                    }
                    sf2r = f2pins.ToString();
                }
            }
            catch
            {
                return;
            }
        }
        /// <summary>
        /// Entry f-1 looks like "(p1,p2)", each part a binary pin string. The letters s and e are
        /// removed, "X" on either ball and "/" on the second become ten zeros, and an empty part
        /// becomes 0; "(0000000011,X)" gives 3 and 0. The foul bit is ORed in when the matching
        /// mark in frameArray is "F", checked only when isFrameDataValid. Past frame 10 sf2r is 0.
        /// A first-ball failure nulls both outputs; a second-ball failure nulls only sf2r.
        /// </summary>
        public static void ExtractPindication(string[] pinsArray, string[] frameArray, bool isFrameDataValid, int f, out short? sf1r, out short? sf2r)
        {
            string[] pinsInfo = new string[2];
            try
            {
                short fbit = 0;
                pinsInfo = pinsArray[f - 1].Replace("(", "").Replace(")", "").Split(',');
                string f1pins = pinsInfo[0];
                f1pins = f1pins.Replace("s", "").Replace("e", "").Replace("X", "0000000000");
                if (isFrameDataValid)
                {
                    if (frameArray[f - 1].Replace(" ", "").Substring(0, 1) == "F")
                    {
                        fbit = (short)PIN.FOUL;
                    }
                }

                if (string.IsNullOrEmpty(f1pins))
                    f1pins = "0";
                sf1r = (short)(ConvertPinsToShort(f1pins) | fbit);

            }
            catch
            {
                sf1r = null;
                sf2r = null;
                return;
            }

            if (f > 10)
            {
                sf2r = 0;
                return;
            }
            try
            {
                short fbit2 = 0;
                string f2pins = pinsInfo[1].Replace("X", "0000000000").Replace("/", "0000000000");
                f2pins = f2pins.Replace("s", "").Replace("e", "");
                if (isFrameDataValid)
                {
                    string cf2 = frameArray[f - 1].Replace(" ", "").Length > 1 ? frameArray[f - 1].Replace(" ", "").Substring(1, 1) : "";
                    if (cf2 == "F")
                    {
                        fbit2 = (short)PIN.FOUL;
                    }
                }
                if (string.IsNullOrEmpty(f2pins))
                    f2pins = "0";
                sf2r = (short)(ConvertPinsToShort(f2pins) | fbit2);
                return;
            }
            catch
            {
                sf2r = null;
            }
        }
        /// <summary>
        /// Listed 1-based pins become '0' and the others stay '1', then the string is reversed so
        /// pin 1 is the rightmost digit; "1,3" gives 1111111010. An empty string gives all ones,
        /// and a number outside 1 to 10 or a non-number throws.
        /// </summary>
        public static string ConvertPinList(string pins)
        {
            string[] spins = pins.Split(',');
            string result = "1111111111";
            if (string.IsNullOrEmpty(pins))
                return result;
            char[] chars = result.ToArray();
            foreach (string p in spins)
            {
                int index = Convert.ToInt32(p);
                chars[index - 1] = '0';
            }
            result = new string(chars.Reverse().ToArray());
            return result;
        }
        /// <summary>
        /// Parses 0s and 1s as base 2, so "0000000101" gives 5; any other character throws.
        /// </summary>
        public static short ConvertPinsToShort(string pins)
        {
            return Convert.ToInt16(pins, 2);
        }
        /// <summary>
        /// X counts 10 and digits count their value, while a spare zeroes the ball before it and
        /// counts 10. So 7,/,5 gives 0+10+5 = 15, and X,8,/ gives 10+0+10 = 20. Marks that do not
        /// parse count 0.
        /// </summary>
        public static short ScoreTenthFrame(string m1, string m2, string m3)
        {
            short p1 = 0;
            short p2 = 0;
            short p3 = 0;
            short.TryParse(m1, out p1);
            short.TryParse(m2, out p2);
            short.TryParse(m3, out p3);
            if (m1 == "X") p1 = 10;
            if (m2 == "X") p2 = 10;
            if (m3 == "X") p3 = 10;
            if (m2 == "/") { p1 = 0; p2 = 10; }
            if (m3 == "/") { p2 = 0; p3 = 10; }
            return (short)(p1 + p2 + p3);

        }

    }
}
