/*
 * Describes a mail redirect and the autoresponder settings of a mail user. The classes derived
 * from TextTypeEntity carry a text value alongside their attribute fields and can be built only
 * from that string. MailAutoresponderAttach names one file and serves both the list in
 * MailAutoresponders and each single MailAutoresponder.
 */
namespace psadumpschema
{
    public class MailRedirect : Types.TextTypeEntity
    {
        [PSAXml()]
            public Types.CBoolean enabled;

        /// <summary>
        /// The redirect text goes to the base, which stores it, and enabled stays null.
        /// </summary>
        public MailRedirect(string Value) : base(Value) { }
    }

    public class MailAutoresponders
    {
        [PSAXml()]
            public Types.CBoolean enabled;

        [PSAXmlElement()]
            public Content content;

        [PSAXmlElement()]
            public MailAutoresponderAttach[] attach;

        [PSAXmlElement()]
            public MailAutoresponder[] autoresponder;
    }

    public class MailAutoresponderAttach
    {
        [PSAXml()]
            public string file;
    }

    public class MailAutoresponder
    {
        [PSAXml()]
            public string name;

        /// <summary>
        /// status uses OnOffStatusTypeEntity, unlike the CBoolean enabled flags elsewhere in this
        /// file.
        /// </summary>
        [PSAXml()]
            public Types.OnOffStatusTypeEntity status;

        [PSAXml()]
            public string require;

        [PSAXml()]
            public string subject;

        [PSAXml()]
            public string replyto;

        [PSAXml()]
            public string redirect;

        [PSAXml("content-type")]
            public string contentType;

        [PSAXmlElement()]
            public MailAutoresponderText text;

        [PSAXmlElement("autoresponder-limit")]
            public MailAutoresponderLimit[] autoresponderLimit;

        [PSAXmlElement()]
            public MailAutoresponderAttach[] attach;
    }

    public class MailAutoresponderText : Types.TextTypeEntity
    {
        [PSAXml()]
            public string charset;

        public MailAutoresponderText(string Value) : base(Value) { }
    }

    public class MailAutoresponderLimit : Types.TextTypeEntity
    {
        [PSAXml()]
            public Types.MailAutoresponderLimitNameEntity name;

        public MailAutoresponderLimit(string Value) : base(Value) { }
    }
}
