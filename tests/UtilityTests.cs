using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using PrideLix.Utility;
using Xunit;

namespace TalsaTor.Tests
{
    public class UtilityTests
    {
        public class Sample : Serializable<Sample>
        {
            public string Name { get; set; }
            public List<string> Tags { get; set; } = new List<string>();
            [XmlIgnore] public bool Loaded { get; private set; }

            protected override XmlSerializerNamespaces Namespaces
            {
                get
                {
                    var ns = new XmlSerializerNamespaces();
                    ns.Add("smp", "http://example.org/sample");
                    return ns;
                }
            }

            // the pattern of the data classes: empty lists are left out of the file, restored after
            protected override Sample OnPreSerialize()
            {
                if (Tags.Count == 0) Tags = null;
                return base.OnPreSerialize();
            }

            protected override void OnPostSerialize() => Tags = Tags ?? new List<string>();

            protected override Sample OnPostDeserialize()
            {
                Tags = Tags ?? new List<string>();
                Loaded = true;
                return base.OnPostDeserialize();
            }
        }

        [Fact]
        public void SerializableXmlRoundTripRunsHooksAndNamespaces()
        {
            var original = new Sample { Name = "Alpha" };
            var xml = original.ToXml();

            Assert.Contains("xmlns:smp=\"http://example.org/sample\"", xml);
            Assert.DoesNotContain("Tags", xml);
            Assert.NotNull(original.Tags);

            var copy = Serializable<Sample>.FromXml(xml);
            Assert.Equal("Alpha", copy.Name);
            Assert.True(copy.Loaded);
            Assert.Empty(copy.Tags);
            Assert.True(copy.Equals(original));
            Assert.False(copy.Equals(new Sample { Name = "Beta" }));
        }

        [Fact]
        public void SerializableFileRoundTripRecordsSource()
        {
            var file = Path.Combine(Path.GetTempPath(), "UtilityTests", "sample.xml");
            new Sample { Name = "Gamma", Tags = { "a", "b" } }.ToFile(file);

            var loaded = Serializable<Sample>.FromFile(file);
            Assert.Equal(new[] { "a", "b" }, loaded.Tags);
            Assert.Equal(SerializationSources.File + file, loaded.SerializationSource);
            Assert.Equal("Gamma", Serializable<Sample>.FromElement(loaded.ToElement()).Name);
        }

        [Fact]
        public void PathsExpandRegisteredAndNestedTokens()
        {
            Paths.Register("{UtilityTestRoot}", "/data/root");
            Paths.Register("{UtilityTestMaps}", "{UtilityTestRoot}/maps");

            Assert.Equal("/data/root/maps/a.xml", Paths.Expand("{UtilityTestMaps}/a.xml"));
            Assert.Equal("/data/root/x", "{utilitytestroot}/x".Expand());
            Assert.Equal("{UnknownToken}/x", Paths.Expand("{UnknownToken}/x"));
            Assert.Equal(Paths.CommonApplicationData, Paths.Expand("{CommonApplicationData}"));
        }

        [Fact]
        public void Base32FollowsRfc4648AndRoundTrips()
        {
            Assert.Equal("MZXW6YTBOI", Base32.ToBase32String(Encoding.ASCII.GetBytes("foobar")));
            var data = new byte[] { 0, 1, 2, 250, 251, 255, 7 };
            Assert.Equal(data, Base32.FromBase32String(Base32.ToBase32String(data)));
        }
    }
}
