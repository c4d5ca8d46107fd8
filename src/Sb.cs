/*
 * Describes site-builder links: SbReseller ties a reseller to its site-builder login and id,
 * SbDomain ties a domain to a site and its owner, and SbConfig lists server-level name and value
 * pairs. All identifiers are kept as plain strings.
 */
namespace psadumpschema
{
    public class SbReseller
    {
        [PSAXml()]
            public Types.CBoolean enabled;

        [PSAXmlElement()]
            public Content content;

        [PSAXmlElement("sb-client-login")]
            public string sbClientLogin;

        [PSAXmlElement("sb-reseller-id")]
            public string sbResellerId;
    }

    public class SbDomain
    {
        [PSAXml()]
            public Types.CBoolean enabled;

        [PSAXmlElement("sb-site-id")]
            public string sbSiteId;

        [PSAXmlElement("sb-siteowner-id")]
            public string sbSiteownerId;

        [PSAXmlElement("sb-siteowner-login")]
            public string sbSiteownerLogin;
    }


    public class SbConfig
    {
        [PSAXmlElement("sb-param")]
            public SbParam[] sbParam;
    }

    public class SbParam
    {
        [PSAXmlElement("sb-param-name")]
            public string sbParamName;

        [PSAXmlElement("sb-param-value")]
            public string sbParamValue;
    }
}
