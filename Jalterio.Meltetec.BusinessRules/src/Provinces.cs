using System.Data;
using Jalterio.Meltetec.DataAccess;


namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// Encapsulates a Province
    /// </summary>
    public class Province
    {
        private string codeCountry;
        private string codeProvince;
        private string nomProvince;

        public Province(string codeCountry, string codeProvince, string nomProvince)
        {
            this.codeCountry = codeCountry;
            this.codeProvince = codeProvince;
            this.nomProvince = nomProvince;
        }

        /// <summary>
        /// Gets or sets The Identification number of the Country having that province.
        /// </summary>
        public string CodeCountry
        {
            get { return codeCountry; }
            set { codeCountry = value; }
        }

        /// <summary>
        /// Gets or sets the database ID of the province.
        /// </summary>
        public string CodeProvince
        {
            get { return codeProvince; }
            set { codeProvince = value; }
        }

        /// <summary>
        /// Gets or sets the full name of the province.
        /// </summary>
        public string NomProvince
        {
            get { return nomProvince; }
            set { nomProvince = value; }
        }
    }

    /// <summary>
    /// Handles the retreiving of the provinces for a given country.
    /// </summary>
    public class Provinces
    {
        private Province[] provinces;
        private Jalterio.Meltetec.DataAccess.Province dataProvince = new Jalterio.Meltetec.DataAccess.Province();

        public Provinces(string codeCountry)
        {
            // One query per instance; an unknown country gives an empty array, not null.
            DataSet d = dataProvince.selectProvinces(codeCountry);
            provinces = new Province[d.Tables[0].Rows.Count];
            for (int i = 0; i < d.Tables[0].Rows.Count; i++)
            {
                // Null columns make these casts throw.
                string code = (string)d.Tables[0].Rows[i]["CodeProvince"];
                string name = (string)d.Tables[0].Rows[i]["NomProvince"];
                // Each province records the country code that was requested.
                provinces[i] = new Province(codeCountry, code, name);
            }
        }

        /// <summary>
        /// Gets a list of all the provinces belonging to the country.
        /// </summary>
        public Province[] ListProvinces
        {
            get
            {
                return provinces;
            }
        }

        /// <summary>
        /// Gets the name of the province.
        /// </summary>
        /// <param name="codeProvince">Identification number of the province</param>
        /// <returns>The name of the province</returns>
        public string GetProvince(string codeProvince)
        {
            // Linear, case-sensitive match; the result is the name, or null if none matches.
            for (int i = 0; i < provinces.Length; i++)
            {
                if (provinces[i].CodeProvince == codeProvince)
                {
                    return provinces[i].NomProvince;
                }
            }
            return null;
        }
    }
}
