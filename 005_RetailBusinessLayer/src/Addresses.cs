/*
 * Holds one postal address as seven string properties, each a plain get and set over a private
 * field, with [Serializable] on the class so an instance can be serialized as a whole; no part of
 * the address is formatted or validated.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using Retail.Object;
namespace Retail.BusinessLayer
{
    [Serializable]
    public class Addresses
    {
        /// <summary>
        /// Every field starts as string.Empty, so a new address reads as blank in each part rather
        /// than null; the setters accept null and store it unchanged.
        /// </summary>
        private string m_POSTCODE = string.Empty;
        public string POSTCODE
        {
            get { return m_POSTCODE; }
            set { m_POSTCODE = value; }
        }

        private string m_Address1 = string.Empty;
        public string Address1
        {
            get { return m_Address1; }
            set { m_Address1 = value; }
        }

        private string m_Address2 = string.Empty;
        public string Address2
        {
            get { return m_Address2; }
            set { m_Address2 = value; }
        }

        private string m_UnitNo = string.Empty;
        public string UnitNo
        {
            get { return m_UnitNo; }
            set { m_UnitNo = value; }
        }

        private string m_City = string.Empty;
        public string City
        {
            get { return m_City; }
            set { m_City = value; }
        }

        private string m_State = string.Empty;
        public string State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        private string m_Country = string.Empty;
        public string Country
        {
            get { return m_Country; }
            set { m_Country = value; }
        }
    }
}
