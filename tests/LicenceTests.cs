using System;
using PrideLix.Licence;
using Xunit;

namespace TalsaTor.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void KeyStringKeepsExpiryAndFlagsThroughItsBytes()
        {
            var key = new KeyString(new DateTime(2030, 1, 5)) { IsProfessional = true };
            var read = KeyString.FromBytes(key.ToBytes());

            Assert.Equal(new DateTime(2030, 1, 5), read.Expires);
            Assert.True(read.IsDemo && read.IsProfessional && !read.IsIndustrial);
            Assert.Equal("2516", read.VersionString);
            Assert.True(read == key);
        }

        [Fact]
        public void KeyStringRefusesShortKey()
        {
            Assert.Throws<ArgumentException>(() => KeyString.FromBytes(new byte[10]));
        }
    }
}
