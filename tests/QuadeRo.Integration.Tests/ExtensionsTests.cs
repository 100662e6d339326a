/*
 * Checks the string extensions: Int trims and throws on bad text, IntN gives null and Int0 gives 0
 * for the same text, Date reads the day first and DateN gives null for impossible dates,
 * ValueOrNull maps NULL text to empty, and Base64 round-trips.
 */
using System;
using Xunit;

namespace QuadeRo.Integration.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void IntConversions_HandleBadText()
        {
            Assert.Equal(42, " 42 ".Int());
            Assert.Throws<FormatException>(() => "4x".Int());
            Assert.Null("4x".IntN());
            Assert.Equal(7, "7".IntN());
            Assert.Equal(0, "4x".Int0());
        }

        [Fact]
        public void Date_ReadsDayFirst()
        {
            Assert.Equal(new DateTime(2024, 4, 3), "3/4/2024".Date());
            Assert.Null("31/31/2024".DateN());
        }

        [Fact]
        public void ValueOrNull_TurnsNullTextIntoEmpty()
        {
            Assert.Equal("", " NULL ".ValueOrNull());
            Assert.Equal("Smith", " Smith ".ValueOrNull());
        }

        [Fact]
        public void Base64_RoundTrips()
        {
            // The accented character checks that the round trip holds beyond ASCII.
            string encoded = "YOUR_ASSOC_ID é".Base64Encode();
            Assert.Equal("YOUR_ASSOC_ID é", encoded.Base64Decode());
            Assert.Throws<FormatException>(() => "not base64!".Base64Decode());
        }
    }
}
