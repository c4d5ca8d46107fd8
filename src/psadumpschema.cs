/*
 * Describes the backup dump as plain classes whose public fields carry PSAXml or PSAXmlElement
 * markers, several with explicit hyphenated names. Small DumpObject subclasses keep an enum,
 * integer or email as text through getStrVal and setStrVal, and parse that text again on each
 * read. FileNameStructureCreator is the only part with real behaviour. Callers register each
 * backed-up object under an owner that is already registered, then ask for folders and content
 * file names built from transliterated, cleaned and length-capped names plus a start stamp.
 */
using System;

namespace psadumpschema
{
  /// <summary>
  /// Referrer group for webalizer statistics
  /// </summary>
  public class WebalizerGroupReferrer
  {
    /// <summary>
    /// referrer's group name
    /// </summary>
    [PSAXml("group-name")]
    public string groupName;
  }
}


namespace psadumpschema.Types
{
  /// <summary>
  /// The list alternates an identifier spelling with its text form: true and false are C# keywords,
  /// so a spelling with a trailing underscore stands beside each plain word.
  /// </summary>
  [PSAXmlMap(new string[] {"true_","true","false_","false"})]
  public class WebstatValueEntity : DumpObject
  {
    // Goes through the Value setter, so the object holds the enum member's name as text from the
    // start rather than a separate typed field.
    public WebstatValueEntity(WebstatValue value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Gets or sets WebstatValue based value
    /// <see cref="WebstatValue"/>
    /// </summary>
    public WebstatValue Value
    {
      get
      {
        // Reads the stored text back with Enum.Parse, which is case-sensitive in this overload and
        // throws ArgumentException when the text is neither a member name nor a number, so reads
        // only succeed after a valid value has been stored.
        return (WebstatValue)Enum.Parse(typeof(WebstatValue),getStrVal());
      }
      set
      {
	      // Enum.ToString yields the member name for a defined value and its digits for an
	      // undefined one; the getter's Enum.Parse accepts either form, so any value round-trips.
	      setStrVal(value.ToString());
      }
    }
    public static WebstatValueEntity Parse(string Value,bool useMap)
    {
      // Builds a fresh entity from the enum that ParseEnum returns for the text; the entity type
      // is passed alongside the enum type because that class carries the name list above, and
      // useMap is handed through unchanged.
      return new WebstatValueEntity((WebstatValue)ParseEnum(typeof(WebstatValue),
	                                                          typeof(WebstatValueEntity),
	                                                          Value,
	                                                          useMap));
    }
  }; // WebstatValueEntity

  /// <summary>
  /// Pairs in_ with in and out_ with out; in and out are C# keywords, the same reason as the true_
  /// and false_ pairs on the webstat wrapper.
  /// </summary>
  [PSAXmlMap(new string[] {"in_","in","out_","out"})]
  public class VirusfilterStateEntity : DumpObject
  {
    // Stores the filter state as member-name text through the setter.
    public VirusfilterStateEntity(VirusfilterStateType value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Gets or sets VirusfilterStateType based value
    /// <see cref="VirusfilterStateType"/>
    /// </summary>
    public VirusfilterStateType Value
    {
      get
      {
        // Parsed anew on every read with no cached enum, so the result always reflects the current
        // stored text.
        return (VirusfilterStateType)Enum.Parse(typeof(VirusfilterStateType),
	                                              getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }


    public static VirusfilterStateEntity Parse(string Value,bool useMap)
    {
      // Resolution of the text is left wholly to ParseEnum; this method only casts its result to
      // VirusfilterStateType and wraps it.
      return new VirusfilterStateEntity((VirusfilterStateType)ParseEnum(typeof(VirusfilterStateType),
	                                                               typeof(VirusfilterStateEntity),
	                                                               Value,
	                                                               useMap));
    }
  }; // VirusfilterStateEntity


  /// <summary>
  /// Wrapper for the Encoding enum with no name list and no static Parse, so a value reaches it
  /// only through the constructor or the Value setter.
  /// </summary>
  public class EncodingEntity : DumpObject
  {
    public EncodingEntity(Encoding value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Gets or sets Encoding based value
    /// <see cref="Encoding"/>
    /// </summary>
    public Encoding Value
    {
      get
      {
        return (Encoding)Enum.Parse(typeof(Encoding),
	                                               getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
  }; // EncodingEntity

  /// <summary>
  /// Text element that also carries an encoding marker; the text itself is kept by TextTypeEntity,
  /// while the encoding field is set separately after construction.
  /// </summary>
  public class EncodingElementEntity : TextTypeEntity
  {
    /// <summary>
    /// Held as the bare Encoding enum rather than an EncodingEntity wrapper, and it stays at the
    /// enum's default until assigned.
    /// </summary>
    [PSAXml]
    public Encoding encoding;
    /// <summary>
    /// Only forwards the text to TextTypeEntity; encoding is not a constructor argument.
    /// </summary>
    public EncodingElementEntity( string _value ):
      base(_value)
    { }
  }

}


namespace psadumpschema
{
  /// <summary>
  /// Holds just the filter state; with no constructor, state stays null until a caller assigns it.
  /// </summary>
  public class Virusfilter
  {
    [PSAXml]
    public Types.VirusfilterStateEntity state;
  }
}


namespace psadumpschema.Types
{
  /// <summary>
  /// Name of an account permission
  /// </summary> 
  [PSAXmlMap(new string[] {"multiple_sessions","multiple-sessions"})]
  public class PermissionNameEntity : DumpObject
  {
    // Stores the permission as member-name text via the setter.
    public PermissionNameEntity(PermissionName value)
    {
      this.Value = value;
    }

    public PermissionName Value
    {
      get
      {
        // Text such as multiple-sessions would not parse here, since a hyphen cannot occur in a
        // member name; only the identifier form or a number is accepted.
        return (PermissionName)Enum.Parse(
	                                               typeof(PermissionName),
	                                                 getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
  }; // PermissionNameEntity


  /// <summary>
  /// Type of the DB server
  /// </summary>
  public class DatabaseTypeEntity : DumpObject
  {
    /// <summary>
    /// Wrapper for the database server type; the class has no name list, and the setter stores the
    /// member name as text.
    /// </summary>
    public DatabaseTypeEntity(DatabaseType value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Gets or sets DatabaseType based value
    /// <see cref="DatabaseType"/>
    /// </summary>
    public DatabaseType Value
    {
      get
      {
        return (DatabaseType)Enum.Parse(typeof(DatabaseType),
	                                                getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
  }; // DatabaseTypeEntity

  /// <summary>
  /// Pairs underscore spellings with hyphenated text, since a hyphen cannot appear in a C#
  /// identifier: ans_freq beside ans-freq and ans_count beside ans-count.
  /// </summary>
  [PSAXmlMap(new string[] {"ans_freq","ans-freq","ans_count","ans-count"})]
  public class MailAutoresponderLimitNameEntity : DumpObject
  {
    // Converts the limit name to its member-name text at construction.
    public MailAutoresponderLimitNameEntity(MailAutoresponderLimitName value)
    {
      this.Value = value;
    }
    public MailAutoresponderLimitName Value
    {
      get
      {
        return (MailAutoresponderLimitName)Enum.Parse(
	                                              typeof(MailAutoresponderLimitName),
	                                              getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
  }; // MailAutoresponderLimitNameEntity

  /// <summary>
  /// Anonymous ftp user permission name type 
  /// </summary>
  [PSAXmlMap(new string[] {
	          "incoming_mkdir","incoming-mkdir",
		        "incoming_download","incoming-download"
  })]
  public class AnonFtpPermissionNameTypeEntity : DumpObject
  { 
    // Stores the member name text; the hyphenated forms in the list above are never produced by
    // this setter, because Enum.ToString cannot return a hyphen.
    public AnonFtpPermissionNameTypeEntity(AnonFtpPermissionNameType value)
    {
      this.Value = value;
    }

    /// <summary>
    /// Gets or sets AnonFtpPermissionNameType based value
    /// <see cref="AnonFtpPermissionNameType"/>
    /// </summary>
    public AnonFtpPermissionNameType Value
    {
      get
      {
        return (AnonFtpPermissionNameType)
	                                             Enum.Parse(
	                                                    typeof(AnonFtpPermissionNameType),
	                                                    getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
  }; // AnonFtpPermissionNameTypeEntity

  /// <summary>
  /// Anonymous ftp user limits
  /// </summary>
  [PSAXmlMap(new string[] {
    "incoming_disk_quota","incoming-disk-quota",
    "max_connections","max-connections"
  })]
  public class AnonFtpLimitNameTypeEntity : DumpObject
  {
    // The list above covers two limit names; the constructor stores whatever member name the enum
    // value has.
    public AnonFtpLimitNameTypeEntity(AnonFtpLimitNameType value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Gets or sets AnonFtpLimitNameType based value
    /// <see cref="AnonFtpLimitNameType"/>
    /// </summary>
    public AnonFtpLimitNameType Value
    {
      get
      {
        return (AnonFtpLimitNameType)Enum.Parse(
	                                                    typeof(AnonFtpLimitNameType),
	                                                    getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
    public static AnonFtpLimitNameTypeEntity Parse(string Value,bool useMap)
    {
      // Turns limit names read from the dump back into AnonFtpLimitNameType; useMap is passed
      // straight to ParseEnum along with this class's type.
      return new AnonFtpLimitNameTypeEntity((AnonFtpLimitNameType)ParseEnum(
                                                                      typeof(AnonFtpLimitNameType),
	                                                                    typeof(AnonFtpLimitNameTypeEntity),
	                                                                    Value,useMap));
    }
  }; // AnonFtpLimitNameTypeEntity
}

namespace psadumpschema
{
  /// <summary>
  /// User account
  /// </summary>
  public class SysUser
  {
    /// <summary>
    /// name of the user
    /// </summary>
    [PSAXml]
    public string name;
    /// <summary>
    /// quota of the user (bytes)
    /// </summary>
    [PSAXml]
    public string quota;
    /// <summary>
    /// user's shell
    /// </summary>
    [PSAXml]
    public string shell;
    /// <summary>
    /// path to user's home
    /// </summary>
    [PSAXml]
    public string home;
    /// <summary>
    /// <see cref="Types.Password"/> 
    /// </summary>
    [PSAXmlElement]
    public Types.Password password;
    /// <summary>
    /// crontab for this user
    /// </summary>
    [PSAXmlElement]
    public string cron;
  }


  /// <summary>
  /// Data about shared SSL
  /// </summary>
  public class SharedSslBase
  {
    /// <summary>
    /// <see cref="Types.OnOffStatusTypeEntity"/> 
    /// </summary>
    [PSAXml]
    public Types.OnOffStatusTypeEntity status;
    /// <summary>
    /// domain name
    /// </summary>
    [PSAXml]
    public string domain;
  }
}

namespace psadumpschema
{
  /// <summary>
  /// Databases content
  /// </summary>
  public class Databases
  {
    /// <summary>
    /// <see cref="database"/> 
    /// </summary>
    [PSAXmlElement]
    public Database[] database;
  }

  /// <summary>
  /// Databases
  /// </summary>
  public class Database
  {
    /// <summary>
    /// Database name
    /// </summary>
    [PSAXml]
    public string name;
    /// <summary>
    /// <see cref="Types.DatabaseTypeEntity"/> 
    /// </summary>
    [PSAXml]
    public Types.DatabaseTypeEntity type;
    /// <summary>
    /// database's internal guid
    /// </summary>
    [PSAXml]
    public string guid;
    /// <summary>
    /// owner's internal guid
    /// </summary>
    [PSAXml("owner-guid")]
    public string ownerGuid;
    /// <summary>
    /// database server version
    /// </summary>
    [PSAXml]
    public string version;
    /// <summary>
    /// database charset 
    /// </summary>
    [PSAXml]
    public string charset;
    /// <summary>
    /// reserved for developers
    /// </summary>
    [PSAXml("sapp-param")]
    public string sappParam;
    
    /// <summary>
    /// content and file system info, <see cref="Content"/>
    /// </summary>
    [PSAXmlElement]
    public Content content;
    /// <summary>
    /// database server info, <see cref="DbServer"/>
    /// </summary>
    [PSAXmlElement("db-server")]
    public DbServer dbServer;
    /// <summary>
    /// db users, <see cref="DbUser"/> 
    /// </summary>
    [PSAXmlElement]
    public DbUser[] dbuser;

    /// <summary>
    /// creates db section
    /// </summary>
    /// <param name="name">db name</param>
    public Database(string name)
    {
      // Only the name is set; type, guid, content, server and user fields start null and are
      // filled in afterwards.
      this.name = name;
    }
  }
  
  /// <summary>
  /// db user
  /// </summary>
  public class DbUser
  {
    /// <summary>
    /// user name
    /// </summary>
    [PSAXml]
    public string name;
    /// <summary>
    /// <see cref="Types.Password"/> 
    /// </summary>
    [PSAXmlElement]
    public Types.Password password;
    /// <summary>
    /// for which hosts db user accepted.
    /// </summary>
    [PSAXmlElement]
    public string[] accesshost;
  }
}

namespace psadumpschema
{
  /// <summary>
  /// ODBC key
  /// </summary>
  public class OdbcDsn
  {
    /// <summary>
    /// name of the DB connection
    /// </summary>
    [PSAXml]
    public string name;

    /// <summary>
    /// description of the DSN
    /// </summary>
    [PSAXmlElement]
    public string description;

    /// <summary>
    /// name of the driver
    /// </summary>
    [PSAXmlElement]
    public string driver;
    
    /// <summary>
    /// string with connection info
    /// </summary>
    [PSAXmlElement("connection-string")]
    public string connectionString;
  }

  /// <summary>
  /// CF key
  /// </summary>
  public class CfDsn
  {
    /// <summary>
    /// name of the DB connection
    /// </summary>
    [PSAXml]
    public string name;
    /// <summary>
    /// description of the DSN
    /// </summary>
    [PSAXmlElement]
    public string description;
    /// <summary>
    /// name of the driver
    /// </summary>
    [PSAXmlElement]
    public string driver;
    /// <summary>
    /// string with connection info
    /// </summary>
    [PSAXmlElement("connection-string")]
    public string connectionString;
  }
}


namespace psadumpschema
{
  /// <summary>
  /// status
  /// </summary>
  public class Status
  {
    /// <summary>
    /// array of reasons, <see cref="DisabledBy"/>
    /// </summary>
    [PSAXmlElement("disabled-by")]
    public DisabledBy[] disabledBy;
    /// <summary>
    /// enabled state
    /// </summary>
    [PSAXmlElement]
    public DumpObject enabled;
  }

  /// <summary>
  /// reason of enable/disable
  /// </summary>
  public class DisabledBy
  {
    /// <summary>
    /// <see cref="psadumpschema.Types.DisabledByNameEntity"/> 
    /// </summary>
    [PSAXml]
    public Types.DisabledByNameEntity name;
  }
}


namespace psadumpschema
{
  /// <summary>
  /// anonymous FTP access
  /// </summary>
  public class AnonFtp
  {
    /// <summary>
    /// state of directory availability
    /// </summary>
    [PSAXml]
    public Types.CBoolean pub;
    /// <summary>
    /// availability of directory for writing by unauthorized used
    /// </summary>
    [PSAXml]
    public Types.CBoolean incoming;
    /// <summary>
    /// show greeting to the anonymous user
    /// </summary>
    [PSAXml("display-login")]
    public Types.CBoolean displayLogin;
    /// <summary>
    /// content of FTP directory, <see cref="Content"/>
    /// </summary>
    [PSAXmlElement]
    public Content content;
    /// <summary>
    /// "anonftp-limit", <see cref="psadumpschema.AnonFtpLimit"/>
    /// </summary>
    [PSAXmlElement("anonftp-limit")]
    public AnonFtpLimit[] anonftpLimit;
    /// <summary>
    /// "anonftp-permission", <see cref="psadumpschema.AnonFtpPermission"/>
    /// </summary>
    [PSAXmlElement("anonftp-permission")]
    public AnonFtpPermission[] anonftpPermission;
    /// <summary>
    /// if greeting is enabled, its text is here
    /// </summary>
    [PSAXmlElement("login-message")]
    public string loginMessage;
  }

  /// <summary>
  /// anonymous FTP limit
  /// </summary>
  public class AnonFtpLimit : Types.TextTypeEntity
  {
    /// <summary>
    /// name of the limit, <see cref="psadumpschema.Types.AnonFtpLimitNameTypeEntity"/>
    /// </summary>
    [PSAXml]
    public Types.AnonFtpLimitNameTypeEntity name;
    /// <summary>
    /// <see cref="psadumpschema.Types.TextTypeEntity"/> 
    /// </summary>
    public AnonFtpLimit( string Value ):
      base( Value )
    {}
  }

  /// <summary>
  /// anonymous FTP permission
  /// </summary>
  public class AnonFtpPermission : Types.EmptyTypeEntity
  {
    /// <summary>
    /// "name", <see cref="psadumpschema.Types.AnonFtpPermissionNameTypeEntity"/>
    /// </summary>
    [PSAXml]
    public Types.AnonFtpPermissionNameTypeEntity name;
  }
}

namespace psadumpschema
{
  /// <summary>
  /// administrator's data
  /// </summary>
  public class Admin
  {
    /// <summary>
    /// id of the administrator
    /// </summary>
    [PSAXml]
    public string id;
    /// <summary>
    /// guid of the administrator
    /// </summary>
    [PSAXml]
    public string guid;
    /// <summary>
    /// skin
    /// </summary>
    [PSAXml]
    public string skin;
    /// <summary>
    /// maximum button length
    /// </summary>
    [PSAXml("max-button-length")]
    public string maxButtonLength;
    /// <summary>
    /// <see cref="psadumpschema.Types.CBoolean"/> 
    /// </summary>
    [PSAXml("send-announce")]
    public Types.CBoolean sendAnnounce;
    /// <summary>
    /// resellers of the administrator, <see cref="Resellers"/>
    /// </summary>
    [PSAXmlElement]
    public Resellers resellers;
    /// <summary>
    /// administrator's clients, <see cref="Clients"/>
    /// </summary>
    [PSAXmlElement]
    public Clients clients;
    /// <summary>
    /// administrator's domains, <see cref="Domains"/>
    /// </summary>
    [PSAXmlElement]
    public Domains domains;
    /// <summary>
    /// preferences of the administrator, <see cref="AdminPreferences"/>
    /// </summary>
    [PSAXmlElement]
    public AdminPreferences preferences;

    /// <summary>
    /// Sets only the two identifiers; resellers, clients, domains, preferences and the remaining
    /// attributes start null.
    /// </summary>
    public Admin(string id, string guid)
    {
      this.id = id;
      this.guid = guid;
    }
  }

  /// <summary>
  /// administrator's preferences
  /// </summary>
  public class AdminPreferences
  {
    /// <summary>
    /// hash code of administrator's password 
    /// </summary>
    [PSAXmlElement("admin-password")]
    public string adminPassword;
    /// <summary>
    /// administrator's info, <see cref="PInfo"/>
    /// </summary>
    [PSAXmlElement]
    public PInfo[] pinfo;
    /// <summary>
    /// shared SSL system parameters, <see cref="psadumpschema.SharedSslBase"/>
    /// </summary>
    [PSAXmlElement("shared-ssl-base")]
    public SharedSslBase sharedSslBase;
  }

  /// <summary>
  /// address book
  /// </summary>
  public class Addressbook
  {
    /// <summary>
    /// groups of contacts
    /// </summary>
    [PSAXmlElement("addressbook-group")]
    public AddressbookGroup addressbookGroup;
    /// <summary>
    /// contact
    /// </summary>
    [PSAXmlElement("addressbook-contact")]
    public AddressbookContact addressbookContact;
  }

  /// <summary>
  /// group of contacts
  /// </summary>
  public class AddressbookGroup
  {
    /// <summary>
    /// group id
    /// </summary>
    [PSAXml]
    public string id;
    /// <summary>
    /// contacts of the group
    /// </summary>
    [PSAXmlElement("addressbook-member")]
    public AddressbookMember addressbookMember;
  }

  /// <summary>
  /// member of the group
  /// </summary>
  public class AddressbookMember
  {
    /// <summary>
    /// member id
    /// </summary>
    [PSAXml]
    public string id;
  }

  /// <summary>
  /// contact in address book
  /// </summary>
  public class AddressbookContact
  {
    /// <summary>
    /// contact id
    /// </summary>
    [PSAXml]
    public string id;
    /// <summary>
    /// contact name
    /// </summary>
    [PSAXml]
    public string name;
    /// <summary>
    /// alias for contact name
    /// </summary>
    [PSAXml]
    public string alias;
    /// <summary>
    /// email
    /// </summary>
    [PSAXml]
    public Types.CEmail email;
    /// <summary>
    /// title, position
    /// </summary>
    [PSAXml]
    public string title;
    /// <summary>
    /// company name
    /// </summary>
    [PSAXml]
    public string company;
    /// <summary>
    /// home phone number
    /// </summary>
    [PSAXml("home-phone")]
    public string homePhone;
    /// <summary>
    /// work phone number
    /// </summary>
    [PSAXml("work-phone")]
    public string workPhone;
    /// <summary>
    /// mobile phone number
    /// </summary>
    [PSAXml("mobile-phone")]
    public string mobilePhone;
    /// <summary>
    /// fax number
    /// </summary>
    [PSAXml]
    public string fax;
    /// <summary>
    /// home address
    /// </summary>
    [PSAXml("home-address")]
    public string homeAddress;
    /// <summary>
    /// work address
    /// </summary>
    [PSAXml("work-address")]
    public string workAddress;
    /// <summary>
    /// notes
    /// </summary>
    [PSAXml]
    public string notes;
  }

}


namespace psadumpschema.Types
{
  /// <summary>
  /// Wrapper for DNS zone types; this class has no name list, so ParseEnum receives an entity type
  /// without one.
  /// </summary>
  public class DnsZoneTypeEntity : DumpObject
  {
    public DnsZoneTypeEntity(DnsZoneType value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Gets or sets DnsZoneType based value
    /// <see cref="DnsZoneType"/>
    /// </summary>
    public DnsZoneType Value
    {
      get
      {
        return (DnsZoneType)Enum.Parse(typeof(DnsZoneType),
	                                                    getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
    public static DnsZoneTypeEntity Parse(string Value,bool useMap)
    {
      return new DnsZoneTypeEntity((DnsZoneType)ParseEnum(typeof(DnsZoneType),
	                                                       typeof(DnsZoneTypeEntity),
	                                                       Value,
	                                                       useMap));
    }
  };

  /// <summary>
  /// Name of reason why object is disabled
  /// </summary>
  public class DisabledByNameEntity : DumpObject
  { 
    /// <summary>
    /// Reasons for disabling have no static Parse here; instances come from the constructor only.
    /// </summary>
    public DisabledByNameEntity(DisabledByName value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Gets or sets DisabledByName based value
    /// <see cref="DisabledByName"/>
    /// </summary>
    public DisabledByName Value
    {
      get
      {
        return (DisabledByName)Enum.Parse(typeof(DisabledByName),
	                                                   getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
  }; // DisabledByNameEntity

  
  /// <summary>
  /// content id
  /// </summary>
  [PSAXmlMap(new string[] {"private_","private","spamassasin","spam-assasin",
                   "sappdistrib","sapp-distrib",
                   "webapp","web-app",
                   "sappscripts","sapp-scripts",
                   "sapphttpsscripts","sapp-https-scripts",
                   "sappcgibin","sapp-cgi-bin",
                   "sapphtdocs","sapp-htdocs"})]
  public class CidTypeEntity : DumpObject
  {
    // The list above holds eight pairs: private_ beside private, since private is a C# keyword,
    // and seven run-together names beside hyphenated forms such as sappcgibin beside sapp-cgi-bin.
    public CidTypeEntity(CidType value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Gets or sets CidType based value
    /// <see cref="CidType"/>
    /// </summary>
    public CidType Value
    {
      get
      {
        return (CidType)Enum.Parse(typeof(CidType),
	                                          getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
    public static CidTypeEntity Parse(string Value,bool useMap)
    {
      return new CidTypeEntity((CidType)ParseEnum(typeof(CidType),
	                                               typeof(CidTypeEntity),
	                                               Value,
	                                               useMap));
    }
  };
  
}

namespace psadumpschema
{
  /// <summary>
  /// subdomains of the domain
  /// </summary>
  public class Subdomain
  {
    /// <summary>
    /// subdomain guid
    /// </summary>
    [PSAXml]
    public string guid;
    /// <summary>
    /// owner guid
    /// </summary>
    [PSAXml("owner-guid")]
    public string ownerGuid;
    /// <summary>
    /// subdomain name
    /// </summary>
    [PSAXml]
    public string name;

    /// <summary>
    /// Carries no PSAXml marker, unlike its neighbours; RegistrySubdomainObjectPath builds the
    /// subdomain folder from this value rather than from name.
    /// </summary>
    internal string ascName;

    /// <summary>
    /// should HTTPS be used
    /// </summary>
    [PSAXml]
    public Types.CBoolean https;
    /// <summary>
    /// shared content defined
    /// </summary>
    [PSAXml("shared-content")]
    public Types.CBoolean sharedContent;
    /// <summary>
    /// <see cref="Types.WebstatValueEntity"/>
    /// </summary>
    [PSAXml]
    public Types.WebstatValueEntity webstat;
    /// <summary>
    /// hosting type
    /// <see cref="Types.SubdomainHostingTypeEntity"/> 
    /// </summary>
    [PSAXml("hosting-type")]
    public Types.SubdomainHostingTypeEntity hostingType;
    /// <summary>
    /// local path to subdomain (root dir) 
    /// </summary>
    [PSAXml("www-root")]
    public string wwwRoot;
    
    /// <summary>
    /// content <see cref="Content"/>
    /// </summary>
    [PSAXmlElement]
    public Content content;
    /// <summary>
    /// system user <see cref="SysUser"/>
    /// </summary>
    [PSAXmlElement]
    public SysUser sysuser;
    /// <summary>
    /// scripting info, <see cref="Scripting"/>
    /// </summary>
    [PSAXmlElement]
    public Scripting scripting;
    /// <summary>
    /// phosting applications <see cref="PhostingApplications"/>
    /// </summary>
    [PSAXmlElement]
    public PhostingApplications applications;
    /// <summary>
    /// domain preferences, <see cref="SubdomainPreferences"/>
    /// </summary>
    [PSAXmlElement] 
    public SubdomainPreferences preferences;
    /// <summary>
    /// MIME types(for HTTP protocol), <see cref="MimeTypes"/>
    /// </summary>
    [PSAXmlElement("mime-types")]
    public MimeTypes mimetypes;

    /// <summary>
    /// sitebuilder account, <see cref="SbDomain"/> 
    /// </summary>
    [PSAXmlElement("sb-domain")]
    public SbDomain sbDomain;

    /// <summary>
    /// inits fields of the subdomain
    /// </summary>
    /// <param name="Name">subdomain name</param>
    /// <param name="ascName">subdomain name used for backup paths</param>
    public Subdomain(string Name,string ascName)
    {
      // Both names are kept: name as the dumped value and ascName as the source of the folder name
      // that FileNameStructureCreator derives through normalizeShortString.
      name = Name;
      this.ascName = ascName;
    }

  }



  /// <summary>
  /// subdomain preferences
  /// </summary>
  public class SubdomainPreferences
  {
    /// <summary>
    /// hotlink protection, <see cref="psadumpschema.HotlinkProtection"/>
    /// </summary>
    [PSAXmlElement("hotlink-protection")]
    public HotlinkProtection hotlinkProtection;
    /// <summary>
    /// additional directory access permissions, <see cref="psadumpschema.PDir"/>
    /// </summary>
    [PSAXmlElement]
    public PDir[] pdir;
    /// <summary>
    /// shared SSL, <see cref="psadumpschema.SharedSsl"/>
    /// </summary>
    [PSAXmlElement("shared-ssl")]
    public SharedSsl[] sharedSsl;
    /// <summary>
    /// performance management, <see cref="Performance"/>
    /// </summary>
    [PSAXmlElement]
    public Performance perfomance;
  }
}


namespace psadumpschema
{
  /// <summary>
  /// mailsystem
  /// </summary>
  public class Mailsystem
  {
    /// <summary>
    /// mail system content, <see cref="Content"/>
    /// </summary>
    [PSAXmlElement]
    public Content content;
    /// <summary>
    /// mail system properties, <see cref="psadumpschema.MailsystemProperties"/>
    /// </summary>
    [PSAXmlElement]
    public MailsystemProperties properties;
    /// <summary>
    /// mail users, <see cref="psadumpschema.MailUsers"/>
    /// </summary>
    [PSAXmlElement]
    public MailUsers mailusers;
    /// <summary>
    /// mail system preferences, <see cref="psadumpschema.MailsystemPreferences"/>
    /// </summary>
    [PSAXmlElement]
    public MailsystemPreferences preferences;
  }

  /// <summary>
  /// mail system properties
  /// </summary>
  public class MailsystemProperties
  {
    /// <summary>
    /// <see cref="Status"/>
    /// </summary>
    [PSAXmlElement]
    public Status status;
  }


  /// <summary>
  /// mail users
  /// </summary>
  public class MailUsers
  {
    /// <summary>
    /// <see cref="MailUser"/> 
    /// </summary>
    [PSAXmlElement]
    public MailUser[] mailuser;
    
  }

  /// <summary>
  /// mail system preferences
  /// </summary>
  public class MailsystemPreferences
  {
    /// <summary>
    /// catch-all mail
    /// </summary>
    [PSAXmlElement("catch-all")]
    public string catchAll;
    /// <summary>
    /// keys for mail systems accounts, <see cref="DomainKeys"/>
    /// </summary>
    [PSAXmlElement("domain-keys")]
    public DomainKeys domainKeys;
    /// <summary>
    /// webmail
    /// </summary>
    [PSAXmlElement("web-mail")]
    public string webMail;
  }

  /// <summary>
  /// keys for mail systems accounts
  /// </summary>
  public class DomainKeys
  {
    /// <summary>
    /// <see cref="Types.CBoolean"/> 
    /// </summary> 
    [PSAXml]
    public Types.CBoolean state;
    /// <summary>
    /// private key
    /// </summary>
    [PSAXml("private-key")]
    public string privateKey;
    /// <summary>
    /// public key
    /// </summary>
    [PSAXml("public-key")]
    public string publicKey;
  }
  /// <summary>
  /// special class for working with file system when creating backup of multiple accounts
  /// </summary>
  public class FileNameStructureCreator
  {
    /// <summary>
    /// One registration record; all three values are fixed when the object is registered and never
    /// changed afterwards.
    /// </summary>
    private class ObjectData
    {
      /// <summary>
      /// Folder of the owner, or the caller's base path for an admin.
      /// </summary>
      public string basePath;
      /// <summary>
      /// Folder below basePath such as clients\name; null for an admin, which makes the admin's
      /// folder basePath itself.
      /// </summary>
      public string objectFolder;
      /// <summary>
      /// Normalized id used as a file-name segment; null for an admin and empty for phosting, and
      /// either one drops the segment.
      /// </summary>
      public string objectId;
    }
    

    /// <summary>
    /// Default profile name, kept when the constructor gets null or an empty string.
    /// </summary>
    private string m_profileName="backup";
    /// <summary>
    /// Local start time as two-digit year, month, day, 24-hour hour and minute, ten digits in all;
    /// taken once when the creator is built, so every file name from one creator shares it.
    /// </summary>
    private string m_startDate=System.DateTime.Now.ToString("yyMMddHHmm");
    /// <summary>
    /// Maps each registered object to its ObjectData; lookups use the key's own Equals and
    /// GetHashCode, and registering the same key again overwrites the earlier record.
    /// </summary>
    private System.Collections.Hashtable m_objects=new System.Collections.Hashtable();

    /// <summary>
    /// inits the creator with backup profile data
    /// </summary>
    /// <param name="profileName">profile name, "backup" if empty</param>
    /// <param name="profileId">profile id</param>
    public FileNameStructureCreator(string profileName,string profileId)
    {
      // Null and empty names both leave the default in place.
      if ((profileName!=null)&&(profileName!=String.Empty))
      {
	      m_profileName=profileName;
      }
      // m_profileId stays null when no id is given; normalizeString then treats it as an empty id.
      if ((profileId!=null)&&(profileId!=String.Empty))
      {
	      m_profileId=profileId;
      }
    }

    /// <summary>
    /// Stores or replaces the record for Object without checking basePath or the owner; every
    /// public Registry method funnels through here.
    /// </summary>
    protected void registryObjectPath(object Object,string basePath,string objectFolder,string objectId)
    {
      ObjectData od=new ObjectData();
      od.basePath=basePath;
      od.objectFolder=objectFolder;
      od.objectId=objectId;

      m_objects[Object]=od;
    }
    
    /// <summary>
    /// Sets basePath for admin object
    /// </summary>
    /// <param name="admin">admin object</param>
    /// <param name="basePath">path where admin subdirectory should be located</param>
    public void RegistryAdminObjectPath(Admin admin,string basePath)
    {
      // An admin gets no folder and no id, so GetObjectPath returns basePath unchanged and its
      // file names carry no id segment.
      registryObjectPath(admin,basePath,null,null);
    }

    /// <summary>
    /// Sets basePath for reseller object
    /// </summary>
    /// <param name="reseller">reseller object</param>
    /// <param name="owner">owner object(Admin or client)</param>
    public void RegistryResellerObjectPath(Reseller reseller,object owner)
    {
      // Reseller names use the 25-character cap; example: rs one with id 4 becomes rs_one_4, the
      // id being added because the space was replaced.
      string name=normalizeShortString(reseller.name,reseller.id);
      // GetObjectPath(owner) throws if the owner is null or not yet registered, so owners must be
      // registered before anything they own.
      registryObjectPath(reseller,GetObjectPath(owner),"resellers\\"+name,name);
    }

    /// <summary>
    /// Sets basePath for client object
    /// </summary>
    /// <param name="client">client object</param>
    /// <param name="owner">owner object(Admin or reseller)</param>
    public void RegistryClientObjectPath(Client client,object owner)
    {
      // Example: client one with id 5 yields client_one_5, and under an admin registered with base
      // path dump the folder is dump\clients\client_one_5 on Windows.
      string name=normalizeShortString(client.name,client.id);
      registryObjectPath(client,GetObjectPath(owner),"clients\\"+name,name);
    }

    /// <summary>
    /// Sets basePath for domain object
    /// </summary>
    /// <param name="domain">domain object</param>
    /// <param name="owner">owner object(Admin or client)</param>
    public void RegistryDomainObjectPath(Domain domain,object owner)
    {
      // Domains use ascName and the 47-character cap; example: example.com with id 9 needs no
      // replacement and fits, so it stays example.com with no id appended.
      string name=normalizeLongString(domain.ascName,domain.id);
      registryObjectPath(domain,GetObjectPath(owner),"domains\\"+name,name);
    }

    /// <summary>
    /// Sets basePath for mail name object
    /// </summary>
    /// <param name="mailUser">mail user</param>
    /// <param name="owner">owner domain or reseller </param>
    public void RegistryMailNameObjectPath(MailUser mailUser,object owner)
    {
      // Mail user folders use the mail name and id, capped at 25 characters, below whatever
      // registered object is passed as owner.
      string name=normalizeShortString(mailUser.name,mailUser.id);
      registryObjectPath(mailUser,GetObjectPath(owner),"mailusers\\"+name,name);
    }

    /// <summary>
    /// Sets basePath for database object
    /// </summary>
    /// <param name="database">database object</param>
    /// <param name="databaseId">database id</param>
    /// <param name="dbServerId">database server id</param>
    /// <param name="owner">owner domain(actually - content for this object)</param>
    public void RegistryDatabaseObjectPath(Database database,string databaseId,string dbServerId,object owner)
    {
      // The server id is joined to the database name before normalizing, so one database name on
      // two servers gives two folders; example: db on server 2 becomes db_2, and databaseId is
      // appended only after a replacement or when the 25-character cap applies.
      string name=normalizeShortString(string.Format("{0}_{1}",database.name,dbServerId),databaseId);
      registryObjectPath(database,GetObjectPath(owner),"databases\\"+name,name);
    }

    /// <summary>
    /// Sets basePath for subdomain object
    /// </summary>
    /// <param name="subDomain">subdomain object</param>
    /// <param name="subdomainId">subdomain id</param>
    /// <param name="owner">owner domain(actually - content for this object)</param>
    public void RegistrySubdomainObjectPath(Subdomain subDomain,string subdomainId,object owner)
    {
      // Uses the path-only ascName and the subdomain id passed in, capped at 25 characters.
      string name=normalizeShortString(subDomain.ascName,subdomainId);
      registryObjectPath(subDomain,GetObjectPath(owner),"subdomains\\"+name,name);
    }

    /// <summary>
    /// Sets basePath for phosting object
    /// </summary>
    /// <param name="phosting">phosting object</param>
    /// <param name="phostingId">function ignores this parameter</param>
    /// <param name="owner">owner object</param>
    public void RegistryPhostingObjectPath(Phosting phosting,string phostingId,object owner)
    {
      // The folder is the fixed phosting constant under the owner's folder, and the stored id is
      // empty, so content file names carry no id segment.
      registryObjectPath(phosting,GetObjectPath(owner),PHOSTING,String.Empty);
    }

    /// <summary>
    /// Returns normalized object ID(for using in folder path only)
    /// </summary>
    /// <param name="Object">registered object</param>
    /// <returns>object id</returns>
    public string GetObjectId(object Object)
    {
      // Checked before any lookup, so a Phosting object yields phosting even if it was never
      // registered, and its empty stored id is never returned.
      if (Object is Phosting)
      {
	      return PHOSTING;
      }

      // Throws for a null or unregistered object through getObjectData.
      string id=getObjectData(Object).objectId;
      // An admin's null id is turned into an empty string for callers.
      if (id==null)
	      return String.Empty;
      return id;
    }
    /// <summary>
    /// Returns object folder path (without including file name)
    /// </summary>
    /// <param name="Object">registered object</param>
    /// <returns>path</returns>
    public string GetObjectPath(object Object)
    {
      ObjectData od=getObjectData(Object);
      string path=od.basePath;
      // Null only for an admin, whose folder is its base path.
      if (od.objectFolder!=null)
      {
	      // Path.Combine inserts the platform separator between the owner's path and the folder,
	      // which itself already holds a backslash from the Registry methods.
	      path=System.IO.Path.Combine(path,od.objectFolder);
      }
      return path;
    }

    /// <summary>
    /// Returns normalized object content file name
    /// </summary>
    /// <param name="Object">registered object</param>
    /// <param name="fileName">unnormalized file name</param>
    /// <param name="ext">file extension</param>
    /// <param name="withPath">if true name incudes folder path, else only file name</param>
    /// <returns>normalized object content file name</returns>
    public string GetObjectContentFileName(object Object,string fileName,string ext,bool withPath)
    {
      ObjectData od=getObjectData(Object);
      string objectPath=String.Empty;
      // Without withPath, objectPath stays empty and the result is only the file name.
      if (withPath)
      {
	      objectPath=od.basePath;
	      if (od.objectFolder!=null)
	      {
	        objectPath=System.IO.Path.Combine(objectPath,od.objectFolder);
	      }
      }
      // Example: a domain registered as example.com, with profile backup, fileName httpdocs and
      // ext .tgz, yields backup_example.com_httpdocs_ then the start stamp then .tgz, placed under
      // the domain folder when withPath is true.
      return getNormalizedFileName(objectPath,normalizedProfileName,od.objectId,fileName,ext);
    }

    /// <summary>
    /// Unnormalized profile name
    /// </summary>
    public string ProfileName
    {
      get
      {
	      return m_profileName;
      } 
    }

    /// <summary>
    /// Normalized profile id
    /// </summary>
    public string ProfileId
    {
      // Returns the id exactly as given to the constructor, or null if none was given.
      get
      {
	      return m_profileId;
      } 
    }

    /// <summary>
    /// Normalizes profile name
    /// </summary>
    protected string normalizedProfileName
    {
      get
      {
	      // Computed on first use and then cached; the cache cannot go stale because m_profileName
	      // and m_profileId are only assigned in the constructor.
	      if (m_normalizedProfileName==null)
	      {
          // The profile name gets the 47-character cap, with the profile id appended when
          // characters are replaced or the name is too long.
          m_normalizedProfileName=normalizeLongString(m_profileName,m_profileId);
	      }
        return m_normalizedProfileName;
      } 
    }

    private string m_normalizedProfileName=null;
    /// <summary>
    /// Declared after its first use, which C# allows; this null initializer runs before the
    /// constructor body, so the constructor's assignment is what remains.
    /// </summary>
    private string m_profileId=null;

    private ObjectData getObjectData(object Object)
    {
      // Null is rejected before the Hashtable index, which would otherwise throw its own
      // ArgumentNullException for a null key.
      if (Object==null)
	      throw new ArgumentNullException("Object");
      
      ObjectData od=(ObjectData)m_objects[Object];
      // A missing key gives null from the Hashtable rather than an exception, so a missing
      // registration is turned into ObjectNotFoundException here.
      if (od==null)
	      throw new ObjectNotFoundException(
		      string.Format("Object data not found (type:{0}, value {1}",
		      Object.GetType(), Object.ToString()));
      return od;
    }

    /// <summary>
    /// Used both as the folder name and as the id returned for Phosting objects.
    /// </summary>
    private const string PHOSTING="phosting";

    

    /// <summary>
    /// Native library name for the DllImport declarations below; it has to be loadable at run time,
    /// since every name normalization calls into it.
    /// </summary>
    private const string ICONV = "iconv.dll";

    /// <summary>
    /// Assembles the path plus profile_id_fileName_stamp followed by ext; callers pass already
    /// normalized profile and id parts, and fileName itself is not normalized here.
    /// </summary>
    protected string getNormalizedFileName(string normalizedPath,
                                         string normalizedProfileName,
                                         string normalizedObjectId,string fileName,string ext)
    {
      string absolutePath=String.Empty;
      if (normalizedPath != null)
      {
	      // Combining with an empty string just returns normalizedPath, so absolutePath is the
	      // given path or empty.
	      absolutePath = System.IO.Path.Combine(absolutePath, normalizedPath);
      }

      System.Text.StringBuilder b = new System.Text.StringBuilder();
      if (!String.IsNullOrEmpty(normalizedProfileName))
      {
	      b.Append(normalizedProfileName);
	      b.Append("_");
      }
      // Empty or null ids, as for admins and phosting, drop this segment together with its
      // underscore.
      if (!String.IsNullOrEmpty(normalizedObjectId))
      {
	      b.Append(normalizedObjectId);
	      b.Append("_");
      }
      // fileName is appended as given and followed by an underscore before the stamp, even when
      // fileName is empty.
      b.Append(fileName);
      b.Append("_");

      b.Append(m_startDate);
      // ext is appended with no separator, so any dot has to be part of ext.
      if (!String.IsNullOrEmpty(ext))
      {
	      b.Append(ext);
      }

      // With an empty path, Path.Combine returns just the file name.
      return System.IO.Path.Combine(absolutePath, b.ToString());
    }

    /// <summary>
    /// Characters replaced in folder and file names; each position matches the entry at the same
    /// index in replaceChars, so both arrays must keep the same length and order.
    /// </summary>
    private static char[] dangerChars = new char[] {
	    ' ',
	    ':', '>', '<', '|',
	    '&', '!', '?', '*',
    };

    /// <summary>
    /// None of these replacements contains a character from dangerChars, so later passes in
    /// replaceDanger never rewrite earlier output.
    /// </summary>
    private static string[] replaceChars = new string[] {
	    "_",  		 // space
	    "-",    	 // :
	    "-gt-", 	 // >
	    "-lt-", 	 // <
	    "_",   		 // |
	    "-and-", 	 // &
	    "_",   		 // !
	    "_",   		 // ?
	    "_"    		 // *
    };

    
    /// <summary>
    /// Transliterates, replaces listed characters and caps the length; text that fits and needed no
    /// replacement comes back unchanged, otherwise it ends with an underscore and the id and is at
    /// most maxLength characters.
    /// </summary>
    private static string normalizeString(string data, string id, int maxLength)
    {
      // A null id is treated as empty, which still leaves the separating underscore when a suffix
      // is added.
      if (id==null)
	      id=String.Empty;

      string cData=convertIconv(data);
      // The comparison below is against the transliterated text, so changes made by iconv alone do
      // not trigger the id suffix; only replaced characters do.
      string dData=replaceDanger(cData);

      // Example with maxLength 25: 30 characters and id 7 give the first 23 characters plus _7,
      // exactly 25; the id is added here even when nothing was replaced.
      if (dData.Length>maxLength)
      {
	      dData= String.Format("{0}_{1}",dData.Substring(0,maxLength-1-id.Length),id);
      }
      else if (dData!=cData)
      {
        //add _id ot the end if some dangerous chars replaced
	      int maxLen=dData.Length;
	      // Example: 24 characters after replacement with id 123 would need 28, so the text is cut
	      // to 21 and the result is 21 + 1 + 3 = 25 characters.
	      if (maxLen+id.Length+1>maxLength)
	      {
	        maxLen=maxLength-1-id.Length;
	      }
	      // Example: my site with id 12 becomes my_site, 7 characters, which fits, giving
	      // my_site_12.
	      dData= String.Format("{0}_{1}",dData.Substring(0,maxLen),id);
      }
      return dData;
    }

    /// <summary>
    /// Transliterates and replaces characters like normalizeString but never appends an id; a
    /// maxLength of zero or less means no cap, otherwise the result is cut to maxLength.
    /// </summary>
    private static string normalizeIdString(string id, int maxLength)
    {
      string cId=convertIconv(id);
      string dId=replaceDanger(cId);
      if ((maxLength>0)&&(dId.Length>maxLength))
      {
	      dId=dId.Substring(0,maxLength);
      }
      return dId;
    }

    private static string normalizeLongString(string data, string id)
    {
      // 47 is the cap for domain names and the profile name.
      return normalizeString(data, id, 47);
    }
    private static string normalizeShortString(string data, string id)
    {
      // 25 is the cap for reseller, client, mail user, database and subdomain names.
      return normalizeString(data, id, 25);
    }

    private static string replaceDanger(string data)
    {
      // The IndexOfAny check skips all nine Replace calls when a name holds nothing to replace.
      if (data.IndexOfAny(dangerChars)>=0)
      {
	      for (int i = 0; i < dangerChars.Length; ++i)
	      {
	        // Replacements run in array order; example: a&b c becomes a&b_c after the space pass
	        // and a-and-b_c after the ampersand pass.
	        data = data.Replace(new string(dangerChars[i], 1), replaceChars[i]);
	      }
      }
      return data;
    }

    /// <summary>
    /// Opens a conversion descriptor; the handle comes back as a pointer-sized IntPtr, and
    /// convertIconv treats -1 as failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(ICONV, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern IntPtr libiconv_open(string toCode,string fromCode);
    [System.Runtime.InteropServices.DllImport(ICONV, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern int libiconv_close(IntPtr cd);
    /// <summary>
    /// Converts from the input pointer to the output pointer, advancing both and decrementing both
    /// counters by what was consumed and produced.
    /// </summary>
    [System.Runtime.InteropServices.DllImport(ICONV, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern UIntPtr libiconv(IntPtr cd
	    ,ref IntPtr inbuf, ref UIntPtr inbytesleft
	    ,ref IntPtr outbuf, ref UIntPtr outbytesleft);
    
    /// <summary>
    /// Transliterates text to ASCII through libiconv: the UTF-8 bytes are copied into unmanaged
    /// memory and converted in passes, each pass appending what it produced, and a byte that fails
    /// is replaced by a question mark and skipped. An empty string returns empty without any
    /// conversion call, though the descriptor is still opened and closed.
    /// </summary>
    private static string convertIconv(string data)
    {
      // Encoding.UTF8.GetBytes throws for null, so a null name fails here before any native call.
      byte[] bdata=System.Text.Encoding.UTF8.GetBytes(data);
      IntPtr inbuf=System.Runtime.InteropServices.Marshal.AllocHGlobal(bdata.Length);
      
      try
      {
        System.Runtime.InteropServices.Marshal.Copy(bdata, 0, inbuf, bdata.Length);
        uint in_left= System.Convert.ToUInt32(bdata.Length);
        // Four output bytes per input byte; each pass starts again with this full buffer, so no
        // single pass has to hold the whole result.
        uint char_out_size = System.Convert.ToUInt32(bdata.Length*4);
        IntPtr outbuf = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Convert.ToInt32(char_out_size));
        try
        {
	        // Targets ASCII with the //TRANSLIT suffix, which asks iconv for approximations of
	        // characters outside ASCII.
	        IntPtr cd = libiconv_open("ASCII//TRANSLIT","UTF-8");
	        // A failed open throws ApplicationException, after which the finally blocks still free
	        // both buffers.
	        if (cd==new IntPtr(-1))
	        {
            throw new System.ApplicationException("Could not open iconv table!");
	        }
	        try
	        {
            string res=String.Empty;
            IntPtr ptmp=inbuf;
            // Loops until every input byte has been consumed or skipped.
            while (in_left>0)
            {
	            // The output pointer and space are reset each pass because the previous output has
	            // already been copied into res.
	            IntPtr pout=outbuf;
	            uint out_left=char_out_size;

	            UIntPtr in_size=(UIntPtr)in_left, out_size=(UIntPtr)out_left;
	            UIntPtr ret=libiconv(cd, ref ptmp, ref in_size, ref pout, ref out_size);
	            in_left=(uint)in_size;
	            out_left=(uint)out_size;
	            // Copies exactly the bytes written this pass, char_out_size minus the space left.
	            res+=System.Runtime.InteropServices.Marshal.PtrToStringAnsi(
                    outbuf,
                    System.Convert.ToInt32(char_out_size-out_left)); 
	            // The all-ones return marks a conversion error; a question mark is appended in
	            // place of the failing input and one byte is dropped from the count.
	            if (ret==UIntPtr.MaxValue)
	            {
	              res+='?';
	              // Only the count shrinks here; ptmp is not advanced, and the skip takes effect
	              // because the copy below starts in_left bytes from the end of bdata.
	              --in_left;
	            }
	            // Any remaining input is copied afresh from the tail of bdata into a new buffer,
	            // which becomes inbuf for the next pass.
	            if (in_left>0)
	            {
	              IntPtr ntmp=System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Convert.ToInt32(in_left));
	              try
	              {
                  // The source offset is bdata.Length minus in_left; example: 10 input bytes with
                  // 4 left copies bytes 6 to 9.
                  System.Runtime.InteropServices.Marshal.Copy(bdata, bdata.Length-System.Convert.ToInt32(in_left), ntmp, System.Convert.ToInt32(in_left));
                  // Swap: inbuf takes the new buffer and ntmp the old one, so the finally below
                  // frees the old buffer, and the new one is freed by the outermost finally.
                  IntPtr tmp=inbuf;
                  inbuf=ntmp;
                  ntmp=tmp;
                  ptmp=inbuf;
	              }
	              finally
	              {
                  System.Runtime.InteropServices.Marshal.FreeHGlobal(ntmp);
	              }
	            }
            }
            return res;
	        }
	        finally
	        {
            // Closed before the output buffer is freed, including when the loop throws.
            libiconv_close(cd);
	        }
        }
        finally
        {
	        System.Runtime.InteropServices.Marshal.FreeHGlobal(outbuf);
        }
      }
      finally
      {
        // Frees whichever buffer inbuf points to last, the original or the latest tail copy.
        System.Runtime.InteropServices.Marshal.FreeHGlobal(inbuf);
      }
    }
  }

  /// <summary>
  /// webuser account (login account for access to site's content but 
  /// sometimes locked for use without possibility to get shell access (sysuser))
  /// </summary>
  public class WebUser
  {
    /// <summary>
    /// name of the webuser
    /// </summary>
    [PSAXml]
    public string name;
    /// <summary>
    /// content <see cref="Content"/>
    /// </summary>
    [PSAXmlElement]
    public Content content;
    /// <summary>
    /// system user <see cref="SysUser"/>
    /// </summary>
    [PSAXmlElement]
    public SysUser sysuser;
    /// <summary>
    /// scripting info, <see cref="Scripting"/>
    /// </summary>
    [PSAXmlElement]
    public Scripting scripting;
  }
}

namespace psadumpschema.Types
{
  /// <summary>
  /// Directions for traffic limits (in/out)
  /// </summary> 
  [PSAXmlMap(new string[] {"in_","in","out_","out"})]
  public class TrafficDirectionEntity : DumpObject
  {
    // Same in_ and out_ pairing as the virus filter state, here for traffic-limit directions.
    public TrafficDirectionEntity(TrafficDirection value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Gets or sets TrafficDirection based value
    /// <see cref="TrafficDirection"/>
    /// </summary>
    public TrafficDirection Value
    {
      get
      {
        return (TrafficDirection)Enum.Parse(typeof(TrafficDirection),
	        getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
    // Wraps ParseEnum's result, passing this class's type, which carries the in and out list.
    public static TrafficDirectionEntity Parse(string Value,bool useMap)
    {
      return new TrafficDirectionEntity((TrafficDirection)ParseEnum(typeof(TrafficDirection),
	      typeof(TrafficDirectionEntity),
	      Value,
	      useMap));
    }
  };
  
  /// <summary>
  /// int type
  /// </summary>
  public class CInt : DumpObject
  {
    /// <summary>
    /// inits with value
    /// </summary>
    /// <param name="value">integer value</param>
    public CInt(int value)
    {
      // Stored as the integer's text through the setter.
      this.Value = value;
    }
    /// <summary>
    /// gets or sets integer value
    /// </summary>
    public int Value
    {
      get
      {
        // int.Parse throws FormatException or OverflowException if the stored text is not a valid
        // integer within range.
        return int.Parse(getStrVal());
      }
      set
      {
	      setStrVal(value.ToString());
      }
    }
  };

  /// <summary>
  /// Email text wrapper that only accepts values passing the check in the setter; the constructor
  /// goes through that setter, so an invalid address fails at construction.
  /// </summary>
  public class CEmail : DumpObject
  {
    public CEmail(string value)
    {
      this.Value = value;
    }
    /// <summary>
    /// gets or sets string email value
    /// <exception cref="PSADumpSchemaException">if value is empty or not a valid email</exception>
    /// </summary>
    public string Value
    {
      get
      {
        return getStrVal();
      }
      set
      {
	      // Null and empty are tested first, so IsCorrectEmailName is never called with them; a
	      // rejected value throws before setStrVal, leaving the stored text unchanged.
	      if (value==null || value==string.Empty || !psabackupcommon.NameRules.IsCorrectEmailName(value))
	        throw new PSADumpSchemaException(string.Format("Email value '{0}' is not valid",value));
	      setStrVal(value);
      }
    }
  };

  /// <summary>
  /// record type for DNS records
  /// </summary>
  public class DnsZoneParamNameEntity : DumpObject
  {
    /// <summary>
    /// Wrapper for DNS record types, with a static Parse but no name list on the class.
    /// </summary>
    public DnsZoneParamNameEntity(DnsZoneParamName value)
    {
      this.Value = value;
    }
    /// <summary>
    /// Gets or sets DnsZoneParamName based value
    /// <see cref="DnsZoneParamName"/>
    /// </summary>
    public DnsZoneParamName Value
    {
      get
      {
        return (DnsZoneParamName)
	                             Enum.Parse(typeof(DnsZoneParamName),
	                                                      getStrVal());
      }
      set
      {
	     setStrVal(value.ToString());
      }
    }
    public static DnsZoneParamNameEntity Parse(string Value,bool useMap)
    {
      // Casts ParseEnum's result to DnsZoneParamName; useMap is passed through unchanged.
      return new DnsZoneParamNameEntity((DnsZoneParamName)
		    ParseEnum(typeof(DnsZoneParamName),
			     typeof(DnsZoneParamNameEntity),
			     Value,useMap));
    }
  }; // DnsZoneParamNameEntity
}

namespace psadumpschema
{
  /// <summary>
  /// domain template
  /// </summary>
  public class DomainTemplate
  {
    /// <summary>
    /// name of the template
    /// </summary>
    [PSAXml]
    public string name;
    /// <summary>
    /// shared template flag
    /// </summary>
    [PSAXml]
    public Types.CBoolean shared;
    /// <summary>
    /// template items
    /// </summary>
    [PSAXmlElement("template-item")]
    public TemplateItem[] templateItem;
    /// <summary>
    /// log rotation settings
    /// </summary>
    [PSAXmlElement]
    public LogRotation logrotation;
  }

  /// <summary>
  /// defines an element of setting of account/domain/client/mailname/mailrules template
  /// </summary>
  public class TemplateItem : Types.TextTypeEntity
  {
    /// <summary>
    /// name of the template item
    /// </summary>
    [PSAXml]
    public Types.TemplateItemNameEntity name;
    /// <summary>
    /// link to TextTypeEntity
    /// </summary>
    /// <param name="_value">value</param>
    public TemplateItem(string _value):
      base(_value)
    { }
  }
}

namespace psadumpschema
{
  /// <summary>
  /// client template
  /// </summary>
  public class ClientTemplate
  {
    /// <summary>
    /// name of the template
    /// </summary>
    [PSAXml]
    public string name;
    /// <summary>
    /// shared template flag
    /// </summary>
    [PSAXml]
    public Types.CBoolean shared;
    /// <summary>
    /// template items
    /// </summary>
    [PSAXmlElement("template-item")]
    public TemplateItem[] templateItem;
  }

  /// <summary>
  /// reseller template
  /// </summary>
  public class ResellerTemplate
  {
    /// <summary>
    /// template name
    /// </summary>
    [PSAXml]
    public string name;
    /// <summary>
    /// shared template flag
    /// </summary>
    [PSAXml]
    public Types.CBoolean shared;
    /// <summary>
    /// template items
    /// </summary>
    [PSAXmlElement("template-item")]
    public TemplateItem[] templateItem;
  } 

  /// <summary>
  /// account templates
  /// </summary>
  public class AccountTemplates
  {
    /// <summary>
    /// array of domain templates
    /// </summary>
    [PSAXmlElement("domain-template")]
    public DomainTemplate[] domainTemplate;
    /// <summary>
    /// array of client templates
    /// </summary>
    [PSAXmlElement("client-template")]
    public ClientTemplate[] clientTemplate;
    /// <summary>
    /// array of reseller templates
    /// </summary>
    [PSAXmlElement("reseller-template")]
    public ResellerTemplate[] resellerTemplate;
  }

  /// <summary>
  /// FTP user
  /// </summary>
  public class FtpUser
  {
    /// <summary>
    /// name of the user
    /// </summary>
    [PSAXml]
    public string name;
    /// <summary>
    /// system user
    /// </summary>
    [PSAXmlElement]
    public SysUser sysuser;
    /// <summary>
    /// permissions of the user
    /// </summary>
    [PSAXmlElement] 
    public Types.FtpUserPermissionEntity[] permission;
  }


  /// <summary>
  /// FTP users
  /// </summary>
  public class FtpUsers
  {
    /// <summary>
    /// array of FTP users
    /// </summary>
    [PSAXmlElement]
    public FtpUser[] ftpuser;
  }

  /// <summary>
  /// Clients array
  /// </summary>
  public class Clients
  {
    /// <summary>
    /// array of clients
    /// </summary>
    [PSAXmlElement]
    public Client[] client;
  }

  /// <summary>
  /// client account
  /// </summary>
  public class Client
  {
    /// <summary>
    /// client id
    /// </summary>
    [PSAXml]
    public string id;
    /// <summary>
    /// client guid
    /// </summary>
    [PSAXml]
    public string guid;
    /// <summary>
    /// owner guid
    /// </summary>
    [PSAXml("owner-guid")]
    public string ownerGuid;
    /// <summary>
    /// client name
    /// </summary> 
    [PSAXml]
    public string name;
    /// <summary>
    /// client contact
    /// </summary>
    [PSAXml]
    public string contact;
    /// <summary>
    /// account creation date
    /// </summary>
    [PSAXml("cr-date")]
    public Types.CDate crDate;
    /// <summary>
    /// maximum button length
    /// </summary>
    [PSAXml("max-button-length")]
    public string maxButtonLength;
    /// <summary>
    /// client's skin
    /// </summary>
    [PSAXml]
    public string skin;
    /// <summary>
    /// lock screen
    /// </summary>
    [PSAXml("lock-screen")]
    public Types.CBoolean lockScreen;

    /// <summary>
    /// client content
    /// <see cref="Content"/>
    /// </summary>
    [PSAXmlElement]
    public Content content;
    /// <summary>
    /// client preferences
    /// <see cref="ClientPreferences"/>
    /// </summary>
    [PSAXmlElement]
    public ClientPreferences preferences;
    /// <summary>
    /// client properties
    /// <see cref="ClientProperties"/>
    /// </summary>
    [PSAXmlElement]
    public ClientProperties properties;
    /// <summary>
    /// client limits and permissions
    /// <see cref="ClientLimitsAndPermissions"/>
    /// </summary>
    [PSAXmlElement("limits-and-permissions")] 
    public ClientLimitsAndPermissions limitsAndPermissions;
    /// <summary>
    /// IP pool
    /// <see cref="IpPool"/>
    /// </summary>
    [PSAXmlElement]
    public IpPool ip_pool;
    /// <summary>
    /// import links to the applications
    /// <see cref="SAppPool"/>
    /// </summary>
    [PSAXmlElement("sapp-pool")]
    public SAppPool sappPool;

    /// <summary>
    /// client domains
    /// <see cref="Domains"/>
    /// </summary>
    [PSAXmlElement]
    public Domains domains;
    
    /// <summary>
    /// constructor fills base properties of the client 
    /// </summary>
    /// <param name="id">client id </param>
    /// <param name="name">client name </param>
    /// <param name="guid">client guid</param>
    public Client(string id, string name, string guid)
    {
      // Sets only id, name and guid, leaving the rest, including domains, null;
      // RegistryClientObjectPath later reads name and id to build the client folder.
      this.id = id;
      this.name = name;
      this.guid = guid;
    }
  };

  /// <summary>
  /// client preferences
  /// </summary> 
  public class ClientPreferences
  {

    /// <summary>
    /// client information
    /// </summary>
    [PSAXmlElement]
    public PInfo[] pinfo;
    /// <summary>
    /// domain templates
    /// </summary>
    [PSAXmlElement("domain-template")]
    public DomainTemplate[] domainTemplate;
    /// <summary>
    /// buttons on panel GUI
    /// </summary>
    [PSAXmlElement("custom-button")]
    public Custombutton[] customButton;
    /// <summary>
    /// shared SSL base
    /// </summary>
    [PSAXmlElement("shared-ssl-base")]
    public SharedSslBase sharedSslBase;
  }
  
  /// <summary>
  /// client properties
  /// </summary>
  public class ClientProperties
  {
    /// <summary>
    /// password
    /// </summary>
    [PSAXmlElement]
    public Types.Password password;
    /// <summary>
    /// status
    /// </summary>
    [PSAXmlElement] 
    public Status status;
    /// <summary>
    /// sitebuilder credentials
    /// </summary>
    [PSAXmlElement("sb-reseller")]
    public SbReseller sbReseller; 
  }

  /// <summary>
  /// limits and permissions for client
  /// </summary>
  public class ClientLimitsAndPermissions
  {
    /// <summary>
    /// limits for client
    /// </summary>
    [PSAXmlElement]
    public Limit[] limit;
    /// <summary>
    /// permissions for client
    /// </summary>
    [PSAXmlElement]
    public Permission[] permission;
  }

  /// <summary>
  /// single sign-on
  /// </summary>
  public class SsoSettings
  {
    /// <summary>
    /// state of the single sign-on
    /// </summary>
    [PSAXml]
    public Types.CBoolean enabled;
    /// <summary>
    /// SSO server
    /// </summary>
    [PSAXmlElement("sso-server")]
    public string ssoServer; 
    /// <summary>
    /// relay server (domain)
    /// </summary>
    [PSAXmlElement("sso-relay")]
    public string ssoRelay;
    /// <summary>
    /// SSO ID application
    /// </summary>
    [PSAXmlElement("sso-application-id")]
    public string ssoApplicationId;
    /// <summary>
    /// IDP API version
    /// </summary>
    [PSAXmlElement("sso-idp-api-version")]
    public string ssoIdpApiVersion;
    /// <summary>
    /// id
    /// </summary>
    [PSAXmlElement("sso-idp-id")]
    public string ssoIdpId;
    /// <summary>
    /// certificate
    /// </summary>
    [PSAXmlElement("sso-certificate")]
    public string ssoCertificate;
    /// <summary>
    /// IDP certificate
    /// </summary>
    [PSAXmlElement("sso-idp-cert")]
    public string ssoIdpCert;
    /// <summary>
    /// SSO branding
    /// </summary>
    [PSAXmlElement("sso-branding")]
    public SsoBranding ssoBranding;
  }
  /// <summary>
  /// SSO branding
  /// </summary>
  public class SsoBranding
  {
    /// <summary>
    /// branding records
    /// </summary>
    [PSAXmlElement]
    public SsoBrandingRecord[] record;
  }

}
