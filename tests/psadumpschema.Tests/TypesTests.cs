/*
 * Tests for the small value wrappers and the attributes used by serialization. Enum entities
 * translate between enum members and their XML spellings through a map. Boolean, number, date, IP
 * address, text and e-mail wrappers keep their values and reject bad input in set ways. The map
 * and version attributes translate values both ways and decide which dump versions a member is
 * ignored for.
 */
using System;
using System.Globalization;
using System.Net;
using psadumpschema;
using psadumpschema.Types;
using Xunit;

namespace psadumpschema.Tests
{
    public class TypesTests
    {
        [Fact]
        public void EnumEntityRoundTripsThroughItsMap()
        {
            // The enum member has a trailing underscore because "private" is a C# keyword, and the
            // map gives back the bare word.
            CidTypeEntity entity = new CidTypeEntity(CidType.private_);
            Assert.Equal("private", entity.ToString());
            Assert.Equal(CidType.private_, entity.Value);
            Assert.Equal(CidType.docroot, new CidTypeEntity(CidType.docroot).Value);
            Assert.Equal(Types.DiskSpaceCountType.byte_, new DiskSpaceCountTypeEntity(Types.DiskSpaceCountType.byte_).Value);
        }

        [Fact]
        public void ParseUsesTheMapOnlyWhenAskedAndIgnoresCase()
        {
            // With true the XML spelling goes through the map first, and hyphenated names work
            // only this way.
            Assert.Equal(CidType.sappcgibin, CidTypeEntity.Parse("sapp-cgi-bin", true).Value);
            Assert.Equal(CidType.private_, CidTypeEntity.Parse("private", true).Value);
            // With false the member name is parsed without regard to case.
            Assert.Equal(CidType.docroot, CidTypeEntity.Parse("DocRoot", false).Value);
            Assert.Equal(Types.TrafficDirection.in_, TrafficDirectionEntity.Parse("in", true).Value);
            Assert.Throws<ArgumentException>(() => CidTypeEntity.Parse("sapp-cgi-bin", false));
            // A name that is neither mapped nor a member throws ArgumentException, whichever way
            // it is parsed.
            Assert.Throws<ArgumentException>(() => DnsRecTypeEntity.Parse("unknown", true));
        }

        [Fact]
        public void CBooleanIsLenientWithADefaultAndStrictWithout()
        {
            // With a default, an unrecognised word or null gives the default, but a real "False"
            // still wins over a true default.
            Assert.True(new CBoolean("yes", true).Value);
            Assert.False(new CBoolean(null, false).Value);
            Assert.False(new CBoolean("False", true).Value);
            Assert.Equal("true", new CBoolean("TRUE").ToString());
            // Without a default, parsing follows bool.Parse: a non-boolean word throws
            // FormatException and null throws ArgumentNullException.
            Assert.Throws<FormatException>(() => new CBoolean("yes"));
            Assert.Throws<ArgumentNullException>(() => new CBoolean(null));
        }

        [Fact]
        public void NumberWrappersKeepTheirValue()
        {
            Assert.Equal(-42L, new CLong(-42).Value);
            Assert.Equal("42", new CLong(42).ToString());
            Assert.Equal(2.5, new CDouble(2.5).Value);
            Assert.Equal(7, new CInt(7).Value);
        }

        [Fact]
        public void CDateKeepsTheDayOnly()
        {
            DateTime noon = new DateTime(2024, 3, 5, 13, 30, 0);
            Assert.Equal("2024-03-05", CDate.DateTimeToString(noon));
            // The time of day is dropped, both in the text form and in the stored value.
            Assert.Equal(new DateTime(2024, 3, 5), new CDate(noon).Value);
            Assert.Equal(new DateTime(2024, 12, 31), CDate.DateTimeFromString("2024-12-31"));
            // Only the year-month-day text form is accepted. The dotted day-first form and the
            // empty string both throw FormatException.
            Assert.Throws<FormatException>(() => CDate.DateTimeFromString("31.12.2024"));
            Assert.Throws<FormatException>(() => CDate.DateTimeFromString(""));
        }

        [Fact]
        public void CIpAddressKeepsBothFamilies()
        {
            Assert.Equal(IPAddress.Loopback, new CIpAddress(IPAddress.Loopback).Value);
            Assert.Equal("::1", new CIpAddress(IPAddress.IPv6Loopback).ToString());
            // A null address throws NullReferenceException rather than an argument exception.
            Assert.Throws<NullReferenceException>(() => new CIpAddress(null));
        }

        [Fact]
        public void TextWrappersKeepTheirText()
        {
            Assert.Equal("10", new Limit("10").Value);
            // A null text is stored as an empty string.
            Assert.Equal(string.Empty, new TextTypeEntity(null).Value);
            Assert.Equal("secret", new Password("secret").ToString());
        }

        [Fact]
        public void CEmailKeepsValidAddressesAndRejectsOthers()
        {
            CEmail email = new CEmail("admin@example.com");
            Assert.Equal("admin@example.com", email.Value);
            email.Value = "john.doe+x@mail.example.org";
            Assert.Equal("john.doe+x@mail.example.org", email.Value);
            // Each bad value must throw and leave the last good value in place. This covers an
            // empty domain label as in "a..b", a missing part on either side of "@", a blank, and
            // a trailing newline.
            foreach (string bad in new[] { null, "", "no-at-sign", "a@b@c", "bad name@example.com", "@example.com", "user@", "user@a..b", "user@example.com\n" })
            {
                Assert.Throws<PSADumpSchemaException>(() => email.Value = bad);
                Assert.Equal("john.doe+x@mail.example.org", email.Value);
            }
            Assert.Throws<PSADumpSchemaException>(() => new CEmail("user@"));
        }

        [Fact]
        public void MapAttributeTranslatesBothWays()
        {
            // The array is read as pairs of original and mapped value, and two originals map to
            // "no".
            PSAXmlMapAttribute map = new PSAXmlMapAttribute(new[] { "true", "yes", "false", "no", "off", "no" });
            Assert.Equal("no", map.GetStrMappedValue("false"));
            // For the repeated "no" the first pair wins, so it maps back to "false" and not "off".
            Assert.Equal("false", map.GetOriginalValue("no"));
            Assert.Equal("maybe", map.GetStrMappedValue("maybe"));
            Assert.Equal("yes", map.GetStrMappedValue("yes"));
            // Values absent from the side being looked up pass through unchanged, and a null map
            // passes everything through.
            Assert.Equal("true", map.GetOriginalValue("true"));
            Assert.Equal("x", new PSAXmlMapAttribute(null).GetOriginalValue("x"));
        }

        [Fact]
        public void VersionAttributeIgnoresVersionsOutsideItsRange()
        {
            PSAVersionAttribute range = new PSAVersionAttribute("8.0", "9.5");
            Assert.True(range.mustIgnore(new Version(7, 9)));
            Assert.False(range.mustIgnore(new Version(8, 0)));
            // The bounds are inclusive, and a build of 9.5 still counts as inside an upper bound
            // of "9.5".
            Assert.False(range.mustIgnore(new Version(9, 5, 3)));
            Assert.True(range.mustIgnore(new Version(9, 6)));

            PSAVersionAttribute build = new PSAVersionAttribute("8.1.2", "");
            Assert.True(build.mustIgnore(new Version(8, 1, 1)));
            // An empty upper bound leaves no upper limit, so only versions below the lower bound
            // are ignored.
            Assert.False(build.mustIgnore(new Version(10, 0, 0)));

            Assert.False(new PSAVersionAttribute("", "").mustIgnore(new Version(1, 0)));
            PSAVersionAttribute unparsable = new PSAVersionAttribute("x", null);
            Assert.Equal(new Version(0, 0), unparsable.FromVersion);
            // An unparsable lower bound becomes 0.0, so together with a null upper bound nothing
            // is ignored.
            Assert.False(unparsable.mustIgnore(new Version(99, 0)));
        }
    }
}
