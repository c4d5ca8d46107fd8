/*
 * Describes a mail user in the dump and the nested records under it: properties with its password,
 * a list of named permissions, and preferences covering mailbox, aliases, redirect, group
 * membership, autoresponders, address book, spam and virus filtering and custom buttons. Array
 * fields such as alias and mailgroup-member hold repeated entries, here plain strings. MailUser
 * has only the three-argument constructor, so code that creates one must supply id, name and guid.
 */
namespace psadumpschema
{
   public class MailUser
    {
        [PSAXml()]
            public string id;

        [PSAXml()]
            public string guid;

        [PSAXml("owner-guid")]
            public string ownerGuid;

        [PSAXml()]
            public string name;

        [PSAXml("mailgroup-enabled")]
            public Types.CBoolean mailGroupEnabled;

        [PSAXml("mailbox-quota")]
            public string mailboxQuota;

        [PSAXml("max-button-length")]
            public string maxButtonLength;

        [PSAXml()]
            public string skin;

        [PSAXml("lock-screen")]
            public Types.CBoolean lockScreen;

        [PSAXmlElement()]
            public MailUserProperties properties;

        [PSAXmlElement("limits-and-permissions")]
            public MailUserLimitsAndPermissions limitsAndPermissions;

        [PSAXmlElement()]
            public MailUserPreferences preferences;

        /// <summary>
        /// Sets only id, name and guid; every other field, including ownerGuid and the nested
        /// records, stays null until it is assigned.
        /// </summary>
        public MailUser(string id, string name, string guid)
        {
            this.id = id;
            this.name = name;
            this.guid = guid;
        }
    }

    public class MailUserProperties
    {
        [PSAXmlElement()]
            public Types.Password password;
    }

    public class MailUserLimitsAndPermissions
    {
        [PSAXmlElement("mailuser-permission")]
            public MailuserPermission[] permissions;
    }

    public class MailuserPermission
    {
        /// <summary>
        /// Both name and value are typed wrappers, so each permission name passes through the map
        /// declared on MailuserPermissionNameEntity.
        /// </summary>
        [PSAXml()]
            public Types.MailuserPermissionNameEntity name;

        [PSAXml()]
            public Types.CBoolean value;
    }


    public class MailUserPreferences
    {
        [PSAXmlElement()]
            public MailBox mailbox;

        [PSAXmlElement()]
            public string[] alias;

        [PSAXmlElement()]
            public MailRedirect redirect;

        [PSAXmlElement("mailgroup-member")]
            public string[] mailGroupMember;

        [PSAXmlElement()]
            public MailAutoresponders autoresponders;

        [PSAXmlElement()]
            public Addressbook addressbook;

        [PSAXmlElement()]
            public Spamassassin spamassassin;

        [PSAXmlElement()]
            public Virusfilter virusfilter;

        [PSAXmlElement("custom-button")]
            public Custombutton[] customButton;
    }

    public class MailBox
    {
        [PSAXml()]
            public Types.CBoolean enabled;

        [PSAXml()]
            public string type;

        [PSAXmlElement()]
            public Content content;
    }
}
