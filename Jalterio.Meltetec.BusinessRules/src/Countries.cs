using System.Data;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// Reads the list of countries.
    /// </summary>
    public class Countries
    {
        private Country[] countries;
        private Jalterio.Meltetec.DataAccess.Country dataCountries = new Jalterio.Meltetec.DataAccess.Country();

        public Countries()
        {
            DataSet D = dataCountries.SelectCountries();
            // The array is sized from the row count, and each row's position gives its index.
            countries = new Country[D.Tables[0].Rows.Count];
            foreach (DataRow R in D.Tables[0].Rows)
            {
                int i = D.Tables[0].Rows.IndexOf(R);
                string codePays = (string)R["CodePays"];
                string nomPays = (string)R["NomPays"];
                // Optional columns become null rather than throwing; code and name must be
                // non-null.
                string nomRegion = (!R.IsNull("NomRegion")) ? (string)R["NomRegion"] : null;
                string formatTel = (!R.IsNull("FormatTelephone")) ? (string)R["FormatTelephone"] : null;
                string formatPostal = (!R.IsNull("FormatCodePostal")) ? (string)R["FormatCodePostal"] : null;
                countries[i] = new Country(codePays, nomPays, nomRegion, formatTel, formatPostal);
            }
        }

        /// <summary>
        /// Gets the List of countries from the sql server.
        /// </summary>
        public Country[] ListCountries
        {
            get
            {
                return countries;
            }
        }

        /// <summary>
        /// Looks for a specific country. If the country is not found, the method returns a null country.
        /// </summary>
        /// <param name="codeCountry">The code of the country to look for.</param>
        /// <returns>The country.</returns>
        public Country GetCountry(string codeCountry)
        {
            // Linear, case-sensitive match on the code; null means not found.
            for (int i = 0; i < countries.Length; i++)
            {
                if (countries[i].CodeCountry == codeCountry)
                {
                    return countries[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Looks in the provinces table to see if the country has provinces.
        /// </summary>
        /// <param name="codeCountry">The code of the country in the compagny's data source.</param>
        /// <returns>False if the country does not have provinces or if it does not exist. Returns true otherwise.</returns>

        public bool HaveProvinces(string codeCountry)
        {
            // Each call queries the provinces of that country; an unknown code gives an empty list
            // and therefore false.
            Provinces provinces = new Provinces(codeCountry);
            if (provinces.ListProvinces.Length == 0)
                return false;
            else
                return true;
        }
    }

    /// <summary>
    /// Encapsultes a country
    /// </summary>
    public class Country
    {
        private string codeCountry;
        private string countryName;
        private string regionName;
        private string telephoneFormat;
        private string postalCodeFormat;

        public Country(string codeCountry, string countryName, string regionName, string telephoneFormat, string postalCodeFormat)
        {
            this.codeCountry = codeCountry;
            this.countryName = countryName;
            this.regionName = regionName;
            this.telephoneFormat = telephoneFormat;
            this.postalCodeFormat = postalCodeFormat;
        }

        /// <summary>
        /// Gets or Sets the ID of the country in the compagny's data source
        /// </summary>
        public string CodeCountry
        {
            get { return codeCountry; }
            set { codeCountry = value; }
        }

        /// <summary>
        /// Gets or Sets the name of the country
        /// </summary>
        public string CountryName
        {
            get { return countryName; }
            set { countryName = value; }
        }

        /// <summary>
        /// Gets or Sets the name of the region (if any) where the country is located.
        /// </summary>
        public string RegionName
        {
            get { return regionName; }
            set { regionName = value; }
        }

        /// <summary>
        /// Gets or Sets format of the telephone numbers in that country
        /// </summary>
        public string TelephoneFormat
        {
            get { return telephoneFormat; }
            set { telephoneFormat = value; }
        }

        /// <summary>
        /// Gets or Sets format of the postal codes in that country
        /// </summary>
        public string PostalCodeFormat
        {
            get { return postalCodeFormat; }
            set { postalCodeFormat = value; }
        }

    }
}
