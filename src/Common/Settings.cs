/*
 * Reads the company's name, VAT number, address, phone and email from appSettings on every access,
 * with no caching, so a missing key yields null.
 */
using System.Configuration;

namespace Common
{
    /// <summary>
    /// The company's details, from the appSettings of Web.config.
    /// </summary>
    public static class Settings
    {
        public static string CompanyName { get { return ConfigurationManager.AppSettings["CompanyName"]; } }

        public static string CompanyVatNumber { get { return ConfigurationManager.AppSettings["CompanyVatNumber"]; } }

        public static string CompanyAddress { get { return ConfigurationManager.AppSettings["CompanyAddress"]; } }

        public static string CompanyPhone { get { return ConfigurationManager.AppSettings["CompanyPhone"]; } }

        public static string CompanyEmail { get { return ConfigurationManager.AppSettings["CompanyEmail"]; } }
    }
}
