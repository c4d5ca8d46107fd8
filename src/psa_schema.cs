/*
 * Declares marker attributes that tag public fields for XML output as elements, attributes or
 * text, plus attributes for two-way value renaming, product version ranges and password fields.
 * Record classes such as SsoBrandingRecord, MailLists and LogRotation carry these markers on their
 * fields, and the enums list the allowed values for hosting settings. The entity wrappers pass an
 * enum value to the inherited setStrVal as its member name and turn the string from getStrVal back
 * into the enum with Enum.Parse. The attributes hold only data and lookup logic and keep no shared
 * state between instances.
 */
using System;
using psadumpschema.Types;

namespace psadumpschema {
/// <summary>
/// Each field carries the element name it maps to, so idpUrl is named "idp-url" rather than taking
/// its C# name.
/// </summary>
public class SsoBrandingRecord {
    [PSAXmlElement("idp-url")]
    public string idpUrl;
    [PSAXmlElement("http-request-domain")]
    public string httpRequestDomain;
}

///////////////////////////////////////////////////////////
    public class PSAXMLSerialize : System.Attribute {}
    /// <summary>
    /// All three field markers derive from the empty PSAXMLSerialize class, so a lookup by that
    /// base type matches attribute, element and text markers alike.
    /// </summary>
    public class PSAXmlAttribute : PSAXMLSerialize { 
        private string m_name;
        /// <summary>
        /// With the parameterless constructor m_name stays null, so Name returns null.
        /// </summary>
        public PSAXmlAttribute() {}
        public PSAXmlAttribute(string Name) 
                { m_name = Name; }
        public string Name {get{return m_name;}}
    }

    public class PSAXmlText : PSAXMLSerialize { 
    }
    /// <summary>
    /// Same shape as PSAXmlAttribute; the field keeps its C# name unless a Name is given.
    /// </summary>
    public class PSAXmlElement : PSAXMLSerialize { 
        private string m_name;
        public PSAXmlElement() {}
        public PSAXmlElement(string Name) 
                { m_name = Name; }
        public string Name {get{return m_name;}}
    }

    /// <summary>
    /// The array is read as consecutive pairs: even indices hold original values and the following
    /// odd index holds the mapped value.
    /// </summary>
    public class PSAXmlMapAttribute : System.Attribute { 
        private string[] m_mapping;
        public PSAXmlMapAttribute(string[] mappedvalues) { m_mapping = mappedvalues; }

        /// <summary>
        /// Scans only even indices and returns the partner of the first match, so with
        /// {"true","yes","false","no"} the input "false" matches index 2 and yields "no". Values
        /// that are not found, or a null array, come back unchanged.
        /// </summary>
        public string GetStrMappedValue(string Value) {
            if(m_mapping!=null) {
                for(int i=0;i<m_mapping.Length;i+=2) {
                    if(m_mapping[i]==Value) return m_mapping[i+1];
                }
            }
            return Value;
        }
        /// <summary>
        /// Reverse lookup over odd indices: with {"true","yes","false","no"} the input "no" matches
        /// index 3 and yields "false". If a mapped value appears twice, the earliest pair wins.
        /// </summary>
        public string GetOriginalValue(string MappedValue) {
            if(m_mapping!=null) {
                for(int i=1;i<m_mapping.Length;i+=2) {
                    if(m_mapping[i]==MappedValue) return m_mapping[i-1];
                }
            }
            return MappedValue;
        }
    }
    /// <summary>
    /// Holds an inclusive version range that mustIgnore checks against.
    /// </summary>
    public class PSAVersionAttribute : System.Attribute { 
        private Version fromVersion;
        private Version toVersion;
        public PSAVersionAttribute(string fromVer, string toVer) {
            // An empty or unparsable lower bound, including null, which makes the Version
            // constructor throw, falls back to 0.0 and so accepts every version.
            if(fromVer=="") fromVersion = new Version(0,0);
            else {
                try { fromVersion = new Version(fromVer); }
                catch {fromVersion = new Version(0,0);}
            }
            // An empty or unparsable upper bound becomes a two-part version near Int32.MaxValue,
            // which acts as no upper limit.
            if(toVer=="") toVersion = new Version(Int32.MaxValue-1,Int32.MaxValue-1);
            else {
                try {toVersion = new Version(toVer);}
                catch {toVersion = new Version(Int32.MaxValue-1,Int32.MaxValue-1);}
            }
        }
        public Version FromVersion { get { return fromVersion; } }
        public Version ToVersion { get { return toVersion; } }
        public bool mustIgnore(Version ver) {
            Version tfromVersion = patchVersion(ver,fromVersion);
            Version ttoVersion = patchVersion(ver,toVersion);
            if(fromVersion>tfromVersion || toVersion<ttoVersion) {
             return true;
            }
            return false;
        }

        /// <summary>
        /// Copies a part of srcVer only where ver defines that part (not -1), so the result has no
        /// more parts than the bound. If srcVer lacks a part that ver has, it also stays -1; for
        /// example, srcVer 8.0 against bound 8.1.2 gives 8.0.
        /// </summary>
        private Version patchVersion(Version srcVer, Version ver) {
            const int NONE = -1;
            int major, minor, Build, Revision;
            Revision=Build=minor=major=NONE;
            if(ver.Major != NONE) major = srcVer.Major;
            if(ver.Minor != NONE) minor = srcVer.Minor;
            if(ver.Build != NONE) Build = srcVer.Build;
            if(ver.Revision != NONE) Revision = srcVer.Revision;
            Version retVer = null;
            // A negative Build drops Revision as well, because Version cannot hold a revision
            // without a build.
            if(major>=0 && minor>=0 ) {
                if(Build>=0)
                    if(Revision>=0) retVer = new Version(major,minor,Build,Revision);
                    else retVer = new Version(major,minor,Build);
                else 
                    retVer = new Version(major,minor);
            } else retVer = new Version();
            return retVer;
        }
    }
    /// <summary>
    /// Allowed once per field; unlike PSAVersionAttribute it stores only a lower version bound.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple=false)] 
    public class PasswordAttribute : System.Attribute { 
        private Version fromVersion;
        private static string prefix ="$enc$";
        public PasswordAttribute(string fromVer) {
            // Empty or unparsable input falls back to 0.0.0, the lowest bound.
            if(fromVer=="") fromVersion = new Version(0,0,0);
            else {
                try { fromVersion = new Version(fromVer); }
                catch {fromVersion = new Version(0,0,0);}
            }
        }
        public Version FromVersion { get { return fromVersion; } }
        /// <summary>
        /// Prefix is static, so every instance returns the same fixed string.
        /// </summary>
        public static string Prefix { get { return prefix; } }
    }
} // namespace psadumpschema


namespace psadumpschema.Types {
// subdomain hosting type entity
public class SubdomainHostingTypeEntity: DumpObject {
    /// <summary>
    /// Assigns through the Value setter so the enum is stored as its member name.
    /// </summary>
    public SubdomainHostingTypeEntity(SubdomainHostingType value):base() {
        Value = value;
    }
    public SubdomainHostingType Value {
        set { setStrVal(value.ToString()); }
        // Enum.Parse throws if the stored string is not an exact member name of
        // SubdomainHostingType.
        get { return (SubdomainHostingType)Enum.Parse(
                                typeof(SubdomainHostingType),getStrVal()); }
    }
    /// <summary>
    /// Builds the entity from ParseEnum's result, passing the entity type and the useMap flag
    /// through unchanged.
    /// </summary>
    public static SubdomainHostingTypeEntity Parse(string Value, bool useMap) {
     return new SubdomainHostingTypeEntity((SubdomainHostingType)ParseEnum(
                        typeof(SubdomainHostingType), typeof(SubdomainHostingTypeEntity)
                        , Value, useMap ) ) ;
    }
} // SubdomainHostingTypeEntity

// list item action entity type
public class ListItemActionEntity: DumpObject {
    /// <summary>
    /// Same storage pattern as SubdomainHostingTypeEntity, but it has no Parse helper.
    /// </summary>
    public ListItemActionEntity(ListItemAction value):base() {
        Value = value;
    }
    public ListItemAction Value {
        set { setStrVal(value.ToString()); }
        get { return (ListItemAction)Enum.Parse(
                                typeof(ListItemAction),getStrVal()); }
    }
} // ListItemActionEntity

} // namespace psadumpschema.Types

namespace psadumpschema {
    // p_info container entity type
    public class PInfo: psadumpschema.Types.TextTypeEntity {
        /// <summary>
        /// Text content comes from the base constructor, while name and encoded are separate marked
        /// fields next to it.
        /// </summary>
        [PSAXml]
        public psadumpschema.Types.PInfoNameEntity name;
        [PSAXml]
        public psadumpschema.Types.EncodedTypeEntity encoded;
        public PInfo(string Value):base(Value) {}
    }
    /// <summary>
    /// Both fields are element markers with no argument, so their Name is null.
    /// </summary>
    public class MailLists {
        [PSAXmlElement]
        public Status status;
        [PSAXmlElement]
        public MailList[] maillist;
    }
    public class MailList {
        [PSAXml]
        public string name;
        [PSAXmlElement]
        public Content content;
        [PSAXmlElement]
        public Status status;
        [PSAXmlElement]
        public string[] owner;
        [PSAXmlElement]
        public psadumpschema.Types.Password password;
        [PSAXmlElement]
        public Recipient[] recipient;
    }

    /// <summary>
    /// The constructor value becomes the text content, and fullname is a separate marked field.
    /// </summary>
    public class Recipient: psadumpschema.Types.TextTypeEntity {
        [PSAXml]
        public string fullname;
        public Recipient(string value):base(value) {}
    }
    /// <summary>
    /// Only some markers give an explicit hyphenated name; the rest leave Name unset.
    /// </summary>
    public class LogRotation {
        [PSAXml("max-number-of-logfiles")]
        public string maxNumberOfLogfiles;
        [PSAXml]
        public psadumpschema.Types.CBoolean compress;
        [PSAXml]
        public psadumpschema.Types.CEmail email;
        [PSAXml]
        public psadumpschema.Types.CBoolean enabled;
        [PSAXmlElement("logrotation-period")]
        public LogrotationPeriod logrotationPeriod;
        /// <summary>
        /// The maximum size is kept as a raw string with no numeric check here.
        /// </summary>
        [PSAXmlElement("logrotation-maxsize")]
        public string logrotationMaxsize;
    }
    public class LogrotationPeriod {
        [PSAXml]
        public psadumpschema.Types.LogrotationPeriodTypeEntity period;
    }

} // namespace psadumpschema

namespace psadumpschema.Types {
    public enum AnonFtpLimitNameType {
        incoming_disk_quota,
        max_connections,
        bandwidth}
public enum AnonFtpPermissionNameType {
        incoming_mkdir,
        incoming_download}
/// <summary>
/// private_ has a trailing underscore because "private" is a C# keyword and cannot be a member
/// name.
/// </summary>
public enum CidType {
        skeleton,
        docroot,
        docroot_ssl,
        cgi,
        error_docs,
        error_docs_cfg,
        private_,
        conf,
        admin_private,
        logs,
        anon_ftpstat,
        sqldump,
        dbdump,
        webuser_home,
        webuser_private,
        ftp_pub,
        ftp_incoming,
        mailbox,
        mailbox_inbox,
        mailmsg,
        mailnative,
        attaches,
        locale,
        skin,
        key,
        webstat,
        webstat_ssl,
        ftp_stat,
        spamassasin,
        sappdistrib,
        webapp,
        sappscripts,
        sapphttpsscripts,
        sappcgibin,
        sapphtdocs,
        icon,
        vdirs,
        vhost,
        domainmail,
        domainmaillist}
public enum DatabaseType {
        mysql,
        postgresql,
        mssql}
public enum DisabledByName {
        domadm,
        parent,
        admin,
        client,
        expired}
/// <summary>
/// byte_ has a trailing underscore because "byte" is a reserved C# keyword.
/// </summary>
public enum DiskSpaceCountType {
        byte_,
        block}
public enum DnsSettingsRecursionType {
        any,
        localnets,
        localhost}
public enum DnsZoneType {
        master,
        slave}
public enum DnsRecType {
        A,
        NS,
        MX,
        CNAME,
        PTR,
        TXT,
        master,
        SRV}
public enum DnsZoneParamName {
        ttl,
        refresh,
        retry,
        expire,
        minimum}
public enum DnsZoneParamUnit {
        second, 
        minutes,
        hours,
        days,
        weeks}
public enum DnsZoneSertialFormat {
        UNIXTIMESTAMP,
        YYYYMMDDNN}
public enum Encoding {
        plain, 
        base64}
public enum EncodedType {
        yes,
        no}
public enum FtpUserPermission {
        upload,
        download}
public enum InterfacePlaceType {
        domain,
        client,
        reseller,
        navigation,
        admin}
public enum IpType {
        shared,
        exclusive}
/// <summary>
/// Soft limits are separate members next to their hard counterparts, for example disk_space and
/// disk_space_soft.
/// </summary>
public enum LimitName {
        max_dom,
        disk_space, disk_space_soft,
        max_traffic, max_traffic_soft,
        max_box, mbox_quota, total_mbox_quota, total_mboxes_quota,
        max_redir, max_mg, max_resp, 
        max_wu, max_fpse_users, max_subftp_users, max_db,
        max_mssql_db, mysql_dbase_space, mssql_dbase_space,
        max_maillists, max_webapps, max_subdom,
        max_dom_aliases, max_iis_app_pools, max_shared_ssl_links,
        expiration,
        max_cf_dsn, max_cl, max_odbc
        ,oversell 
        ,overuse }
public enum ListItemAction{del,mark}
public enum LogrotationPeriodType{daily,weekly,monthly}
public enum MailAutoresponderLimitName{ ans_freq, ans_count}
public enum MailuserPermissionName{
        multiple_sessions, 
        cp_access, 
        manage_spamfilter, 
        manage_virusfilter}
public enum OnOffStatusType{on,off}
public enum OsDescription {
        windows,unix}
public enum PInfoName {
        company, 
        phone,
        fax,
        address,
        city,
        state,
        zip, 
        country,
        locale,
        email,
        name}
/// <summary>
/// Three ways a password value can be given; "empty" is a member of its own, not a missing value.
/// </summary>
public enum PasswordType {
        plain,
        encrypted,
        empty}
public enum PermissionName {
        create_domains, 
        manage_phosting, 
        manage_php_safe_mode,
        change_limits,
        manage_dns,
        manage_log,
        manage_crontab,
        manage_anonftp,
        manage_subftp,
        manage_webapps,
        manage_maillists,
        manage_sh_access,
        manage_subdomains,
        manage_domain_aliases,
        manage_quota,
        manage_virusfilter,
        allow_local_backups,
        allow_ftp_backups,
        make_dumps,
        select_db_server,
        manage_not_chroot_shell,
        cp_access,
        remote_access_interface,
        manage_dashboard, 
        manage_ftp_password,
        dashboard,
        site_builder,
        manage_iis_app_pool,
        stdgui,
        manage_spamfilter,
        manage_webstat,
        manage_additional_permissions,
        manage_shared_ssl,
        manage_performance
     ,create_clients
     ,allow_oversell
     ,multiple_sessions
    }
/// <summary>
/// true_ and false_ carry underscores because true and false are C# keywords.
/// </summary>
public enum PermissionValue {
        true_,
        false_,
        block,
        notify,
        normal}
public enum PhpHandlerType {
        fastcgi, 
        cgi, 
        isapi}
public enum RelayType {
        open, 
        auth, 
        closed}
public enum SharedSslTargetType{
        httpsdocs, 
        httpdocs}
public enum SpamassassinActionType{ delete, mark} 
/// <summary>
/// The entity classes store member names as strings, so renaming a member makes older stored
/// strings fail in Enum.Parse.
/// </summary>
public enum SubdomainHostingType {
        vrt_hst, 
        sub_hst}
/// <summary>
/// Repeats many names from PermissionName and LimitName, but as members of a separate, unrelated
/// enum type.
/// </summary>
public enum TemplateItemName {
         bandwidth, 
         catch_addr, 
         catch_ip, 
         catch_mode, 
         cpu_usage,
         iis_app_pool,
         mssql_dbase_space, 
         mysql_dbase_space, 
         php_handler_type,
         php_version,
         sb_publish,
         sb_subdomains, use_sbnet,
         shared_template, total_mboxes_quota, write_modify,
         site_builder,
         predefined_template
         ,cp_access, create_domains, manage_phosting, manage_php_safe_mode,
         manage_quota, change_limits, manage_dns, manage_log, manage_crontab,
         manage_anonftp, manage_webapps, manage_maillists, manage_sh_access,
         manage_not_chroot_shell,
         manage_subdomains, manage_virusfilter, manage_drweb, manage_subftp, 
         make_dumps, manage_iis_app_pool, manage_additional_permissions,
         manage_shared_ssl, select_db_server, allow_local_backups, allow_ftp_backups,
         remote_access_interface,
         manage_domain_aliases, manage_spamfilter, manage_dashboard, dashboard,
         stdgui, manage_webstat, manage_performance, create_clients, allow_oversell
         ,oversell
         ,overuse
         ,max_dom, max_subdom, max_dom_aliases, disk_space, disk_space_soft, max_traffic, max_traffic_soft,
         max_wu, max_db, max_box, mbox_quota, max_redir, max_mg, max_resp,
         max_maillists, max_webapps, max_cf_dsn, max_connections, max_fpse_users, max_mssql_db,
         max_odbc, max_shared_ssl_links, max_subftp_users, max_iis_app_pools, 
         expiration, max_cl
         ,webmail, keep_traf_stat, maillist, wuscripts, no_usr, log_rotate, 
         log_bysize, log_bytime, log_max_num, log_compress, log_email, hosting,
         quota, ssl, same_ssl, fp, fp_ssl, fpauth, asp, asp_dot_net, managed_runtime_version, miva, ssi, ssi_html,
         php, cgi, perl, python, fastcgi, coldfusion, webstat, err_docs, shell,
         webstat_protdir,dns_zone_type,publish_sb_site,bounce_mess,dns_type,errdocs,
         fp_auth,maillists,nonexist_mail,pdir_zalnotor_stat,stat_ttl,vh_type,wu_script,excl_ip_num
          }

    // traffic direction type
    public enum TrafficDirection
    {
        /// <summary>
        /// in_ and out_ take underscores because in and out are C# keywords.
        /// </summary>
        in_,
        out_,
        both
    }
public enum UrlOptionName {
        domain_id, domain_name,
        ftp_login, ftp_password,
        client_id, client_company_name, client_contact_name,
        client_email}
/// <summary>
/// in_ and out_ are underscored for the same keyword reason, and inout covers both directions.
/// </summary>
public enum VirusfilterStateType {
        inout,
        in_,
        out_,
}
/// <summary>
/// Mixes tool names with boolean-like values in one list, with true_ and false_ underscored as
/// keywords.
/// </summary>
public enum WebstatValue {
        webalizer, 
        awstats, 
        none, 
        true_, 
        false_}
} // namespace psadumpschema.Types
