/*
 * Describes the server-level part of a dump: the Server root and its records for IP addresses,
 * database servers, ODBC sources, keys, mail and DNS settings, certificates, interface
 * preferences, account templates, single sign-on, the application vault, site-builder config,
 * server preferences and spam and virus filtering. Array fields hold repeated entries and single
 * fields hold one. ListItems is reused for the mail black and white lists and for the DNS common
 * access list. DiskSpaceCountType, HideTopAdvertisement and TrafficDirection each wrap a single
 * typed value for an entry of ServerPreferences.
 */
namespace psadumpschema
{
    /// <summary>
    /// Has no constructor or logic, so every member is a null reference until it is assigned, and
    /// the odbc-dsn array may hold many entries.
    /// </summary>
    public class Server
    {
        [PSAXmlElement()]
            public ServerProperties properties;

        [PSAXmlElement("db-servers")]
            public DbServers dbServers;

        [PSAXmlElement("odbc-dsn")]
            public OdbcDsn[] odbcDsn;

        [PSAXmlElement()]
            public Keys keys;

        [PSAXmlElement("mail-settings")]
            public MailSettings mailSettings;

        [PSAXmlElement("dns-settings")]
            public DnsSettings dnsSettings;

        [PSAXmlElement()]
            public Certificates certificates;

        [PSAXmlElement("interface-preferences")]
            public InterfacePreferences interfacePreferences;

        [PSAXmlElement("account-templates")]
            public AccountTemplates accountTemplates;

        [PSAXmlElement("sso-settings")]
            public SsoSettings ssoSettings;

        [PSAXmlElement("application-vault")]
            public ApplicationVault applicationVault;

        [PSAXmlElement("sb-config")]
            public SbConfig sbConfig;

        [PSAXmlElement("server-preferences")]
            public ServerPreferences serverPreferences;
 
        [PSAXmlElement()]
            public Spamassassin spamassassin;

        [PSAXmlElement()]
            public Virusfilter virusfilter;
    }

    public class ServerProperties
    {
        [PSAXmlElement("system-ip")]
            public SystemIp[] systemIp;

        [PSAXmlElement("default-ip")]
            public Types.CIpAddress defaultIp;

        [PSAXmlElement()]
            public string hostname;
    }

    public class Keys
    {
        [PSAXmlElement()]
            public Key[] key;
    }

    public class Key
    {
        [PSAXml()]
            public Types.CBoolean additional;

        [PSAXmlElement()]
            public Content content;
    }

    public class DbServers
    {
        [PSAXmlElement("db-server")]
            public DbServer[] dbServer;
    }

    /// <summary>
    /// Numeric limits such as poplockTime and maxLetterSize are kept as raw strings, so no number
    /// check happens here; the on/off options are CBoolean wrappers.
    /// </summary>
    public class MailSettings
    {
        [PSAXml("use-vocabulary")]
            public Types.CBoolean useVocabulary;

        [PSAXml("relay")]
            public Types.RelayEntity relay;

        [PSAXml("poplock-time")]
            public string poplockTime;

        /// <summary>
        /// The field is named ushortPop3Names but its attribute carries short-pop3-names; renaming
        /// the field leaves that string as it is.
        /// </summary>
        [PSAXml("short-pop3-names")]
            public Types.CBoolean ushortPop3Names;

        [PSAXml("max-letter-size")]
            public string maxLetterSize;

        [PSAXml("smtp-auth")]
            public Types.CBoolean smtpAuth;

        [PSAXml("pop-auth")]
            public Types.CBoolean popAuth;

        [PSAXml("message-submission")]
            public Types.CBoolean messageSubmission;

        [PSAXml("sign-outgoing-mail")]
            public Types.CBoolean signOutgoingMail;

        [PSAXml("verify-incoming-mail")]
            public Types.CBoolean verifyIncomingMail;

        [PSAXmlElement()]
            public Spf spf;

        [PSAXmlElement()]
            public Rbl rbl;

        /// <summary>
        /// The black and white lists share ListItems, so a change to that class alters both of them
        /// and the DNS common-acl as well.
        /// </summary>
        [PSAXmlElement("black-list")]
            public ListItems blackList;

        [PSAXmlElement("white-list")]
            public ListItems whiteList;
    }

    /// <summary>
    /// spfRules, spfGuess and spfExp are child elements holding plain text, while spfBehavior and
    /// status are tagged with PSAXml.
    /// </summary>
    public class Spf
    {
        [PSAXml("spf-behavior")]
            public string spfBehavior;

        [PSAXml()]
            public Types.CBoolean status;

        [PSAXmlElement("spf-rules")]
            public string spfRules;

        [PSAXmlElement("spf-guess")]
            public string spfGuess;

        [PSAXmlElement("spf-exp")]
            public string spfExp;
    }

    public class Rbl
    {
        [PSAXml()]
            public Types.CBoolean status;

        [PSAXmlElement("rbl-server")]
            public string rblServer;
    }

    public class ListItems
    {
        [PSAXmlElement("list-item")]
            public ListItem[] listItem;
    }

    /// <summary>
    /// Each item carries its text through TextTypeEntity plus an action from ListItemActionEntity,
    /// and it can be built only from the text.
    /// </summary>
    public class ListItem : Types.TextTypeEntity
    {
        [PSAXml()]
            public Types.ListItemActionEntity action;

        public ListItem(string value) : base(value) { }
    }

    /// <summary>
    /// Holds one dns-zone entry rather than an array, plus the recursion setting and the shared
    /// access list.
    /// </summary>
    public class DnsSettings
    {
        [PSAXml()]
            public Types.DnsSettingsRecursionEntity recursion;

        [PSAXmlElement("dns-zone")]
            public DnsZone dnsZone;

        [PSAXmlElement("common-acl")]
        public ListItems commonAcl;
    }

    /// <summary>
    /// Custom buttons, locales and skins all repeat; Custombutton is the same type used in the mail
    /// user, reseller and installed application records.
    /// </summary>
    public class InterfacePreferences
    {
        [PSAXmlElement("custom-button")]
            public Custombutton[] customButton;

        [PSAXmlElement()]
            public Locale[] locale;

        [PSAXmlElement()]
            public Skin[] skin;
    }

    /// <summary>
    /// Locale and Skin each pair identifying strings with a content element.
    /// </summary>
    public class Locale
    {
        [PSAXml()]
            public string name;

        [PSAXmlElement()]
            public Content content;
    }

    public class Skin
    {
        [PSAXml()]
            public string id;

        [PSAXml()]
            public string name;

        [PSAXml()]
            public string place;

        [PSAXmlElement()]
            public Content content;
    }

    /// <summary>
    /// Most preferences are raw strings, so values such as dbUserLength and statKeep reach
    /// consumers unparsed; the nested records cover the options that have their own typed values or
    /// sub-elements.
    /// </summary>
    public class ServerPreferences
    {
        [PSAXmlElement("forbid-create-dns-subzone")]
            public string forbidCreateDnsSubzone;

        [PSAXmlElement("force-db-user-prefix")]
            public string forceDbUserPrefix;

        [PSAXmlElement("db-user-length")]
            public string dbUserLength;

        [PSAXmlElement("hide-top-advertisement")]
            public HideTopAdvertisement hideTopAdvertisement;

        [PSAXmlElement("traffic-direction")]
            public TrafficDirection trafficDirection;

        [PSAXmlElement("restart-apache")]
            public string restartApache;

        [PSAXmlElement("stat-keep")]
            public string statKeep;

        /// <summary>
        /// Its single count-type value is a DiskSpaceCountTypeEntity, mapped through byte_ and
        /// byte.
        /// </summary>
        [PSAXmlElement("disk-space-count-type")]
            public DiskSpaceCountType diskSpaceCountType;

        [PSAXmlElement("disk-usage")]
            public DiskUsage diskUsage;

        [PSAXmlElement("force-db-prefix")]
            public string forceDbPrefix;

        [PSAXmlElement("shared-ssl-base")]
            public SharedSslBase sharedSslBase;

        [PSAXmlElement("multiple-session")]
            public Types.CBoolean multipleSession;

        [PSAXmlElement("lock-screen")]
            public Types.CBoolean lockScreen;

        [PSAXmlElement("aps-catalog-url")]
            public string apsCatalogUrl;
    }

    /// <summary>
    /// Each include- option is a separate EmptyTypeEntity element, eight in all, so adding a
    /// category means adding a field here.
    /// </summary>
    public class DiskUsage
    {
        [PSAXmlElement("include-logs")]
            public Types.EmptyTypeEntity includeLogs;

        [PSAXmlElement("include-databases")]
            public Types.EmptyTypeEntity includeDatabases;
        
        [PSAXmlElement("include-mailboxes")]
            public Types.EmptyTypeEntity includeMailboxes;

        [PSAXmlElement("include-webapps")]
            public Types.EmptyTypeEntity includeWebapps;

        [PSAXmlElement("include-maillists")]
            public Types.EmptyTypeEntity includeMaillists;

        [PSAXmlElement("include-domaindumps")]
            public Types.EmptyTypeEntity includeDomaindumps;

        [PSAXmlElement("include-mysql-databases")]
            public Types.EmptyTypeEntity includeMysqlDatabases;

        [PSAXmlElement("include-mssql-databases")]
            public Types.EmptyTypeEntity includeMssqlDatabases;
    }

    public class DiskSpaceCountType
    {
        [PSAXml("count-type")]
            public Types.DiskSpaceCountTypeEntity countType;
    }

    public class HideTopAdvertisement
    {
        [PSAXml()]
            public Types.CBoolean hide;
    }

    /// <summary>
    /// traffic is typed by TrafficDirectionEntity rather than free text.
    /// </summary>
    public class TrafficDirection
    {
        [PSAXml()]
            public Types.TrafficDirectionEntity traffic;
    }
}
