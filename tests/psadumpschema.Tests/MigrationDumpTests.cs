/*
 * Tests for MigrationDump serialization and the Cid and Content helpers. Each serializing test
 * builds a small dump, writes it to a memory stream and reads the XML back to check element and
 * attribute names, the omission of unset or null values, and how text-carrying wrappers are
 * written. The ref total passed to SerializeToStream is checked as a running sum of content file
 * sizes. Other tests cover relative cid paths, the header-only copy constructor and referring
 * cids.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using psadumpschema;
using psadumpschema.Types;
using Xunit;

namespace psadumpschema.Tests
{
    // Every test that serializes lives in this one class, so the writer's shared type cache is
    // never filled from two threads at once.
    public class MigrationDumpTests
    {
        /// <summary>
        /// The stream is rewound because serialization leaves the position at the end, and
        /// XDocument.Load reads from the current position.
        /// </summary>
        private static XElement Write(MigrationDump dump, ref long cidSize, string startcidPath)
        {
            MemoryStream stream = new MemoryStream();
            dump.SerializeToStream(stream, ref cidSize, startcidPath);
            stream.Position = 0;
            return XDocument.Load(stream).Root;
        }

        private static Cid MakeCid(string path, params long[] sizes)
        {
            Cid cid = new Cid();
            cid.type = new CidTypeEntity(CidType.docroot);
            cid.path = path;
            // Each size becomes one content file named "f<size>.tgz", so sizes 100 and 50 add up
            // to 150.
            cid.ContentFile = sizes.Select(s => new ContentFile { size = new CLong(s), Value = "f" + s + ".tgz" }).ToArray();
            return cid;
        }

        private static MigrationDump MakeDump()
        {
            MigrationDump dump = new MigrationDump();
            dump.AgentName = "agent";
            dump.DumpVersion = "8.0";
            dump.contentIncluded = new CBoolean(true);
            Domain domain = new Domain("9", "example.com", "example.com", "g1");
            domain.www = new CBoolean(false);
            domain.traffic = "123";
            domain.preferences = new DomainPerferences();
            domain.preferences.defaultDomain = new EmptyTypeEntity();
            domain.properties = new DomainProperties();
            domain.properties.dnsZone = new DnsZone();
            domain.properties.dnsZone.email = new CEmail("admin@example.com");
            // The null entry in the middle checks that null array items are skipped rather than
            // written as empty elements.
            domain.odbcDsn = new OdbcDsn[] { new OdbcDsn { name = "a" }, null, new OdbcDsn { name = "b" } };
            domain.content = new Content();
            domain.content.cid = new Cid[] { MakeCid("/dump/vhosts/a.zip", 100, 50) };
            dump.domain = new Domain[] { domain };
            return dump;
        }

        [Fact]
        public void SerializeToStreamWritesTheDumpAndLeavesTheStreamOpen()
        {
            MigrationDump dump = MakeDump();
            MemoryStream stream = new MemoryStream();
            dump.SerializeToStream(stream);
            // Writing to a disposed MemoryStream throws, so this byte proves that the serializer
            // did not close the stream.
            stream.WriteByte((byte)'\n');
            stream.Position = 0;
            XElement root = XDocument.Load(stream).Root;

            Assert.Equal("migration-dump", root.Name.LocalName);
            Assert.Equal("agent", (string)root.Attribute("agent-name"));
            Assert.Equal("8.0", (string)root.Attribute("dump-version"));
            Assert.Equal("true", (string)root.Attribute("content-included"));
            // Base, ascName and other unset members must produce no attribute at all.
            Assert.Null(root.Attribute("base"));
            XElement domain = root.Element("domain");
            Assert.Equal("example.com", (string)domain.Attribute("name"));
            Assert.Equal("false", (string)domain.Attribute("www"));
            Assert.Null(domain.Attribute("ascName"));
            Assert.Equal("123", (string)domain.Element("traffic"));
            XElement defaultDomain = domain.Element("preferences").Element("default-domain");
            Assert.True(defaultDomain.IsEmpty);
            Assert.Equal("admin@example.com", (string)domain.Element("properties").Element("dns-zone").Attribute("email"));
            Assert.Equal(new[] { "a", "b" }, domain.Elements("odbc-dsn").Select(e => (string)e.Attribute("name")));
            XElement file = domain.Element("content").Element("cid").Elements("content-file").First();
            Assert.Equal("100", (string)file.Attribute("size"));
            Assert.Equal("f100.tgz", file.Value);

            // The dump is serialized again with a server added, to check that an IPv4 address is
            // written in dotted form.
            dump.server = new Server { properties = new ServerProperties { defaultIp = new CIpAddress(System.Net.IPAddress.Loopback) } };
            long ignored = 0;
            Assert.Equal("127.0.0.1", (string)Write(dump, ref ignored, null).Element("server").Element("properties").Element("default-ip"));

            long total = 0;
            MemoryStream second = new MemoryStream();
            dump.SerializeToStream(second, ref total);
            // Only the single cid in MakeDump holds files, 100 plus 50, so the total is 150.
            Assert.Equal(150, total);
        }

        [Fact]
        public void WrappersWriteTheirAttributesAndText()
        {
            MigrationDump dump = MakeDump();
            Domain domain = dump.domain[0];
            domain.domainuser = new DomainUser();
            Password password = new Password("secret");
            // Password, PInfo, Limit and Recipient each carry text, and the test expects their
            // typed members to appear as attributes beside that text.
            password.type = new PasswordTypeEntity(PasswordType.plain);
            password.encoding = new EncodingEntity(psadumpschema.Types.Encoding.base64);
            domain.domainuser.password = password;
            PInfo pinfo = new PInfo("John");
            pinfo.name = new PInfoNameEntity(PInfoName.name);
            // A PInfo built from null must still be written, as an empty element.
            domain.domainuser.pinfo = new PInfo[] { pinfo, new PInfo(null) };
            Limit limit = new Limit("10");
            limit.name = new LimitNameEntity(LimitName.max_db);
            domain.limitsAndPermissions = new DomainLimitsAndPermissions { limit = new Limit[] { limit } };
            MailList list = new MailList { name = "news" };
            list.recipient = new Recipient[] { new Recipient("a@example.com") { fullname = "A" } };
            domain.maillists = new MailLists { maillist = new MailList[] { list } };

            long total = 0;
            XElement root = Write(dump, ref total, null);
            XElement user = root.Element("domain").Element("domainuser");
            XElement pass = user.Element("password");
            Assert.Equal("secret", pass.Value);
            Assert.Equal("plain", (string)pass.Attribute("type"));
            Assert.Equal("base64", (string)pass.Attribute("encoding"));
            XElement[] pinfos = user.Elements("pinfo").ToArray();
            Assert.Equal("name", (string)pinfos[0].Attribute("name"));
            Assert.Equal("John", pinfos[0].Value);
            Assert.True(pinfos[1].IsEmpty);
            XElement limitElement = root.Element("domain").Element("limits-and-permissions").Element("limit");
            Assert.Equal("max_db", (string)limitElement.Attribute("name"));
            Assert.Equal("10", limitElement.Value);
            XElement recipient = root.Element("domain").Element("maillists").Element("maillist").Element("recipient");
            Assert.Equal("A", (string)recipient.Attribute("fullname"));
            Assert.Equal("a@example.com", recipient.Value);
        }

        [Fact]
        public void ContentSizeSkipsReferrersAndFilesWithoutSize()
        {
            Cid cid = MakeCid("/dump/a.zip", 100, 50);
            Cid noSize = new Cid { ContentFile = new ContentFile[] { new ContentFile { Value = "x" } } };
            // The sum counts only the first cid. The referring cid shares its files but is
            // skipped, a file without a size adds nothing, and a cid with no files adds nothing,
            // giving 150.
            Content content = new Content { cid = new Cid[] { cid, cid.GetRefCid(CidType.docroot_ssl, "ssl"), noSize, new Cid() } };
            Assert.Equal(150, content.getContentSize());
            Assert.Equal(0, new Content().getContentSize());

            MigrationDump dump = MakeDump();
            Custombutton button = new Custombutton { content = new Content { cid = new Cid[] { MakeCid("/dump/b.zip", 7) } } };
            dump.domain[0].preferences.customButton = new Custombutton[] { button };
            long total = 1000;
            Write(dump, ref total, null);
            // The total is added to rather than reset: 1000 plus the domain's 150 plus the custom
            // button's 7 gives 1157, so nested content is counted too.
            Assert.Equal(1157, total);
        }

        [Fact]
        public void StartCidPathMakesCidPathsRelative()
        {
            MigrationDump dump = MakeDump();
            dump.domain[0].content.cid = new Cid[] { MakeCid("/dump/vhosts/a.zip"), MakeCid("/other/b.zip"), MakeCid("/dump") };
            dump.Base = "/dump/base";
            long total = 0;
            // The prefix "/DUMP" is matched without regard to case. It is cut off with the
            // following slash, so "/dump" itself becomes an empty path and a path outside the
            // prefix is left as it is. Base is not rewritten.
            XElement root = Write(dump, ref total, "/DUMP");
            string[] paths = root.Element("domain").Element("content").Elements("cid").Select(e => (string)e.Attribute("path")).ToArray();
            Assert.Equal(new[] { "vhosts/a.zip", "/other/b.zip", "" }, paths);
            Assert.Equal("/dump/base", (string)root.Attribute("base"));
        }

        [Fact]
        public void CopyConstructorTakesTheHeaderOnly()
        {
            MigrationDump source = MakeDump();
            source.Base = "/dump";
            MigrationDump copy = new MigrationDump(source);
            Assert.Equal("agent", copy.AgentName);
            Assert.Equal("8.0", copy.DumpVersion);
            Assert.Equal("/dump", copy.Base);
            // contentIncluded is shared by reference rather than copied, and body parts such as
            // domain are not taken over.
            Assert.Same(source.contentIncluded, copy.contentIncluded);
            Assert.Null(copy.domain);

            // A null source gives a dump whose header fields are all null instead of throwing.
            MigrationDump empty = new MigrationDump(null);
            Assert.Null(empty.AgentName);
            Assert.Null(empty.contentIncluded);
        }

        [Fact]
        public void GetRefCidSharesFilesAndStripsTheOffset()
        {
            Cid cid = MakeCid("/dump/a.zip", 100);
            cid.UnpackSize = new CLong(300);
            // The leading slash and backslash of the offset are stripped. The referring cid keeps
            // the source's path and shares its file array and unpack size, so later changes to one
            // show in the other.
            Cid refCid = cid.GetRefCid(CidType.docroot_ssl, "/\\data/x");
            Assert.Equal("data/x", refCid.offset);
            Assert.Same(cid.ContentFile, refCid.ContentFile);
            Assert.Same(cid.UnpackSize, refCid.UnpackSize);
            Assert.Equal("/dump/a.zip", refCid.path);
            Assert.True(refCid.referrer.Value);
            Assert.Equal(CidType.docroot_ssl, refCid.type.Value);
            Assert.Null(cid.GetRefCid(CidType.docroot, null).offset);

            // str() writes the path, then the type in brackets, then each content file quoted.
            // Here ContentFile prints as its full type name. A cid with no type or files gives
            // just the path and "[]".
            Assert.Equal("/dump/a.zip[docroot_ssl]'psadumpschema.ContentFile'", refCid.str());
            Assert.Equal("p[]", new Cid { path = "p" }.str());
        }
    }
}
