/*
 * Works out the date ordering for a company from a country code.
 * GetCountryDateTimeFormatByCompanyID takes the country string from the address in the settings
 * built by Settings.Factory and passes it to MapCountryToDateTimeFormat. That method parses the
 * string into the Country enum and returns month-day-year, day-month-year or year-month-day from
 * three fixed groups of codes. A null string, a string that is not a Country member name, or a
 * member outside the three groups gets day-month-year. The class derives from DALBase and
 * implements ICompanyDataAccess.
 */
using System.Collections.Generic;

using Encore.DAL.Interface.ProductSupport;
using Encore.DataContainers;
using Encore.DataContainers.BusinessUnits;
using Encore.SqlServer.Contract;

using Zentevik.Obtedex.TherapyDataContainers.DeviceMessaging;
using EncoreLite.DAL;
using EncoreLite.DataContainers;

namespace Encore.DAL.SQLServer.ProductSupport
{
    public class CompanyDataAccess : DALBase, ICompanyDataAccess
    {
        public void ActivateCompany(int id)
        {
            throw new System.NotImplementedException();
        }

        public void DeactivateCompany(int id)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<Company> GetAllCompanies()
        {
            throw new System.NotImplementedException();
        }

        public Company GetCompany(int id)
        {
            throw new System.NotImplementedException();
        }

        public IList<CountryData> GetInstanceCountries()
        {
            throw new System.NotImplementedException();
        }

        public void RemoveCompaniesBiLevelTrialCanidates(int companyID)
        {
            throw new System.NotImplementedException();
        }


        public IEnumerable<CompanySearchView> SearchCompaniesByCompanyName(string name)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CompanySearchView> SearchCompaniesByOfficePostalCode(string postalCode)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CompanySearchView> SearchCompaniesByShipToCompanyID(string id)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CompanySearchView> SearchCompaniesBySoldToCompanyID(string id)
        {
            throw new System.NotImplementedException();
        }

        public IEnumerable<CompanySearchView> SearchCompaniesByUserName(string username)
        {
            throw new System.NotImplementedException();
        }

        public void UpdateCompany(Company company)
        {
            throw new System.NotImplementedException();
        }

        public DateTimeFormat GetCountryDateTimeFormatByCompanyID(int companyID)
        {
            var settings = Settings.Factory();
            // Settings.Factory is called again on every call, so the result follows whatever
            // country the settings hold at that moment. A null country is accepted and yields Dmy.
            return MapCountryToDateTimeFormat(settings.Data.Address.Country);
        }

        /// <summary>
        /// The lookup is case-sensitive. Enum.IsDefined with a string matches only exact member
        /// names, so "USA" gives Mdy, while "usa" or " USA" fails the check and returns the Dmy
        /// default without throwing. The IsDefined test keeps Enum.Parse from throwing
        /// ArgumentException on an unknown name. The null test comes first because Enum.IsDefined
        /// throws ArgumentNullException when given null.
        /// </summary>
        internal DateTimeFormat MapCountryToDateTimeFormat(string country)
        {
            if (country != null && System.Enum.IsDefined(typeof(Country), country))
            {
                var c = (Country) System.Enum.Parse(typeof(Country), country);
                // A Country member that appears in none of the three case groups leaves the switch
                // and reaches the Dmy return at the end of the method.
                switch (c)
                {
                    // Month-day-year group. For example, "PHL" parses to Country.PHL and returns
                    // DateTimeFormat.Mdy.
                    case Country.AZE:
                    case Country.FSM:
                    case Country.PLW:
                    case Country.PHL:
                    case Country.USA:
                        return DateTimeFormat.Mdy;
                    // Day-month-year group. These cases return the same value as the final
                    // fallback, so taking a code out of this list would not change its result.
                    // Moving a code to another group would change it.
                    case Country.ALB:
                    case Country.DZA:
                    case Country.ARG:
                    case Country.AUS:
                    case Country.BGD:
                    case Country.ARM:
                    case Country.BRB:
                    case Country.BEL:
                    case Country.BOL:
                    case Country.BRA:
                    case Country.BLZ:
                    case Country.BGR:
                    case Country.BLR:
                    case Country.CHL:
                    case Country.COL:
                    case Country.HRV:
                    case Country.CYP:
                    case Country.CZE:
                    case Country.DMA:
                    case Country.DOM:
                    case Country.ECU:
                    case Country.SLV:
                    case Country.EST:
                    case Country.FIN:
                    case Country.FRA:
                    case Country.GEO:
                    case Country.GRC:
                    case Country.GRL:
                    case Country.GRD:
                    case Country.GUY:
                    case Country.HKG:
                    case Country.ISL:
                    case Country.IND:
                    case Country.IDN:
                    case Country.IRQ:
                    case Country.IRL:
                    case Country.ISR:
                    case Country.ITA:
                    case Country.JAM:
                    case Country.KAZ:
                    case Country.KEN:
                    case Country.KGZ:
                    case Country.LVA:
                    case Country.LIE:
                    case Country.LUX:
                    case Country.MYS:
                    case Country.MDV:
                    case Country.MEX:
                    case Country.MNE:
                    case Country.NLD:
                    case Country.NZL:
                    case Country.NGA:
                    case Country.NOR:
                    case Country.PAK:
                    case Country.PRY:
                    case Country.PER:
                    case Country.POL:
                    case Country.PRT:
                    case Country.ROU:
                    case Country.RUS:
                    case Country.KNA:
                    case Country.VCT:
                    case Country.SAU:
                    case Country.SRB:
                    case Country.SGP:
                    case Country.SVK:
                    case Country.VNM:
                    case Country.SVN:
                    case Country.ESP:
                    case Country.SDN:
                    case Country.CHE:
                    case Country.TJK:
                    case Country.THA:
                    case Country.TTO:
                    case Country.ARE:
                    case Country.TUR:
                    case Country.TKM:
                    case Country.UKR:
                    case Country.MKD:
                    case Country.GBR:
                    case Country.URY:
                    case Country.UZB:
                    case Country.VEN:
                        return DateTimeFormat.Dmy;
                    // Year-month-day group. For example, "JPN" or "DEU" returns
                    // DateTimeFormat.Ymd, and "CAN" also lands here rather than with USA.
                    case Country.AFG:
                    case Country.AUT:
                    case Country.BHR:
                    case Country.BIH:
                    case Country.BRN:
                    case Country.MMR:
                    case Country.KHM:
                    case Country.CAN:
                    case Country.LKA:
                    case Country.CHN:
                    case Country.TWN:
                    case Country.CRI:
                    case Country.ETH:
                    case Country.DEU:
                    case Country.GTM:
                    case Country.HND:
                    case Country.HUN:
                    case Country.IRN:
                    case Country.JPN:
                    case Country.JOR:
                    case Country.PRK:
                    case Country.KOR:
                    case Country.KWT:
                    case Country.LAO:
                    case Country.LBN:
                    case Country.LBY:
                    case Country.LTU:
                    case Country.MAC:
                    case Country.MLT:
                    case Country.MCO:
                    case Country.MNG:
                    case Country.MDA:
                    case Country.MAR:
                    case Country.OMN:
                    case Country.NPL:
                    case Country.NIC:
                    case Country.PAN:
                    case Country.QAT:
                    case Country.ZAF:
                    case Country.ZWE:
                    case Country.SUR:
                    case Country.SWE:
                    case Country.SYR:
                    case Country.TUN:
                    case Country.EGY:
                    case Country.YEM:
                        return DateTimeFormat.Ymd;
                }
            }

            // Fallback for a null string, an unrecognised name, and any Country member not handled
            // by a case above.
            return DateTimeFormat.Dmy;
        }
    }
}
