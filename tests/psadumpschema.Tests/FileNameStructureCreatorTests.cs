/*
 * Tests for FileNameStructureCreator, which turns registered dump objects into folder paths,
 * folder ids and content file names. Every object must be registered against an owner that is
 * already registered, starting from the admin that holds the base path. The expected ids show the
 * rules: spaces and some symbols are rewritten, non-Latin letters become underscores, an id suffix
 * is added in some cases, and the result is capped in length per object kind. Each folder path is
 * built from its owner's path.
 */
using System;
using System.IO;
using psadumpschema;
using Xunit;

namespace psadumpschema.Tests
{
    public class FileNameStructureCreatorTests
    {
        /// <summary>
        /// Content file names are expected to end in an underscore followed by exactly ten digits
        /// before any extension.
        /// </summary>
        private const string Stamp = @"_\d{10}";

        private readonly FileNameStructureCreator creator = new FileNameStructureCreator("backup", "1");
        private readonly Admin admin = new Admin("1", "g");

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with only the admin
        /// registered, at base path "dump".
        /// </summary>
        public FileNameStructureCreatorTests()
        {
            creator.RegistryAdminObjectPath(admin, "dump");
        }

        private Domain RegisterDomain(string name, string id)
        {
            Domain domain = new Domain(id, name, name, "g");
            creator.RegistryDomainObjectPath(domain, admin);
            return domain;
        }

        [Fact]
        public void AdminUsesTheBasePathAndNoId()
        {
            Assert.Equal("dump", creator.GetObjectPath(admin));
            Assert.Equal(string.Empty, creator.GetObjectId(admin));
            // The id "1" given to the creator does not show up here. The name is the profile, then
            // the content name, then the stamp.
            Assert.Matches("^backup_info" + Stamp + @"\.xml$", creator.GetObjectContentFileName(admin, "info", ".xml", false));
        }

        [Fact]
        public void ResellerFolderLiesUnderItsRegisteredOwner()
        {
            Reseller reseller = new Reseller("4", "rs one", "g");
            creator.RegistryResellerObjectPath(reseller, admin);
            Assert.Equal("rs_one_4", creator.GetObjectId(reseller));
            // The sub-path keeps a literal backslash, and Path.Combine only adds the platform
            // separator after "dump".
            Assert.Equal(Path.Combine("dump", "resellers\\rs_one_4"), creator.GetObjectPath(reseller));

            Reseller orphan = new Reseller("5", "orphan", "g");
            // The failed registration leaves nothing behind, so a later lookup of the orphan also
            // throws.
            Assert.Throws<ObjectNotFoundException>(() => creator.RegistryResellerObjectPath(orphan, new Admin("2", "h")));
            Assert.Throws<ArgumentNullException>(() => creator.RegistryResellerObjectPath(orphan, null));
            Assert.Throws<ObjectNotFoundException>(() => creator.GetObjectId(orphan));
        }

        [Fact]
        public void ClientFolderLiesUnderTheAdmin()
        {
            Client client = new Client("5", "client one", "g");
            creator.RegistryClientObjectPath(client, admin);
            Assert.Equal(Path.Combine("dump", "clients\\client_one_5"), creator.GetObjectPath(client));
        }

        [Fact]
        public void DomainKeepsAFittingNameAndCapsALongOne()
        {
            Domain domain = RegisterDomain("example.com", "9");
            Assert.Equal("example.com", creator.GetObjectId(domain));
            Assert.Equal(Path.Combine("dump", "domains\\example.com"), creator.GetObjectPath(domain));

            // The 64-character name does not fit. Domains are capped at 47 characters, so 47 minus
            // the 4 of "_123" leaves 43 letters, and the ".com" is cut off with them.
            string longName = new string('a', 60) + ".com";
            string id = creator.GetObjectId(RegisterDomain(longName, "123"));
            Assert.Equal(47, id.Length);
            Assert.Equal(new string('a', 43) + "_123", id);
        }

        [Fact]
        public void ObjectsBelowADomainGetTheirOwnFolders()
        {
            Domain domain = RegisterDomain("example.com", "9");
            string domainPath = creator.GetObjectPath(domain);

            MailUser mailUser = new MailUser("3", "info", "g");
            creator.RegistryMailNameObjectPath(mailUser, domain);
            Assert.Equal(Path.Combine(domainPath, "mailusers\\info"), creator.GetObjectPath(mailUser));

            Database database = new Database("db");
            creator.RegistryDatabaseObjectPath(database, "7", "2", domain);
            // The "_2" suffix comes from the second string argument, not from "7".
            Assert.Equal("db_2", creator.GetObjectId(database));
            Assert.Equal(Path.Combine(domainPath, "databases\\db_2"), creator.GetObjectPath(database));

            Subdomain subdomain = new Subdomain("shop.example.com", "shop");
            creator.RegistrySubdomainObjectPath(subdomain, "11", domain);
            Assert.Equal(Path.Combine(domainPath, "subdomains\\shop"), creator.GetObjectPath(subdomain));

            Phosting phosting = new Phosting();
            creator.RegistryPhostingObjectPath(phosting, "12", domain);
            Assert.Equal("phosting", creator.GetObjectId(phosting));
            Assert.Equal(Path.Combine(domainPath, "phosting"), creator.GetObjectPath(phosting));
            // A null extension gives a name that ends at the stamp.
            Assert.Matches("^backup_logs" + Stamp + "$", creator.GetObjectContentFileName(phosting, "logs", null, false));
        }

        [Fact]
        public void ContentFileNameJoinsProfileIdNameAndStamp()
        {
            Domain domain = RegisterDomain("example.com", "9");
            string name = creator.GetObjectContentFileName(domain, "httpdocs", ".tgz", false);
            Assert.Matches(@"^backup_example\.com_httpdocs" + Stamp + @"\.tgz$", name);
            // Passing true puts the object's folder path in front of the same file name.
            Assert.Equal(Path.Combine("dump", "domains\\example.com", name), creator.GetObjectContentFileName(domain, "httpdocs", ".tgz", true));

            // An empty profile name falls back to "backup", and a null id adds nothing.
            FileNameStructureCreator unnamed = new FileNameStructureCreator("", null);
            unnamed.RegistryAdminObjectPath(admin, "d");
            Assert.StartsWith("backup_x_", unnamed.GetObjectContentFileName(admin, "x", "", false));

            FileNameStructureCreator spaced = new FileNameStructureCreator("my profile", "8");
            spaced.RegistryAdminObjectPath(admin, "d");
            // The space in the profile name becomes an underscore, and here the id "8" follows the
            // profile.
            Assert.StartsWith("my_profile_8_x_", spaced.GetObjectContentFileName(admin, "x", "", false));
        }

        [Fact]
        public void NamesAreTransliteratedCleanedAndCapped()
        {
            // "&" becomes "-and-", ">" becomes "-gt-", "<" becomes "-lt-", and ":" and space
            // become "-" and "_". These changed names get "_6", but the transliterated "café" does
            // not.
            Assert.Equal("a-and-b_c_6", creator.GetObjectId(RegisterDomain("a&b c", "6")));
            Assert.Equal("x-gt-y-lt-z-w_6", creator.GetObjectId(RegisterDomain("x>y<z:w", "6")));
            Assert.Equal("cafe", creator.GetObjectId(RegisterDomain("café", "6")));
            Assert.Equal("__6", creator.GetObjectId(RegisterDomain("中", "6")));

            // Client ids are capped at 25 characters: 22 letters plus "_77".
            Client longClient = new Client("77", new string('c', 30), "g");
            creator.RegistryClientObjectPath(longClient, admin);
            Assert.Equal(new string('c', 22) + "_77", creator.GetObjectId(longClient));

            // The "!" is dropped, and the longer suffix "_123" leaves room for only 21 letters
            // within the same 25.
            Client nearCap = new Client("123", new string('c', 23) + "!", "g");
            creator.RegistryClientObjectPath(nearCap, admin);
            Assert.Equal(new string('c', 21) + "_123", creator.GetObjectId(nearCap));
        }
    }
}
