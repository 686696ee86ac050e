/*
 * Builds one fixed set of shop contact details (phone, email, web page, name and postal address)
 * from a country code given to the constructor. The constructor sets all five properties in one
 * switch branch, and the setters are private, so the values cannot change after construction.
 * Callers read the properties directly; there is no other behaviour.
 */
namespace Selderex.Data
{
    /// <summary>
    /// Holds information about the current shop to contact for specific actions.
    /// </summary>
    public class ContactInformation
    {
        #region Properties

        /// <summary>
        /// Gets the phone number for e.g. application error messages.
        /// </summary>
        public string Phone
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the email for e.g. contact via email. 
        /// </summary>
        public string EMail
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the web page.
        /// </summary>
        public string WebPage
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the address.
        /// </summary>
        public string Address
        {
            get;
            private set;
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Each branch assigns all five properties, so no property is left null whatever code is
        /// passed. Matching is exact and case-sensitive: "de" selects the first branch, but "DE" or
        /// "de-DE" do not and fall through to the default.
        /// </summary>
        public ContactInformation(string countryCode)
        {
            switch (countryCode)
            {
                case "de":
                    {
                        Phone = "+49 0000 0000 00";
                        EMail = "sales@lightvendor-de.example";
                        WebPage = "www.lightvendor-de.example";
                        Name = "Sample Lighting GmbH";
                        // The address holds its lines separated by "\n" and not by a platform line
                        // break, so any display must handle that newline itself.
                        Address = "Sample Street 1\nDE-00000 Sampletown";
                    }
                    break;
                case "at":
                    {
                        Phone = "+43 0000 000 00";
                        EMail = "sales@lightvendor-at.example";
                        WebPage = "www.lightvendor-at.example";
                        Name = "Sample Lighting Austria GmbH";
                        Address = "PO Box\nAT-0000 Sampletown";
                    }
                    break;
                case "pl":
                    {
                        Phone = "+48 000 00 00 00";
                        EMail = "info@lightvendor-pl.example";
                        WebPage = "www.lightvendor-pl.example";
                        Name = "Sample Lighting Poland Sp. z.o.o.";
                        Address = "Sample Street 1\nPL-00-000 Sampletown";
                    }
                    break;
                // Catches every other code, including null, an empty string and any unlisted
                // country, so an unknown code still yields complete details rather than an error.
                default:
                    {
                        Phone = "+41 00 000 00 00";
                        EMail = "info@lightvendor-ch.example";
                        WebPage = "www.lightvendor-ch.example";
                        Name = "Sample Lighting AG";
                        Address = "Sample Street 1\nCH-0000 Sampletown";
                    }
                    break;
            }
        }
        
        #endregion
    }
}
