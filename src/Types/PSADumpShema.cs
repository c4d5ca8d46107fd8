/*
 * Models a hosting server's migration dump as plain classes whose public fields carry PSA
 * serialization attributes. Small wrapper types keep each typed value (enum, bool, double, IP
 * address) as a string and convert it back on every read. MigrationDump.SerializeToStream opens a
 * UTF-8 XML writer, writes a migration-dump root and hands the object tree to writeObject, which
 * reflects over each type's public fields once and caches the result. For every object it writes
 * attribute-marked fields as XML attributes first, then element-marked fields as child elements
 * and text-marked fields as text, recursing through writeSimpleObject. Along the way each Content
 * reached adds its file sizes to a caller-supplied running total, and Cid paths can be made
 * relative to a start directory.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Reflection;
using System.Net;
using psadumpschema.Types;

#region Types declaration

namespace psadumpschema.Types
{
	/// <summary>
	/// Keeps a LogrotationPeriodType in string form. The getter parses that string with a
	/// case-sensitive Enum.Parse, so the stored text must match a member name exactly, which the
	/// setter ensures by storing value.ToString().
	/// </summary>
	public class LogrotationPeriodTypeEntity : DumpObject
	{
		public LogrotationPeriodTypeEntity(LogrotationPeriodType value) { Value = value; }
		public LogrotationPeriodType Value
		{
			get {
				return (LogrotationPeriodType)Enum.Parse(typeof(LogrotationPeriodType), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}

		/// <summary>
		/// Builds the wrapper from raw text through the shared ParseEnum helper, passing both the
		/// enum type and this wrapper type; useMap is handed through unchanged.
		/// </summary>
		public static LogrotationPeriodTypeEntity Parse(string Value, bool useMap)
		{
			return new LogrotationPeriodTypeEntity((LogrotationPeriodType)ParseEnum(typeof(LogrotationPeriodType), typeof(LogrotationPeriodTypeEntity), Value, useMap));
		}
	}

	/// <summary>
	/// DNS record type wrapper with the same string-backed Value as the other enum entities;
	/// DnsRec.type holds one.
	/// </summary>
	public class DnsRecTypeEntity : DumpObject
	{
		public DnsRecTypeEntity(DnsRecType value) { Value = value; }
		public DnsRecType Value
		{
			get {
				return (DnsRecType)Enum.Parse(typeof(DnsRecType), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
		public static DnsRecTypeEntity Parse(string Value, bool useMap)
		{
			return new DnsRecTypeEntity((DnsRecType)ParseEnum(typeof(DnsRecType), typeof(DnsRecTypeEntity), Value, useMap));
		}
	}
}

#endregion

namespace psadumpschema
{

	/// <summary>
	/// Scripting options of a hosting. Every field is marked [PSAXml], so the object is written as
	/// one element made only of attributes, and null fields are left out.
	/// </summary>
	public class Scripting
	{
		[PSAXml()]
		public psadumpschema.Types.CBoolean ssi;

		[PSAXml()]
		public psadumpschema.Types.CBoolean ssi_html;

		[PSAXml()]
		public psadumpschema.Types.CBoolean php;

		[PSAXml()]
		public psadumpschema.Types.PhpHandlerTypeEntity php_handler_type;

		[PSAXml()]
		public psadumpschema.Types.CBoolean php_safe_mode;

		[PSAXml()]
		public string php_version;

		[PSAXml()]
		public psadumpschema.Types.CBoolean php_isapi;

		[PSAXml()]
		public psadumpschema.Types.CBoolean cgi;

		[PSAXml()]
		public psadumpschema.Types.CBoolean perl;

		[PSAXml()]
		public psadumpschema.Types.CBoolean asp;

		[PSAXml()]
		public psadumpschema.Types.CBoolean asp_dot_net;

		[PSAXml()]
		public psadumpschema.Types.CBoolean python;

		[PSAXml()]
		public psadumpschema.Types.CBoolean coldfusion;

		[PSAXml()]
		public psadumpschema.Types.CBoolean ruby;

		[PSAXml()]
		public psadumpschema.Types.CBoolean fastcgi;

		[PSAXml()]
		public psadumpschema.Types.CBoolean miva;

		[PSAXml()]
		public psadumpschema.Types.CBoolean fp;

		[PSAXml()]
		public psadumpschema.Types.CBoolean fp_enable;

		[PSAXml()]
		public psadumpschema.Types.CBoolean fp_no_index;

		[PSAXml()]
		public string managed_runtime_version;

		[PSAXml()]
		public string write_modify;

		public Scripting()
		{ }
	}

	/// <summary>
	/// Gives a list of domains an element of its own: each non-null array item becomes a separate
	/// domain child, and null items are dropped.
	/// </summary>
	public class Domains
	{
		[PSAXmlElement()]
		public Domain[] domain;

		public Domains()
		{ }
	}

	/// <summary>
	/// One domain in the dump. Null members are omitted from the output, so a partly filled Domain
	/// still serializes.
	/// </summary>
	public class Domain
	{
		/// <summary>
		/// Internal, so Type.GetFields (public fields only) never returns it and it never reaches
		/// the XML; only the constructor sets it.
		/// </summary>
		internal string ascName;

		[PSAXml()]
		public string id;

		[PSAXml()]
		public string guid;

		[PSAXml("owner-guid")]
		public string ownerGuid;

		[PSAXml()]
		public string name;

		[PSAXml()]
		public psadumpschema.Types.CBoolean www;

		[PSAXml("cr-date")]
		public psadumpschema.Types.CDate crDate;

		[PSAXmlElement()]
		public Content content;

		[PSAXmlElement()]
		public DomainPerferences preferences;

		[PSAXmlElement()]
		public DomainProperties properties;

		[PSAXmlElement("limits-and-permissions")]
		public DomainLimitsAndPermissions limitsAndPermissions;

		[PSAXmlElement()]
		public Mailsystem mailsystem;

		[PSAXmlElement()]
		public Databases databases;

		[PSAXmlElement("odbc-dsn")]
		public OdbcDsn[] odbcDsn;

		[PSAXmlElement("coldfusion-dsn")]
		public CfDsn[] cfDsn;

		[PSAXmlElement()]
		public MailLists maillists;

		/// <summary>
		/// A plain string marked as an element is written as element text, e.g. traffic "123" gives
		/// &lt;traffic&gt;123&lt;/traffic&gt;.
		/// </summary>
		[PSAXmlElement()]
		public String traffic;

		[PSAXmlElement()]
		public Certificates certificates;

		[PSAXmlElement()]
		public Tomcat tomcat;

		[PSAXmlElement()]
		public DomainUser domainuser;

		[PSAXmlElement()]
		public string shosting;

		[PSAXmlElement()]
		public string fhosting;

		[PSAXmlElement()]
		public Phosting phosting;

		/// <summary>
		/// Fills only the identity fields; everything else stays null and is skipped by the writer
		/// until assigned.
		/// </summary>
		public Domain(string id, string Name, string ascName, string guid)
		{
			this.id = id;
			this.name = Name;
			this.guid = guid;
			this.ascName = ascName;
		}
	}

	/// <summary>
	/// defaultDomain is an EmptyTypeEntity, so when set it produces an empty default-domain
	/// element, because writeSimpleObject writes no text for that type.
	/// </summary>
	public class DomainPerferences
	{
		[PSAXmlElement("default-domain")]
		public psadumpschema.Types.EmptyTypeEntity defaultDomain;

		[PSAXmlElement("domain-alias")]
		public DomainAlias[] domainAlias;

		[PSAXmlElement("custom-button")]
		public Custombutton[] customButton;

		public DomainPerferences()
		{ }

	}

	/// <summary>
	/// The alias flags are written as attributes; status and dns-zone are nested elements.
	/// </summary>
	public class DomainAlias
	{
		[PSAXml()]
		public string name;

		[PSAXml()]
		public psadumpschema.Types.CBoolean idn;

		[PSAXml()]
		public psadumpschema.Types.CBoolean mail;

		[PSAXml()]
		public psadumpschema.Types.CBoolean web;

		[PSAXml()]
		public psadumpschema.Types.CBoolean tomcat;

		[PSAXml()]
		public psadumpschema.Types.CBoolean dns;

		[PSAXmlElement()]
		public Status status;

		[PSAXmlElement("dns-zone")]
		public DnsZone dnsZone;
		public DomainAlias()
		{ }

	}

	public class DomainProperties
	{
		[PSAXmlElement()]
		public Ip ip;

		[PSAXmlElement()]
		public Status status;

		[PSAXmlElement("dns-zone")]
		public DnsZone dnsZone;
		public DomainProperties()
		{ }

	}

	/// <summary>
	/// Each Limit in the array becomes its own limit element, carrying a name attribute and its
	/// text value.
	/// </summary>
	public class DomainLimitsAndPermissions
	{
		[PSAXmlElement()]
		public Limit[] limit;

		public DomainLimitsAndPermissions()
		{ }
	}

	/// <summary>
	/// Panel user of a domain; the pinfo and permission arrays each expand to repeated elements of
	/// the same name.
	/// </summary>
	public class DomainUser
	{
		[PSAXml()]
		public string contact;

		[PSAXml()]
		public psadumpschema.Types.CBoolean status;

		[PSAXml("max-button-length")]
		public string maxButtonLength;

		[PSAXml()]
		public string skin;

		[PSAXml("lock-screen")]
		public psadumpschema.Types.CBoolean lockScreen;

		[PSAXmlElement()]
		public psadumpschema.Types.Password password;

		[PSAXmlElement()]
		public PInfo[] pinfo;

		[PSAXmlElement()]
		public Permission[] permission;

		public DomainUser()
		{ }

	}

	public class Certificates
	{
		[PSAXmlElement()]
		public Certificate[] certificate;

		public Certificates()
		{ }

	}

	/// <summary>
	/// Certificate parts are kept as plain strings and written as element text. The attribute name
	/// "default" is given explicitly because the C# field can't be named with the keyword default.
	/// </summary>
	public class Certificate
	{
		[PSAXml()]
		public string name;

		[PSAXml("default")]
		public psadumpschema.Types.CBoolean Default;

		[PSAXmlElement("certificate-data")]
		public string certificateData;

		[PSAXmlElement("signing-request")]
		public string signingRequest;

		[PSAXmlElement("ca-certificate")]
		public string caCertificate;

		[PSAXmlElement("private-key")]
		public string privateKey;

		public Certificate()
		{ }
	}
}
#region Types definitions
namespace psadumpschema.Types
{
	/// <summary>
	/// The map lists names in pairs, an underscore form followed by a hyphen form; unlike some
	/// other wrappers, this class has no Parse method.
	/// </summary>
	[PSAXmlMap(new string[2] { "publish_sb_site", "publish-sb-site" })]
	public class TemplateItemNameEntity : DumpObject
	{
		public TemplateItemNameEntity(TemplateItemName value) { Value = value; }
		public TemplateItemName Value
		{
			get {
				return (TemplateItemName)Enum.Parse(typeof(TemplateItemName), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
	}

	public class SharedSslTargetTypeEntity : DumpObject
	{
		public SharedSslTargetTypeEntity(SharedSslTargetType value) { Value = value; }
		public SharedSslTargetType Value
		{
			get {
				return (SharedSslTargetType)Enum.Parse(typeof(SharedSslTargetType), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
	}

	public class PhpHandlerTypeEntity : DumpObject
	{
		public PhpHandlerTypeEntity(PhpHandlerType value) { Value = value; }
		public PhpHandlerType Value
		{
			get {
				return (PhpHandlerType)Enum.Parse(typeof(PhpHandlerType), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
	}

	public class LimitNameEntity : DumpObject
	{
		public LimitNameEntity(LimitName value) { Value = value; }
		public LimitName Value
		{
			get {
				return (LimitName)Enum.Parse(typeof(LimitName), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
	}

	public class DnsZoneParamUnitEntity : DumpObject
	{
		public DnsZoneParamUnitEntity(DnsZoneParamUnit value) { Value = value; }
		public DnsZoneParamUnit Value
		{
			get {
				return (DnsZoneParamUnit)Enum.Parse(typeof(DnsZoneParamUnit), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
	}
}
#endregion

namespace psadumpschema
{

	/// <summary>
	/// Protected directory; each PdUser becomes a pduser child with a name attribute and a nested
	/// password element.
	/// </summary>
	public class PDir
	{
		[PSAXml()]
		public string name;

		[PSAXml()]
		public string title;

		[PSAXml()]
		public psadumpschema.Types.CBoolean ssl;

		[PSAXml()]
		public psadumpschema.Types.CBoolean nonssl;

		[PSAXml()]
		public psadumpschema.Types.CBoolean cgi;

		[PSAXmlElement()]
		public PdUser[] pduser;

		public PDir()
		{ }

	}

	public class PdUser
	{
		[PSAXml()]
		public string name;

		[PSAXmlElement()]
		public psadumpschema.Types.Password password;

		public PdUser()
		{ }

	}

	/// <summary>
	/// DNS zone: email, type and serial-format are attributes, while zone parameters and records
	/// repeat as child elements.
	/// </summary>
	public class DnsZone
	{
		[PSAXml()]
		public psadumpschema.Types.CEmail email;

		[PSAXml()]
		public psadumpschema.Types.DnsZoneTypeEntity type;

		[PSAXml("serial-format")]
		public psadumpschema.Types.DnsZoneSertialFormatEntity serialFormat;

		[PSAXmlElement()]
		public Status status;

		[PSAXmlElement("dns-zone-param")]
		public DnsZoneParam[] dnsZoneParam;

		[PSAXmlElement()]
		public DnsRec[] dnsrec;

		public DnsZone()
		{ }

	}

	/// <summary>
	/// One zone parameter; value is kept as raw text, to be read together with name and unit.
	/// </summary>
	public class DnsZoneParam
	{
		[PSAXml()]
		public psadumpschema.Types.DnsZoneParamNameEntity name;

		[PSAXml()]
		public psadumpschema.Types.DnsZoneParamUnitEntity unit;

		[PSAXml()]
		public string value;

		public DnsZoneParam()
		{ }

	}

	public class DnsRec
	{
		[PSAXml()]
		public psadumpschema.Types.DnsRecTypeEntity type;

		[PSAXml()]
		public string src;

		[PSAXml()]
		public string dst;

		[PSAXml()]
		public string opt;

		public DnsRec()
		{ }

	}
}

#region Types definitions
namespace psadumpschema.Types
{
	/// <summary>
	/// Stores the double with ToString and reads it back with double.Parse, both using the current
	/// culture, so a value round-trips when it is written and read under the same culture.
	/// </summary>
	public class CDouble : DumpObject
	{
		public CDouble(double value) { Value = value; }
		public double Value
		{
			get {
				return double.Parse(getStrVal());
			}
			set { setStrVal(value.ToString()); }
		}
	}

	public class DnsSettingsRecursionEntity : DumpObject
	{
		public DnsSettingsRecursionEntity(DnsSettingsRecursionType value) { Value = value; }
		public DnsSettingsRecursionType Value
		{
			get {
				return (DnsSettingsRecursionType)Enum.Parse(typeof(DnsSettingsRecursionType), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}

		public static DnsSettingsRecursionEntity Parse(string Value, bool useMap)
		{
			return new DnsSettingsRecursionEntity((DnsSettingsRecursionType)ParseEnum(typeof(DnsSettingsRecursionType), typeof(DnsSettingsRecursionEntity), Value, useMap));
		}
	}

	public class SpamassassinActionTypeEntity : DumpObject
	{
		public SpamassassinActionTypeEntity(SpamassassinActionType value) { Value = value; }
		public SpamassassinActionType Value
		{
			get {
				return (SpamassassinActionType)Enum.Parse(typeof(SpamassassinActionType), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
	}

	public class RelayEntity : DumpObject
	{
		public RelayEntity(RelayType value) { Value = value; }
		public RelayType Value
		{
			get {
				return (RelayType)Enum.Parse(typeof(RelayType), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
		public static RelayEntity Parse(string Value, bool useMap)
		{
			return new RelayEntity((RelayType)ParseEnum(typeof(RelayType), typeof(RelayEntity), Value, useMap));
		}
	}
	public class OnOffStatusTypeEntity : DumpObject
	{
		public OnOffStatusTypeEntity(OnOffStatusType value) { Value = value; }
		public OnOffStatusType Value
		{
			get {
				return (OnOffStatusType)Enum.Parse(typeof(OnOffStatusType), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
	}

	public class CIpAddress : DumpObject
	{
		public CIpAddress(System.Net.IPAddress value) { Value = value; }
		public System.Net.IPAddress Value
		{
			get {
				return IPAddress.Parse(getStrVal());
			}
			set { setStrVal(value.ToString()); }
		}
	}

	/// <summary>
	/// Holds no value. writeSimpleObject recognises this type and writes no text for it, so it only
	/// marks presence through an empty element.
	/// </summary>
	public class EmptyTypeEntity : DumpObject
	{
		public EmptyTypeEntity()
		 : base()
		{
		}
	}
}
#endregion

namespace psadumpschema
{

	/// <summary>
	/// Each string in the list arrays becomes a separate element, e.g. two blacklist entries give
	/// two blacklist-member elements, each holding one entry as text.
	/// </summary>
	public class Spamassassin
	{
		[PSAXml()]
		public psadumpschema.Types.OnOffStatusTypeEntity status;

		[PSAXml("server-conf")]
		public psadumpschema.Types.CBoolean serverConf;

		[PSAXml()]
		public string hits;

		[PSAXml()]
		public psadumpschema.Types.SpamassassinActionTypeEntity action;

		[PSAXml("modify-subj")]
		public psadumpschema.Types.CBoolean modifySubj;

		[PSAXml("subj-text")]
		public string subjText;

		[PSAXml("alert-text")]
		public string alertText;

		[PSAXml("max-mail")]
		public string maxMail;

		[PSAXml("max-spam-threads")]
		public string maxSpamThreads;

		[PSAXmlElement()]
		public Content content;

		[PSAXmlElement("blacklist-member")]
		public string[] blacklistMember;

		[PSAXmlElement("whitelist-member")]
		public string[] whitelistMember;

		[PSAXmlElement("unblacklist-member")]
		public string[] unblacklistMember;

		[PSAXmlElement("unwhitelist-member")]
		public string[] unwhitelistMember;

		[PSAXmlElement("trusted-locale")]
		public string[] trustedLocale;

		[PSAXmlElement("trusted-language")]
		public string[] trustedLanguage;

		public Spamassassin()
		{ }

	}

	/// <summary>
	/// Root of the dump and also the serializer. Its own fields form the root's attributes and
	/// top-level children, and its writer methods handle every nested object.
	/// </summary>
	public class MigrationDump
	{
		[PSAXml("agent-name")]
		public string AgentName;

		[PSAXml("dump-version")]
		public string DumpVersion;

		[PSAXml("base")]
		public string Base;

		[PSAXml("content-included")]
		public psadumpschema.Types.CBoolean contentIncluded;

		[PSAXmlElement("dump-info")]
		public DumpInfo DumpInfo;

		[PSAXmlElement()]
		public Admin admin;

		[PSAXmlElement()]
		public Reseller[] reseller;

		[PSAXmlElement()]
		public Client[] client;

		[PSAXmlElement()]
		public Domain[] domain;

		[PSAXmlElement()]
		public MailUser[] mailuser;

		[PSAXmlElement()]
		public Database[] database;

		[PSAXmlElement()]
		public Phosting[] phosting;

		[PSAXmlElement()]
		public Subdomain[] subdomain;

		[PSAXmlElement()]
		public Server server;

		public MigrationDump()
		{ }

		/// <summary>
		/// Copies only the four root attributes. Child collections stay null, so the copy starts as
		/// an empty dump with the same header; a null source yields an entirely empty object.
		/// </summary>
		public MigrationDump(MigrationDump source)
		{
			if (source != null)
			{
				AgentName = source.AgentName;
				DumpVersion = source.DumpVersion;
				Base = source.Base;
				contentIncluded = source.contentIncluded;
			}
		}

		/// <summary>
		/// Serializes the whole dump when the content size total isn't needed; the size is
		/// accumulated into a local and dropped.
		/// </summary>
		public void SerializeToStream(Stream stream)
		{
			long cidSize = 0;
			writeToStream(stream, this, ref cidSize, string.Empty);
		}

		/// <summary>
		/// cidSize is added to, not reset, so a caller can carry one total across several dumps.
		/// </summary>
		public void SerializeToStream(Stream stream, ref long cidSize)
		{
			writeToStream(stream, this, ref cidSize, string.Empty);
		}

		/// <summary>
		/// startcidPath makes Cid path attributes relative: paths under it lose that prefix (see
		/// writeObject).
		/// </summary>
		public void SerializeToStream(Stream stream, ref long cidSize, string startcidPath)
		{
			writeToStream(stream, this, ref cidSize, startcidPath);
		}

		/// <summary>
		/// The writer is flushed but not closed, so the caller's stream stays open and remains the
		/// caller's to close. With objectToWrite = this, the dump's own attributes (agent-name and
		/// the rest) land on the migration-dump element itself.
		/// </summary>
		protected void writeToStream(Stream stream, object objectToWrite, ref long cidSize, string startcidPath)
		{
			XmlTextWriter xmlwriter = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
			xmlwriter.WriteStartDocument();
			xmlwriter.WriteStartElement("migration-dump");

			// Applies only when the object serialized is not this dump: the dump's dump-info is
			// then written first, ahead of that object's fields. The overloads above always pass
			// this, so from them dump-info comes out through the normal field walk.
			if(objectToWrite != this && this.DumpInfo != null)
			{
				xmlwriter.WriteStartElement("dump-info");
				writeObject(xmlwriter, this.DumpInfo, ref cidSize, startcidPath);
				xmlwriter.WriteEndElement();
			}
			writeObject(xmlwriter, objectToWrite, ref cidSize, startcidPath);

			xmlwriter.WriteEndElement();
			xmlwriter.WriteEndDocument();
			xmlwriter.Flush();
		}

		/// <summary>
		/// Text form of any attribute or text value; it relies on each value's ToString.
		/// </summary>
		private string getObjectValue(object Value)
		{
			return Value.ToString();
		}

		/// <summary>
		/// Pairs a reflected field with its PSA serialization attributes, so the attribute lookups
		/// happen once per type rather than once per object.
		/// </summary>
		private class FieldInfoEx
		{
			public readonly FieldInfo	fieldInfo;
			public readonly PSAXMLSerialize[] psaAttributes;

			public FieldInfoEx(FieldInfo fieldInfo_, PSAXMLSerialize[] psaAttributes_)
			{
				fieldInfo = fieldInfo_;
				psaAttributes = psaAttributes_;
			}

			/// <summary>
			/// Returns the first attribute of this kind, or null when the field has none.
			/// writeObject asks for each kind separately, so a field carrying several kinds is
			/// written once per kind found.
			/// </summary>
			public PSAXmlAttribute getPSAXmlAttribute()
			{
				for(int i = 0; i < psaAttributes.Length; i++)
				{
					PSAXmlAttribute attr = psaAttributes[i] as PSAXmlAttribute;
					if(attr != null) {
						return attr;
					}
				}
				return null;
			}

			public PSAXmlElement getPSAXmlElement()
			{
				for(int i = 0; i < psaAttributes.Length; i++ )
				{
					PSAXmlElement element = psaAttributes[i] as PSAXmlElement;
					if(element != null)
					{
						return element;
					}
				}
				return null;
			}

			public PSAXmlText getPSAXmlText()
			{
				for(int i = 0; i < psaAttributes.Length; i++ )
				{
					PSAXmlText element = psaAttributes[i] as PSAXmlText;
					if(element != null)
					{
						return element;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Shared cache keyed by runtime type; each entry is filled the first time that type is
		/// written and kept for the process lifetime.
		/// </summary>
		static Dictionary<Type, FieldInfoEx[]> m_typeFields = new Dictionary<Type, FieldInfoEx[]>();

		/// <summary>
		/// Type.GetFields returns public fields only, so internal and private members such as
		/// ascName and m_dumpPath are never listed. GetCustomAttributes with a type argument
		/// returns an array of that type, which is why the as-cast works; a field with no PSA
		/// attribute gets an empty array and is skipped later.
		/// </summary>
		private static FieldInfoEx[] getTypeFields(Type type)
		{
			FieldInfoEx[] fis;
			if(!m_typeFields.TryGetValue(type, out fis))
			{
				List<FieldInfoEx> list = new List<FieldInfoEx>();
				foreach(FieldInfo fi in type.GetFields())
				{
					list.Add(new FieldInfoEx(fi, fi.GetCustomAttributes(typeof(PSAXMLSerialize), true) as PSAXMLSerialize[]));
				}
				fis = list.ToArray();
				m_typeFields.Add(type, fis);
			}
			return fis;
		}

		/// <summary>
		/// Writes one object's content inside an element the caller has already opened. Attributes
		/// must come before any child element or text, so all attribute fields are handled in a
		/// first pass and elements and text in a second.
		/// </summary>
		private void writeObject(XmlWriter xmlwriter, object Object, ref long cidSize, string startcidPath)
		{
			// Non-null only for Cid objects; it gates the path trimming below.
			Cid cidObject = Object as Cid;
			FieldInfoEx[] fis = getTypeFields(Object.GetType());

			//Write attributes
			foreach(FieldInfoEx fi in fis)
			{
				PSAXmlAttribute attr = fi.getPSAXmlAttribute();
				if(attr != null)
				{
					object value = fi.fieldInfo.GetValue(Object);
					if (value != null)
					{
						string elementName = attr.Name;
						// An attribute given no name falls back to the C# field name, e.g.
						// [PSAXml()] on php_version yields a php_version attribute.
						if(elementName == null || elementName.Length == 0)
							elementName = fi.fieldInfo.Name;
					
						// Relative-path case: when a Cid's path field starts with startcidPath
						// (compared ignoring case), the prefix is cut and one leading separator
						// removed. Example: startcidPath C:\dump and path C:\dump\vhosts\a.zip
						// give vhosts\a.zip. A path equal to the prefix gives an empty attribute; a path
						// that goes on past the prefix without a separator, e.g. C:\dump2\a.zip, stays whole.
						if(cidObject != null && !string.IsNullOrEmpty(startcidPath) && fi.fieldInfo.Name=="path" &&
								value.ToString().StartsWith(startcidPath, StringComparison.OrdinalIgnoreCase) &&
								(value.ToString().Length == startcidPath.Length || Path.EndsInDirectorySeparator(startcidPath) ||
								 Path.EndsInDirectorySeparator(value.ToString().AsSpan(0, startcidPath.Length + 1))))
						{
							string newValue = value.ToString().Substring(startcidPath.Length);
							if(newValue.Length > 0)
							{
								if(newValue[0] == Path.DirectorySeparatorChar || newValue[0] == Path.AltDirectorySeparatorChar)
								{
									newValue = newValue.Substring(1);
								}
							}
							xmlwriter.WriteAttributeString(elementName, newValue);
						}
						else
						{
							xmlwriter.WriteAttributeString(elementName, getObjectValue(value));
						}
					}
				}
			}

			//Write elements
			foreach(FieldInfoEx fi in fis)
			{
				PSAXmlElement element = fi.getPSAXmlElement();				
				if(element != null)
				{
					object value = fi.fieldInfo.GetValue(Object);
					if(value != null)
					{
						string elementName = element.Name;
						if(elementName == null || elementName.Length == 0)
							elementName = fi.fieldInfo.Name;

						// Arrays expand to one element per non-null item, all using the field's
						// element name; an empty array writes nothing.
						if(value.GetType().IsArray)
						{
							foreach(object val in (System.Array)value)
							{
								if(val != null)
								{
									xmlwriter.WriteStartElement(elementName);
									writeSimpleObject(xmlwriter, val, ref cidSize, startcidPath);
									xmlwriter.WriteEndElement();
								}
							}
						}
						else
						{
							xmlwriter.WriteStartElement(elementName);
							writeSimpleObject(xmlwriter, value, ref cidSize, startcidPath);
							xmlwriter.WriteEndElement();
						}
					}
				}

				// A text-marked field becomes the character content of the current element, e.g.
				// ContentFile.Value written after its size attribute.
				PSAXmlText textAttr = fi.getPSAXmlText();
				if(textAttr != null)
				{
					object value = fi.fieldInfo.GetValue(Object);
					if(value != null)
					{
						xmlwriter.WriteString(getObjectValue(value));
					}
				}
			}
		}

		/// <summary>
		/// Writes the inside of an element for one child value, choosing by type. Value types and
		/// strings become text, wrapper types get their own attributes plus their string form as
		/// text, and any other class recurses into writeObject.
		/// </summary>
		private void writeSimpleObject(XmlWriter xmlwriter, object Object, ref long cidSize, string startcidPath)
		{
			// Every Content reached this way anywhere in the tree adds its file sizes to the
			// running total before its own fields are written.
			Content content = Object as Content;
			if(content != null)
			{
				cidSize += content.getContentSize();
			}

			if (Object.GetType().IsValueType)
			{
				xmlwriter.WriteString(Object.ToString());
				return;
			}
			else if (Object is DumpObject)
			{
				writeObject(xmlwriter, Object, ref cidSize, startcidPath);
				// After the wrapper's own attributes, its ToString becomes the element text.
				// EmptyTypeEntity and empty strings are skipped, so marker elements stay empty.
				if (!(Object is EmptyTypeEntity) && !String.IsNullOrEmpty(Object.ToString()))
				{
					xmlwriter.WriteString(Object.ToString());
				}
				return;
			}
			else if(Object is string)
			{
				xmlwriter.WriteString(Object.ToString());
				return;
			}

			writeObject(xmlwriter, Object, ref cidSize, startcidPath);
		}

		/// <summary>
		/// Private, so the reflection-based writer never emits it; DumpPath is plain accessors over
		/// it.
		/// </summary>
		string m_dumpPath;
		public string DumpPath
		{
			get { return m_dumpPath; }
			set { m_dumpPath = value; }
		}

	}

	public class Permission
	{
		[PSAXml()]
		public psadumpschema.Types.PermissionNameEntity name;

		[PSAXml()]
		public psadumpschema.Types.PermissionValueEntity value;

		public Permission()
		{ }

	}

	/// <summary>
	/// ipType and ipAddress are marked as elements, so an Ip is written as two child elements
	/// rather than attributes.
	/// </summary>
	public class Ip
	{
		[PSAXmlElement("ip-type")]
		public psadumpschema.Types.IpTypeEntity ipType;

		[PSAXmlElement("ip-address")]
		public psadumpschema.Types.CIpAddress ipAddress;

		public Ip()
		{ }

	}

	public class IpPool
	{
		[PSAXmlElement("ip")]
		public Ip[] ip;

		public IpPool()
		{ }

	}

	public class SystemIp
	{
		[PSAXml()]
		public string certificate;

		[PSAXml()]
		public psadumpschema.Types.CBoolean ftps;

		[PSAXmlElement()]
		public Ip ip;

		[PSAXmlElement("ip-netmask")]
		public string ipNetmask;

		[PSAXmlElement("ip-interface")]
		public string ipInterface;

		public SystemIp()
		{ }

	}

	public class Custombutton
	{
		[PSAXml()]
		public string url;

		[PSAXml()]
		public string text;

		[PSAXml("sort-priority")]
		public String sortPriority;

		[PSAXml("interface-place")]
		public psadumpschema.Types.InterfacePlaceTypeEntity interfacePlace;

		[PSAXml()]
		public string conhelp;

		[PSAXml("open-in-same-frame")]
		public psadumpschema.Types.CBoolean openInSameFrame;

		[PSAXml("visible-to-sublogins")]
		public psadumpschema.Types.CBoolean visibleToSublogins;

		[PSAXmlElement()]
		public Content content;

		[PSAXmlElement("url-option")]
		public UrlOption[] urlOption;

		public Custombutton()
		{ }
	}

	/// <summary>
	/// The only constructor takes the enum and wraps it, so every UrlOption is created with a name.
	/// </summary>
	public class UrlOption
	{
		[PSAXml()]
		public psadumpschema.Types.UrlOptionNameEntity name;

		public UrlOption(psadumpschema.Types.UrlOptionName name)
		{
			this.name = new psadumpschema.Types.UrlOptionNameEntity(name);
		}
	}
}

#region Types definitions
namespace psadumpschema.Types
{
	/// <summary>
	/// Names are listed in pairs, an underscore form followed by its hyphen form.
	/// </summary>
	[PSAXmlMap(new string[16] { "domain_id", "domain-id", "domain_name", "domain-name", "ftp_login", "ftp-login",
            "ftp_password", "ftp-password", "client_id", "client-id", "client_company_name", "client-company-name",
            "client_contact_name", "client-contact-name", "client_email", "client-email" })]
	public class UrlOptionNameEntity : DumpObject
	{
		public UrlOptionNameEntity(UrlOptionName value) { Value = value; }
		public UrlOptionName Value
		{
			get {
				return (UrlOptionName)Enum.Parse(typeof(UrlOptionName), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
	}

	public class IpTypeEntity : DumpObject
	{
		public IpTypeEntity(IpType value) { Value = value; }
		public IpType Value
		{
			get {
				return (IpType)Enum.Parse(typeof(IpType), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
		public static IpTypeEntity Parse(string Value, bool useMap)
		{
			return new IpTypeEntity((IpType)ParseEnum(typeof(IpType), typeof(IpTypeEntity), Value, useMap));
		}
	}
}
#endregion

namespace psadumpschema
{
	/// <summary>
	/// Has no access modifier and so is internal. ObjectNotFoundException derives from it, so
	/// callers can catch either the specific or the general type.
	/// </summary>
	class PSADumpSchemaException : Exception
	{
		public PSADumpSchemaException(string message)
		 : base(message)
		{ }
	}

	internal class ObjectNotFoundException : PSADumpSchemaException
	{
		public ObjectNotFoundException(string message)
		 : base(message)
		{ }
	}

	public class DbServer
	{
		[PSAXml()]
		public psadumpschema.Types.DatabaseTypeEntity type;

		[PSAXml("default")]
		public psadumpschema.Types.CBoolean Default;

		[PSAXmlElement()]
		public string host;

		[PSAXmlElement()]
		public string port;

		[PSAXmlElement("db-admin")]
		public DbAdmin dbAdmin;

		public DbServer()
		{ }
	}

	public class DbAdmin
	{
		[PSAXml()]
		public string name;

		[PSAXmlElement()]
		public psadumpschema.Types.Password password;

		public DbAdmin()
		{ }
	}

	/// <summary>
	/// Holds the content archives of one owner. writeSimpleObject calls getContentSize each time a
	/// Content is serialized.
	/// </summary>
	public class Content
	{
		[PSAXmlElement()]
		public Cid[] cid;

		/// <summary>
		/// Sums the size attribute of every content file of the non-referrer cids. Referrer cids
		/// share their file list with the cid they point to, so counting them would count the same
		/// files twice. Example: a cid with files of 100 and 50 plus a referrer made from it by
		/// GetRefCid gives 150. Files without a size add nothing.
		/// </summary>
		public long getContentSize()
		{
			long size = 0;
			if (cid != null && cid.Length > 0)
			{

				for(int i=0; i < cid.Length; i ++)
				{
					Cid oneCid = cid[i];
					if (oneCid.ContentFile != null)
					{
						if (oneCid.referrer == null || !oneCid.referrer.Value)
						{
							for (int j = 0; j < oneCid.ContentFile.Length; j++)
							{
								ContentFile contentFile = oneCid.ContentFile[j];
								if (contentFile.size != null)
								{
									size += contentFile.size.Value;
								}
							}
						}
					}
				}
			}
			return size;
		}

		public Content()
		{ }
	}

	public class Cid
	{
		[PSAXml()]
		public psadumpschema.Types.CidTypeEntity type;

		[PSAXml()]
		public string path;

		[PSAXml("unpacksize")]
		public psadumpschema.Types.CLong UnpackSize;

		[PSAXml()]
		public psadumpschema.Types.CBoolean referrer;

		[PSAXml()]
		public string offset;

		[PSAXmlElement("content-file")]
		public ContentFile[] ContentFile;

		/// <summary>
		/// Builds a referrer to this cid. It copies path and unpack size and reuses the same
		/// ContentFile array, sets the given type and referrer=true, and takes the offset from the
		/// argument rather than this cid.
		/// </summary>
		public Cid GetRefCid(psadumpschema.Types.CidType type, string offset)
		{
			Cid refCid = new Cid();
			refCid.path = path;
			refCid.UnpackSize = UnpackSize;
			refCid.ContentFile = ContentFile;
			refCid.type = new psadumpschema.Types.CidTypeEntity(type);
			refCid.referrer = new psadumpschema.Types.CBoolean(true);
			// Leading slashes and backslashes are all stripped, e.g. "/\data/x" becomes "data/x";
			// a null or empty offset is kept as given.
			if( !string.IsNullOrEmpty(offset) ) {
				while ( offset.StartsWith("/") || offset.StartsWith("\\") ) {
					offset = offset.Substring(1);
				}
			}
			refCid.offset = offset;
			return refCid;
		}

		/// <summary>
		/// Text for display: path and type as path[type] (empty brackets when type is null), then
		/// each file's ToString in single quotes, joined by commas.
		/// </summary>
		public string str()
		{
			string rc = string.Format("{0}[{1}]", path, type==null?string.Empty:type.Value.ToString());
			if (ContentFile != null)
			{
				string sep = string.Empty;
				foreach(ContentFile oneFile in ContentFile)
				{
					rc += sep;
					rc += string.Format("'{0}'", oneFile);
					sep = ",";
				}
			}
			return rc;
		}

		public Cid()
		{ }
	}

	/// <summary>
	/// The size field is written as an attribute in the first pass and Value as the element's text
	/// in the second.
	/// </summary>
	public class ContentFile
	{
		[PSAXml()]
		public psadumpschema.Types.CLong size;

		[PSAXmlText()]
		public string Value;

		public ContentFile()
		{ }
	}

}

#region Types definitions
namespace psadumpschema.Types
{
	public class PInfoNameEntity : DumpObject
	{
		public PInfoNameEntity(PInfoName value) { Value = value; }
		public PInfoName Value
		{
			get {
				return (PInfoName)Enum.Parse(typeof(PInfoName), getStrVal(), false);
			}
			set { setStrVal(value.ToString()); }
		}
		public static PInfoNameEntity Parse(string Value, bool useMap)
		{
			return new PInfoNameEntity((PInfoName)ParseEnum(typeof(PInfoName), typeof(PInfoNameEntity), Value, useMap));
		}
	}

	/// <summary>
	/// Stores lower-case "true" or "false", the form XML booleans use; bool.Parse reads either case
	/// back.
	/// </summary>
	public class CBoolean : DumpObject
	{
		/// <summary>
		/// Lenient form: null or unparsable text falls back to defaultValue, e.g. ("yes", true)
		/// gives true and ("False", true) gives false.
		/// </summary>
		public CBoolean(string value, bool defaultValue)
		{
			bool res;
			if (value == null || !bool.TryParse(value, out res))
				res = defaultValue;
			Value = res;
		}

		/// <summary>
		/// Strict form: bool.Parse throws on null or on text other than true or false in any case.
		/// </summary>
		public CBoolean(string value)
		{
			Value = bool.Parse(value);
		}

		public CBoolean(bool value)
		{
			Value = value;
		}

		public bool Value
		{
			get {
				return bool.Parse(getStrVal());
			}
			set { setStrVal(value.ToString().ToLower()); }
		}
	}
}
#endregion

namespace psadumpschema
{

	/// <summary>
	/// The limit's name is written as an attribute; the constructor's text is passed to the base
	/// text wrapper.
	/// </summary>
	public class Limit : psadumpschema.Types.TextTypeEntity
	{
		[PSAXml()]
		public psadumpschema.Types.LimitNameEntity name;
		public Limit(String Value)
			: base(Value)
		{
		}
	}

	/// <summary>
	/// Description of the source system; when MigrationDump writes an object other than itself,
	/// this is emitted first under dump-info.
	/// </summary>
	public class DumpInfo
	{
		[PSAXmlElement()]
		public string description;

		[PSAXmlElement("os-description")]
		public OsDescription OsDescription;

		[PSAXmlElement("host-description")]
		public HostDescription HostDescription;

		[PSAXmlElement("cp-description")]
		public CpDescription CpDescription;

		public DumpInfo()
		{ }

	}

	public class OsDescription
	{
		[PSAXml()]
		public psadumpschema.Types.OsDescriptionEntity type;

		[PSAXml()]
		public string version;

		public OsDescription()
		{ }

	}

	public class HostDescription
	{
		[PSAXml("netbios-name")]
		public string NetbiosName;

		public HostDescription()
		{ }

	}

	public class CpDescription
	{
		[PSAXml()]
		public string type;

		[PSAXml("db-version")]
		public string DbVersion;

		[PSAXml()]
		public string version;

		[PSAXmlElement("directories")]
		public Directories Directories;

		public CpDescription()
		{ }

	}

	/// <summary>
	/// These attribute names are written with underscores (product_data, product_root), unlike the
	/// hyphenated names elsewhere, so the XML uses exactly these spellings.
	/// </summary>
	public class Directories
	{
		[PSAXml()]
		public string vhosts;

		[PSAXml("product_data")]
		public string ProductData;

		[PSAXml("product_root")]
		public string ProductRoot;

		public Directories()
		{ }

	}

	/// <summary>
	/// Hidden referrers are repeated text elements; group referrers are repeated nested elements.
	/// </summary>
	public class Webalizer
	{
		[PSAXml("hide-direct-referrer")]
		public psadumpschema.Types.CBoolean hideDirectReferrer;

		[PSAXmlElement("webalizer-hidden-referrer")]
		public string[] webalizerHiddenReferrer;

		[PSAXmlElement("webalizer-group-referrer")]
		public WebalizerGroupReferrer[] webalizerGroupReferrer;

		public Webalizer()
		{ }

	}
}
