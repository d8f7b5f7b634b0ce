using System.Data;
using Jalterio.Meltetec.DataAccess;

namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// Summary description for Colors.
    /// </summary>
    public class Colors
    {
        /// <summary>
        /// Each Colors instance reads the full color list once in its constructor; later database
        /// changes are not seen.
        /// </summary>
        Jalterio.Meltetec.DataAccess.Color dataColor = new Jalterio.Meltetec.DataAccess.Color();

        System.Collections.ArrayList listColors = new System.Collections.ArrayList(1);

        public Colors()
        {
            DataSet D = dataColor.SelectColors();

            foreach (DataRow R in D.Tables[0].Rows)
            {
                // Creates a new color object
                Color color = new Color((string)R["CodeCouleur"], R["Description"] == System.DBNull.Value ? string.Empty : (string)R["Description"]);

                // Adds the new color to the list
                listColors.Add(color);
            }
        }
        /// <summary>
        /// Gets a list of all colors
        /// </summary>
        public System.Collections.ArrayList ListColors
        {
            get
            {
                // The caller receives the live list, so any change to it alters this object's
                // lookups.
                return listColors;
            }
        }

        /// <summary>
        /// Lookup is by description, not code, and is case-sensitive; the first match wins and null
        /// means no match.
        /// </summary>
        public Color GetColor(string name)
        {
            for (int i = 0; i < listColors.Count; i++)
            {
                if (((Color)listColors[i]).Description == name)
                    return (Color)listColors[i];
            }

            return null;
        }
    }
}
