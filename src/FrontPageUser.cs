/*
 * Describes FrontPage users: a repeated frontpageuser entry, each with a name and a system user.
 */
namespace psadumpschema
{
    public class FrontPageUser
    {
        [PSAXml()]
            public string name;

        [PSAXmlElement()]
        public SysUser sysuser;
    }

    public class FrontPageUsers
    {
        [PSAXmlElement()]
            public FrontPageUser[] frontpageuser;
    }


}
