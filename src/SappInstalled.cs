/*
 * Describes installed site applications and their pools. SappInstalled holds one installation with
 * its package spec, parameters, databases, buttons and install directory, while ApplicationVault
 * groups server-wide pools of packages, items and licenses. SappSpec is shared by installed
 * applications and pool items, so its fields describe both. SAppPool and SAppItemsPool each list
 * SAppItem under the sapp-item name; a reseller's sapp-pool uses the first, and the vault uses the
 * second.
 */
namespace psadumpschema
{
    public class SappInstalled
    {
        [PSAXmlElement()]
            public Content content;

        [PSAXmlElement("sapp-spec")]
            public SappSpec sappSpec;

        [PSAXmlElement("sapp-param")]
            public SappParam[] sappParam;

        [PSAXmlElement()]
            public Database[] database;

        [PSAXmlElement("custom-button")]
            public Custombutton[] customButton;

        [PSAXmlElement("sapp-installdir")]
            public SappInstalldir sappInstalldir;
    }

    public class SappSpec
    {
        [PSAXmlElement("sapp-name")]
            public string sappName;

        [PSAXmlElement("sapp-version")]
            public string sappVersion;

        [PSAXmlElement("sapp-release")]
            public string sappRelease;

        /// <summary>
        /// The description uses EncodingElementEntity, as do parameter names and values, rather
        /// than plain strings.
        /// </summary>
        [PSAXmlElement("sapp-description")]
            public Types.EncodingElementEntity sappDescription;

        /// <summary>
        /// Commercial and integrated are EmptyTypeEntity elements rather than CBoolean values.
        /// </summary>
        [PSAXmlElement("sapp-commercial")]
            public Types.EmptyTypeEntity sappCommercial;

        [PSAXmlElement("sapp-integrated")]
            public Types.EmptyTypeEntity sappIntegrated;
    }

    /// <summary>
    /// One parameter, with name and value each wrapped as an EncodingElementEntity; parameters
    /// repeat within an installation.
    /// </summary>
    public class SappParam
    {
        [PSAXmlElement("sapp-param-name")]
            public Types.EncodingElementEntity sappParamName;

        [PSAXmlElement("sapp-param-value")]
            public Types.EncodingElementEntity sappParamValue;
    }

    public class SappInstalldir
    {
        [PSAXmlElement("sapp-prefix")]
            public string sappPrefix;

        [PSAXmlElement("sapp-ssl")]
            public Types.EmptyTypeEntity sappSsl;
    }

    public class SAppPool
    {
        [PSAXmlElement("sapp-item")]
            public SAppItem[] sappItem;
    }

    /// <summary>
    /// Holds the enabled flag, spec and licensing details of one application item; instancesLimit
    /// and shared are raw strings, not parsed numbers or flags.
    /// </summary>
    public class SAppItem
    {
        [PSAXml()]
            public Types.CBoolean enabled;

        [PSAXmlElement("sapp-spec")]
            public SappSpec sappSpec;

        [PSAXmlElement("license-type")]
            public string licenseType;

        [PSAXmlElement()]
            public string shared;

        [PSAXmlElement()]
            public string description;
        
        [PSAXmlElement("instances-limit")]
            public string instancesLimit;
    }

    public class ApplicationVault
    {
        [PSAXmlElement("sapp-packages-pool")]
            public SAppPackagesPool sappPackagesPool;

        [PSAXmlElement("sapp-items-pool")]
            public SAppItemsPool sappItemsPool;

        [PSAXmlElement("sapp-licenses-pool")]
            public SAppLicensesPool sappLicensesPool;
    }

    public class SAppPackagesPool
    {
        [PSAXmlElement("sapp-package")]
            public SAppPackage[] sappPackage;
    }

    /// <summary>
    /// A package pairs its content with name, version and release, the same three identifiers found
    /// in SappSpec but stored directly on the package.
    /// </summary>
    public class SAppPackage
    {
        [PSAXmlElement()]
            public Content content;

        [PSAXmlElement("sapp-name")]
            public string sappName;

        [PSAXmlElement("sapp-version")]
            public string sappVersion;

        [PSAXmlElement("sapp-release")]
            public string sappRelease;
    }

    public class SAppItemsPool
    {
        [PSAXmlElement("sapp-item")]
            public SAppItem[] sappItem;
    }

    public class SAppLicensesPool
    {
        [PSAXmlElement("sapp-license")]
            public SAppLicense[] sappLicense;
    }

    public class SAppLicense
    {
        [PSAXmlElement("key-number")]
            public string keyNumber;

        [PSAXmlElement("license-type")]
            public string licenseType;

        [PSAXmlElement("license-text")]
            public string licenseText;
    }
}
