using System.Data;
using System.Data.SqlTypes;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// Summary description for ColorManager.
    /// </summary>
    /// 
    public class ColorManager
    {
        Jalterio.Meltetec.DataAccess.Color dataColor = new Jalterio.Meltetec.DataAccess.Color();

        public ColorManager()
        {
        }

        /// <summary>
        /// Gets a Hastable containing all the available colors
        /// </summary>
        /// <returns>A Hashtable that contains the colors code as key, and the description of the colors as value</returns>
        public System.Collections.Hashtable GetColors()
        {

            // The key is the color code; Hashtable.Add throws if the data layer returns the same
            // code twice.
            System.Collections.Hashtable L = new System.Collections.Hashtable(1);

            DataSet D = dataColor.SelectColors();

            foreach (DataRow R in D.Tables[0].Rows)
            {
                // A null code or description makes these casts throw, since DBNull is not a
                // string.
                string code = (string)R["CodeCouleur"];
                string description = (string)R["Description"];

                L.Add(code, description);
            }
            // Trace output only; it writes the name of the first column and does not affect the
            // returned table.
            System.Diagnostics.Trace.WriteLine(D.Tables[0].Columns[0].ColumnName);
            return L;
        }

        /// <summary>
        /// Gets the information ot a specified color
        /// </summary>
        /// <param name="codeColor">the code of the color to return</param>
        /// <returns>A Color object containing the informations of the specified color</returns>
        public Color GetColor(string codeColor)
        {
            DataSet D = dataColor.SelectColor(codeColor);
            // An unknown code yields null rather than an exception; callers must check for it.
            if (D.Tables[0].Rows.Count > 0)
            {
                // A null description becomes an empty string, but the code column is cast directly
                // and must not be null.
                return new Color((string)D.Tables[0].Rows[0]["CodeCouleur"],
                    (!(D.Tables[0].Rows[0].IsNull("Description")) ? (string)D.Tables[0].Rows[0]["Description"] : ""));
            }
            else
                return null;
        }

        /// <summary>
        /// Update a specified color to Free or Not
        /// </summary>
        /// <param name="codeColor">the code of the color</param>
        /// <returns>true or false</returns>
        public bool FreeColor(string codeColor)
        {
            // Returns exactly what the data layer reports for this code.
            if (dataColor.SelectFreeColor(codeColor))
                return true;
            else
                return false;
        }
    }
}
