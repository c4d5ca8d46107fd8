/*
 * Describes a Tomcat section: its status and a repeated webapp entry, each with a name, content
 * and status.
 */
namespace psadumpschema
{
    public class Tomcat
    {
        [PSAXmlElement()]
            public Status status;

        [PSAXmlElement()]
            public WebApp[] webapp;
    }

    public class WebApp
    {
        [PSAXml()]
            public string name;

        [PSAXmlElement()]
            public Content content;

        [PSAXmlElement()]
            public Status status;
    }
}
