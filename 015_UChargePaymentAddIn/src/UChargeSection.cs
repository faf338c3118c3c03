/*
 * Typed configuration section for the UCharge add-in. Each property stores its value through the
 * ConfigurationSection indexer, so the string key in each getter and setter must match its
 * ConfigurationProperty name exactly. All eight attributes are optional: the four strings default
 * to empty and the four flags default to false.
 */
using System;
using System.Configuration;
using System.Xml.Serialization;

namespace UChargePaymentAddIn
{
    [Serializable()]
    public class UChargeSection : System.Configuration.ConfigurationSection
    {
        /// <summary>
        /// Attribute names are case-sensitive, so the XML must spell userID, mID, serverURL and the
        /// rest exactly as declared.
        /// </summary>
        [ConfigurationProperty("userID", DefaultValue = "", IsRequired = false)]
        public string UserID
        {
            get
            { return (string)this["userID"]; }
            set
            { this["userID"] = value; }
        }

        [ConfigurationProperty("password", DefaultValue = "", IsRequired = false)]
        public string Password
        {
            get
            { return (string)this["password"]; }
            set
            { this["password"] = value; }
        }

        [ConfigurationProperty("mID", DefaultValue = "", IsRequired = false)]
        public string MID
        {
            get
            { return (string)this["mID"]; }
            set
            { this["mID"] = value; }
        }

        [ConfigurationProperty("serverURL", DefaultValue = "", IsRequired = false)]
        public string ServerURL
        {
            get
            { return (string)this["serverURL"]; }
            set
            { this["serverURL"] = value; }
        }

        /// <summary>
        /// The flag defaults are given as the text "false", which the configuration system converts
        /// to bool, so reading a flag whose attribute is absent returns false.
        /// </summary>
        [ConfigurationProperty("useDebit", DefaultValue = "false", IsRequired = false)]
        public bool UseDebit
        {
            get
            { return (bool)this["useDebit"]; }
            set
            { this["useDebit"] = value; }
        }

        [ConfigurationProperty("useEBT", DefaultValue = "false", IsRequired = false)]
        public bool UseEBT
        {
            get
            { return (bool)this["useEBT"]; }
            set
            { this["useEBT"] = value; }
        }

        /// <summary>
        /// UChargeProcessorLogic reads its UserID and Password from appSettings keys, not from this
        /// section.
        /// </summary>
        [ConfigurationProperty("useBuiltInPinPad", DefaultValue = "false", IsRequired = false)]
        public bool UseBuiltInPinPad
        {
            get
            { return (bool)this["useBuiltInPinPad"]; }
            set
            { this["useBuiltInPinPad"] = value; }
        }

        [ConfigurationProperty("useSystemProxy", DefaultValue = "false", IsRequired = false)]
        public bool UseSystemProxy
        {
            get
            { return (bool)this["useSystemProxy"]; }
            set
            { this["useSystemProxy"] = value; }
        }
    }
}
