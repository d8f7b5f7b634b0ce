using System;

namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// Summary description for Mise_en_forme_de_donnees.
    /// </summary>
    public class DataFormating
    {
        public DataFormating()
        {
        }

        /// <summary>
        /// Receives a phone number to rearrange with the right format.
        /// </summary>
        /// <param name="telephone">The phone number to rearrange.</param>
        /// <param name="defaultExtension">The default extension, if none is given.</param>
        /// <param name="countryCode">Code of the country. (Used to rearrange postal code).</param>
        /// <example><code>
        /// rearrangePhone(4185550015);
        /// rearrangePhone(4185550156 #200);
        /// rearrangePhone(5550156 #200, "418");
        /// rearrangePhone(1-444-444-4444);
        /// rearrangePhone("33.5.55.71.83.41")
        /// </code></example>
        /// <returns>A correctly arranged phone number.</returns>	
        public static string ReArrangeTelephone(string telephone, string defaultExtension, string countryCode)
        {
            if (telephone == null || telephone == "")
                return "";
            if (countryCode != null)
            {
                if (countryCode == "CA" || countryCode == "US")
                {
                    telephone = telephone.Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "");
                }
            }
            // Everything after the first '#' is treated as the extension, and anything past a
            // second '#' is ignored.
            string[] weirdPhone = telephone.Split('#');
            // A 7-digit local number gets the default area code prefixed, e.g. "5550156" with
            // "418" gives "4185550156".
            if (weirdPhone[0].Length == 7)
            {
                if (countryCode == "CA" || countryCode == "US")
                {
                    weirdPhone[0] = defaultExtension + weirdPhone[0];
                }
            }
            // A blank extension is dropped so no trailing " #" appears.
            if (weirdPhone.Length > 1 && weirdPhone[1].Trim() != "")
            {
                return ReArrangeFirstPartPhone(weirdPhone[0], countryCode) + " #" + weirdPhone[1];
            }
            else
            {
                return ReArrangeFirstPartPhone(weirdPhone[0], countryCode);
            }
        }

        /// <summary>
        /// Receives a phone number to rearrange with the right format.
        /// </summary>
        /// <param name="telephone">The phone number to rearrange.</param>
        /// <param name="countryCode">Code of the country. (Used to rearrange postal code).</param>
        /// <example><code>
        /// rearrangePhone(4185550015);
        /// rearrangePhone(5550015);
        /// rearrangePhone(1-444-444-4444);
        /// rearrangePhone("33.5.55.71.83.41")
        /// </code></example>
        /// <returns>A correctly arranged phone number.</returns>	
        public static string ReArrangeFirstPartPhone(string telephone, string countryCode)
        {
            // Numbers from other countries are returned unchanged, including null.
            if (!(countryCode == "CA" || countryCode == "US"))
            {
                return telephone;
            }
            if (telephone == null)
                return "";

            string telephoneNumber = "";

            // Only 7, 10 or 11 characters are formatted; any other length is returned as given.
            if (telephone.Length == 11 || telephone.Length == 10 || telephone.Length == 7)
            {
                // The number is built backwards from the last digit and reversed at the end, so
                // the markers below are written in reverse order.
                for (int i = telephone.Length - 1; i > -1; i--)
                {
                    if (i == telephone.Length - 5 || i == telephone.Length - 8 || i == telephone.Length - 11)
                    {
                        // With 10 digits the area-code boundary takes the closing bracket instead
                        // of a dash.
                        if (!(telephone.Length == 10 && i == telephone.Length - 8))
                            telephoneNumber += "-";
                    }

                    if (telephone.Length == 10)
                    {
                        // " )" reversed becomes ") ", so "4185550015" becomes "(418) 555-0015".
                        if (i == telephone.Length - 8) // format du telephone: (418) 123-4567
                            telephoneNumber += " )";
                        else if (i == telephone.Length - 10) // format du telephone: (418) 123-4567
                        {
                            telephoneNumber += telephone[i].ToString();
                            telephoneNumber += "(";
                            break;
                        }
                    }
                    telephoneNumber += telephone[i].ToString();
                }



                telephone = "";
                // Reverses the buffer; "15500-555 )814(" read backwards becomes "(418) 555-0015".
                for (int i = telephoneNumber.Length - 1; i > -1; i--)
                {
                    telephone += telephoneNumber[i].ToString();
                }
            }

            return telephone;
        }

        /// <summary>
        /// Receives a phone number to validate and transform in the format of the database.
        /// </summary>
        /// <param name="telephone">The phone number to transform.</param>
        /// <param name="defaultExtension">The default extension.</param>
        /// <example><code>
        /// transformTelephone(4185550015);
        /// transformTelephone(4185550156 #200);
        /// transformTelephone(5550156 #200, "418");
        /// transformTelephone(1-444-444-4444);
        /// transformTelephone("33.5.55.71.83.41")
        /// </code></example>
        /// <returns>A correctly arranged phone number.</returns>
        public static string TransformTelephone(string telephone, string defaultExtension, string countryCode)
        {
            if (countryCode == "CA" || countryCode == "US")
            {
                // Only spaces are stripped here; brackets and dashes are removed in
                // TransformFirstPartPhone.
                telephone = telephone.Replace(" ", "");
            }
            string[] weirdPhone = telephone.Split('#');
            // An empty extension falls through to the else branch, where '#' is stripped and the
            // whole number is treated as the base number.
            if (weirdPhone.Length > 1 && weirdPhone[1].Length > 0)
            {
                return TransformFirstPartPhone(weirdPhone[0], defaultExtension, countryCode) +
                    "#" + weirdPhone[1];
            }
            else
            {
                // Throws if telephone is null, since Replace runs before the null check in
                // TransformFirstPartPhone.
                return TransformFirstPartPhone(telephone.Replace("#", ""), defaultExtension, countryCode);
            }
        }

        /// <summary>
        /// Receives a phone number to validate and transform in the format of the database.
        /// </summary>
        /// <param name="telephone">The phone number to transform.</param>
        /// <param name="defaultExtension">The default extension.</param>
        /// <example><code>
        /// transformTelephone(4185550015);
        /// transformTelephone(5550156, "418");
        /// transformTelephone(1-444-444-4444);
        /// transformTelephone("33.5.55.71.83.41")
        /// </code></example>
        /// <returns>A correctly arranged phone number.</returns>
        private static string TransformFirstPartPhone(string telephone, string defaultExtension, string countryCode)
        {
            if (!(countryCode == "CA" || countryCode == "US"))
            {
                return telephone;
            }
            if (telephone == null)
                return "";

            telephone = telephone.Replace(" ", "").Replace("-", "").Replace("(", "").Replace(")", "");
            // Prefixes the default area code, so "5550156" with "418" becomes "4185550156", the
            // storage format.
            if (telephone.Length == 7)
            {
                telephone = defaultExtension + telephone;
            }
            return telephone;
        }

        /// <summary>
        /// Capitalize the first letter of each word of the text.
        /// </summary>
        /// <param name="text"></param>
        /// <returns>The resulting text with capitalized words.</returns>
        public static string TransformMajName(string text)
        {
            // Throws on null text. Words split by '-' and ' ' are capitalized and separators kept,
            // so "jean-paul roy" becomes "Jean-Paul Roy".
            text = text.Trim();
            string returnString = "";

            if (text != "")
            {
                string[] dashChar = text.Split('-');
                for (int i = 0; i < dashChar.Length; i++)
                {
                    string[] spaceChar = dashChar[i].Split(' ');
                    for (int j = 0; j < spaceChar.Length; j++)
                    {
                        // Capitalizes the first character
                        if (spaceChar[j] != "" && char.IsLetter(spaceChar[j][0]))
                            returnString += char.ToUpper(spaceChar[j][0]) + spaceChar[j].Substring(1);
                        else
                            returnString += spaceChar[j];

                        // Add a space after the words that were separated by it excepted for the last one
                        if (j != spaceChar.Length - 1)
                            returnString += " ";
                    }
                    // Add a dash after the words that were separated by it excepted for the last one
                    if (i != dashChar.Length - 1)
                        returnString += "-";
                }
            }
            return returnString;
        }

        /// <summary>
        /// Receives a postal code to rearrange with the right format.
        /// </summary>
        /// <param name="postalCode">The postal code to rearrange.</param>
        /// <param name="countryCode">Code of the country. (Used to rearrange postal code).</param>
        /// <returns>A correctly arranged postal code.</returns>	
        public static string ReArrangePostalCode(string postalCode, string countryCode)
        {
            if (postalCode == null)
                return "";

            postalCode = postalCode.Replace(" ", "");
            // A 7-character code after removing spaces keeps only the first 6, so a trailing
            // separator such as '-' is dropped.
            if (postalCode.Length == 7)
                postalCode = postalCode.Substring(0, 6);

            // Only Canadian codes are reformatted; others are returned without spaces.
            if (countryCode != "CA")
                return postalCode;

            string newPostalCode = "";
            for (int i = 0; i < postalCode.Length; i++)
            {
                // Odd positions are digits in a Canadian code, so an 'o' or 'O' typed there
                // becomes zero.
                if (i % 2 != 0)
                {
                    if (postalCode[i] == 'o' || postalCode[i] == 'O')
                        newPostalCode += "0";
                    else
                        newPostalCode += postalCode[i];
                }
                else
                    newPostalCode += postalCode[i].ToString().ToUpper();

                // The space goes after the third character, so "g1v0a6" becomes "G1V 0A6".
                if (i == 2)
                    newPostalCode += " ";
            }
            return newPostalCode;
        }

        /// <summary>
        /// Receives a client code and transforms it into the right format
        /// </summary>
        /// <param name="clientCode">The client code to transform.</param>       
        /// <returns>A correctly client code.</returns>
        public static string TranformClientCode(string clientCode)
        {
            // Throws on null, and on an empty or all-space code because of the index below.
            clientCode = clientCode.Replace(" ", "");
            if (char.IsLetter(clientCode[0]))
                return char.ToUpper(clientCode[0]) + clientCode.Substring(1);
            else
                return clientCode;
        }
    }
}
