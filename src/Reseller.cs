/*
 * Describes resellers in a dump. Resellers lists them, and each Reseller carries identity
 * attributes, a creation date, preferences with templates and buttons, properties with password,
 * status and site-builder link, limits and permissions, its IP pool, application pool, domains and
 * clients. Reseller has only the constructor taking id, name and guid.
 */
namespace psadumpschema
{
    public class Resellers
    {
        [PSAXmlElement()]
            public Reseller[] reseller;
    }

   public class Reseller
    {
        [PSAXml()]
            public string id;

        [PSAXml()]
            public string guid;

        [PSAXml()]
            public string name;

        [PSAXml()]
            public string contact;

        /// <summary>
        /// crDate is a CDate, so its text follows the fixed date pattern and loses any time of day.
        /// </summary>
        [PSAXml("cr-date")]
            public Types.CDate crDate;

        [PSAXml("max-button-length")]
            public string maxButtonLength;

        [PSAXml()]
            public string skin;

        [PSAXml("lock-screen")]
            public Types.CBoolean lockScreen;

        [PSAXmlElement()]
            public Content content;

        [PSAXmlElement()]
            public ResellerPreferences preferences;

        [PSAXmlElement()]
            public ResellerProperties properties;

        [PSAXmlElement("limits-and-permissions")]
            public ResellerLimitsAndPermissions limitsAndPermissions;

        [PSAXmlElement()]
            public IpPool ip_pool;

        [PSAXmlElement("sapp-pool")]
            public SAppPool sappPool;

        [PSAXmlElement()]
            public Domains domains;

        [PSAXmlElement()]
            public Clients clients;

        /// <summary>
        /// Sets only the identifying fields; all nested records start null.
        /// </summary>
        public Reseller(string id, string name, string guid)
        {
            this.id = id;
            this.name = name;
            this.guid = guid;
        }
    }

    public class ResellerPreferences
    {
        [PSAXmlElement()]
            public PInfo[] pinfo;

        [PSAXmlElement("domain-template")]
            public DomainTemplate[] domainTemplate;

        [PSAXmlElement("client-template")]
            public ClientTemplate[] clientTemplate;

        [PSAXmlElement("custom-button")]
            public Custombutton[] customButton;

        [PSAXmlElement("shared-ssl-base")]
            public SharedSslBase sharedSslBase;
    }

    public class ResellerProperties
    {
        [PSAXmlElement()]
            public Types.Password password;

        [PSAXmlElement()]
            public Status status;

        [PSAXmlElement("sb-reseller")]
            public SbReseller sbReseller;
    }

    /// <summary>
    /// Limits and permissions are separate repeated entries here, unlike the mail user's single
    /// list of mailuser-permission entries.
    /// </summary>
    public class ResellerLimitsAndPermissions
    {
        [PSAXmlElement()]
            public Limit[] limit;

        [PSAXmlElement()]
            public Permission[] permission;
    }

}
