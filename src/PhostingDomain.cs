/*
 * Describes the physical hosting of a domain. Phosting holds on/off options as CBoolean values
 * plus the web statistics choice, content, preferences, scripting limits, installed applications,
 * MIME types, web, FTP and FrontPage users and subdomains. PhostingPreferences gathers the system
 * and FrontPage users, log rotation, anonymous FTP, protected directories, statistics,
 * site-builder link, performance, hotlink protection and shared SSL. Webusers, Subdomains and
 * MimeTypes each hold just one repeated entry.
 */
namespace psadumpschema
{
    public class Phosting
    {
        [PSAXml()]
            public string guid;

        [PSAXml("owner-guid")]
            public string ownerGuid;

        /// <summary>
        /// https, fp, fpssl and fpauth are separate flags, and nothing here ties fpssl or fpauth to
        /// fp being set.
        /// </summary>
        [PSAXml()]
            public Types.CBoolean https;

        [PSAXml()]
            public Types.CBoolean fp;

        [PSAXml()]
            public Types.CBoolean fpssl;

        [PSAXml()]
            public Types.CBoolean fpauth;

        /// <summary>
        /// webstat takes a WebstatValueEntity rather than a flag, while errdocs and the options
        /// below it are CBoolean.
        /// </summary>
        [PSAXml()]
            public Types.WebstatValueEntity webstat;

        [PSAXml()]
            public Types.CBoolean errdocs;

        [PSAXml("shared-content")]
            public Types.CBoolean sharedContent;

        [PSAXml("at-domains")]
            public Types.CBoolean atDomains;

        [PSAXml()]
            public Types.CBoolean wu_script;

        [PSAXml("iis-app-pool")]
            public Types.CBoolean iisAppPool;

        [PSAXmlElement()]
            public Content content;

        [PSAXmlElement()]
            public PhostingPreferences preferences;

        [PSAXmlElement("limits-and-permissions")]
            public PhostingLimitsAndPermissions limitsAndPermissions;

        [PSAXmlElement()]
            public PhostingApplications applications;

        [PSAXmlElement("mime-types")]
            public MimeTypes mimetypes;

        [PSAXmlElement()]
            public Webusers webusers;

        [PSAXmlElement()]
            public FtpUsers ftpusers;

        [PSAXmlElement()]
            public FrontPageUsers frontpageusers;

        [PSAXmlElement()]
            public Subdomains subdomains;
    }

    public class PhostingPreferences
    {
        [PSAXmlElement()]
            public SysUser sysuser;

        [PSAXmlElement()]
            public FpUser fpuser;

        [PSAXmlElement()]
            public LogRotation logrotation;

        [PSAXmlElement()]
            public AnonFtp anonftp;

        [PSAXmlElement()]
            public PDir[] pdir;

        [PSAXmlElement()]
            public Webalizer webalizerr;

        [PSAXmlElement("sb-domain")]
            public SbDomain sbDomain;

        [PSAXmlElement()]
            public Performance perfomance;

        [PSAXmlElement("hotlink-protection")]
            public HotlinkProtection hotlinkProtection;

        /// <summary>
        /// sharedSsl repeats, while each of the other preferences is a single field.
        /// </summary>
        [PSAXmlElement("shared-ssl")]
            public SharedSsl[] sharedSsl;

        [PSAXmlElement("web-stat")]
            public WebStat webStat;
    }

    /// <summary>
    /// A FrontPage login: a name plus a Password whose type and encoding travel with it.
    /// </summary>
    public class FpUser
    {
        [PSAXml()]
            public string name;

        [PSAXmlElement()]
            public Types.Password password;
    }

    /// <summary>
    /// Connection and bandwidth limits are raw strings, so no numeric range is checked here.
    /// </summary>
    public class Performance
    {
        [PSAXmlElement("max-connections")]
            public string maxConnections;

        [PSAXmlElement("traffic-bandwidth")]
            public string trafficBandwidth;
    }

    /// <summary>
    /// extension and friend are repeated plain-text entries, and enabled is a CBoolean beside them.
    /// </summary>
    public class HotlinkProtection
    {
        [PSAXml()]
            public Types.CBoolean enabled;

        [PSAXmlElement()]
            public string[] extension;

        [PSAXmlElement()]
            public string[] friend;
    }

    /// <summary>
    /// target uses SharedSslTargetTypeEntity, and requireSsl and the virtual directory name
    /// complete one shared SSL entry.
    /// </summary>
    public class SharedSsl
    {
        [PSAXml()]
            public Types.SharedSslTargetTypeEntity target;

        [PSAXml("require-ssl")]
            public Types.CBoolean requireSsl;

        [PSAXmlElement("virtual-directory-name")]
            public string virtualDirectoryName;
    }

    /// <summary>
    /// statTtl is kept as text rather than as a number.
    /// </summary>
    public class WebStat
    {
        [PSAXml("stat-ttl")]
            public string statTtl;
    }

    public class PhostingLimitsAndPermissions
    {
        [PSAXmlElement()]
            public Scripting scripting;
    }

    public class PhostingApplications
    {
        [PSAXmlElement("sapp-installed")]
            public SappInstalled[] sappInstalled;
    }

    public class Webusers
    {
        [PSAXmlElement()]
            public WebUser[] webuser;
    }

    public class Subdomains
    {
        [PSAXmlElement()]
            public Subdomain[] subdomain;
    }

    public class MimeTypes
    {
        [PSAXmlElement("mime-type")]
            public MimeType[] mimetype;
    }

    /// <summary>
    /// ext and value pair a file extension with its MIME type as two plain strings.
    /// </summary>
    public class MimeType
    {
        [PSAXml()]
            public string ext;

        [PSAXml()]
            public string value;
    }
}
