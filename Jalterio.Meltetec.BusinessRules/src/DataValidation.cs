using System;

namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// Summary description for Validation_de_donnees.
    /// </summary>
    public class DataValidation
    {
        public DataValidation()
        {
        }

        #region public methods

        /// <summary>
        /// Validates a phone number format.
        /// </summary>
        /// <param name="phoneNumber">The phone number to validate.</param>
        /// <example><code>
        /// validatePhoneNumber(4185550015);
        /// validatePhoneNumber(4185550156 #200);
        /// validatePhoneNumber(5550156 #200);
        /// validatePhoneNumber(5550156 #200 #200 #200);
        /// </code></example>
        /// <returns><b>True</b> if the phone number is valid, <b>False</b> if the phone number is invalid.</returns>
        public static bool ValidatePhoneNumber(string phoneNumber)
        {
            bool phoneContainsExtension = false;
            // Try to find an extension delimiter
            for (int i = 0; i < phoneNumber.Length; i++)
            {
                if (phoneNumber[i] == '#')
                    phoneContainsExtension = true;
            }
            if (!phoneContainsExtension)
            {
                // Without '#', only the base number is checked.
                return ValidateFirstPartPhone(phoneNumber);
            }
            string[] weirdPhone = phoneNumber.Split('#');
            // Check if there are just one extension delimiter in the phone number
            if (weirdPhone.Length != 2)
            {
                return false;
            }
            if (!ValidateFirstPartPhone(weirdPhone[0]))
            {
                return false;
            }
            // The extension must parse as an int, so an empty extension after '#' is rejected.
            if (!IsNumeric(weirdPhone[1]))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Validates a phone number format.
        /// </summary>
        /// <param name="phoneNumber">The phone number to validate.</param>
        /// <example><code>
        /// validatePhoneNumber(4185550015);
        /// validatePhoneNumber(5550015);
        /// validatePhoneNumber(1-444-444-4444);
        /// validatePhoneNumber("33.5.55.71.83.41")
        /// </code></example>
        /// <returns><b>True</b> if the phone number is valid, <b>False</b> if the phone number is invalid.</returns>
        public static bool ValidateFirstPartPhone(string phoneNumber)
        {
            phoneNumber = phoneNumber.Replace("(", "");
            phoneNumber = phoneNumber.Replace(")", "");
            phoneNumber = phoneNumber.Replace(" ", "");
            // Brackets, spaces and dashes are removed first, so "(418) 555-0015" is checked as
            // "4185550015".
            phoneNumber = phoneNumber.Replace("-", "");

            // An empty number counts as valid, so blank phone fields pass.
            if (phoneNumber.Length == 0 || phoneNumber.Length == 7 || phoneNumber.Length == 10 || phoneNumber.Length == 11)
            {
                if (phoneNumber != "")
                    try
                    {
                        // long.Parse accepts a leading sign, so "-555015" parses at length 7.
                        long.Parse(phoneNumber);
                    }
                    catch
                    {
                        return false;
                    }
                // An 11-digit number must start with the long-distance prefix 1.
                if (phoneNumber.Length == 11 && phoneNumber[0] != '1')
                    return false;
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Validates a postal code to make sure that it consists of six alternating letters and digits only.
        /// </summary>
        /// <param name="postalCode">The postal code to validate.</param>
        /// <example><code>
        /// validatePostalCode("J4J 856");
        /// validatePostalCode("j4j 856");
        /// validatePostalCode("j4j-856");
        /// validatePostalCode("85692");
        /// validatePostalCode("85692hdid2");
        /// </code></example>
        /// <returns><b>True</b> if the postal code is valid, <b>False</b> if the postal code is invalid.</returns>
        public static bool ValidatePostalCode(string postalCode)
        {
            postalCode = postalCode.Replace(" ", "");
            // An empty postal code counts as valid.
            if (postalCode == "")
                return true;
            if (postalCode.Length != 6)
                return false;
            for (int i = 0; i < postalCode.Length; i++)
            {
                if (i % 2 == 0)
                {
                    if (!char.IsLetter(postalCode[i]))
                        return false;
                }
                else
                {
                    // 'o' and 'O' are accepted where digits go, matching ReArrangePostalCode,
                    // which turns them into zero.
                    if (postalCode[i] != 'o' && postalCode[i] != 'O')
                    {
                        // char.IsNumber also accepts Unicode numerals beyond 0 to 9.
                        if (!char.IsNumber(postalCode[i]))
                            return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Validates a NAM to make sure that it consists of four letters and eight numbers only.
        /// </summary>
        /// <param name="nam">The NAM to validate.</param>
        /// <example><code>
        /// validateNam("anld 1234 1234");
        /// validateNam("ANLD 1234 1234");
        /// validateNam("anld12341234");
        /// validateNam("anld-1234-1234");
        /// validateNam("anld%1234%1234");
        /// </code></example>
        /// <returns><b>True</b> if the NAM is valid, <b>False</b> if the NAM is invalid.</returns>
        public static bool ValidateNam(string nam)
        {
            nam = nam.Replace(" ", "");
            // Empty counts as valid; only spaces are removed, so dashed forms fail the length
            // test.
            if (nam == "")
                return true;
            // Exactly 4 letters then 8 numerals, e.g. "ANLD 1234 1234".
            if (nam.Length != 12)
                return false;
            for (int i = 0; i < nam.Length; i++)
            {
                if (i >= 0 && i < 4)
                {
                    if (!char.IsLetter(nam[i]))
                        return false;
                }
                else
                {
                    if (!char.IsNumber(nam[i]))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Validates an expiration date of the NAM
        /// </summary>
        /// <param name="expNam">The NAM's expiration date to validate.</param>
        /// <example><code>
        /// validateExpirationNam("2004 10");
        /// validateExpirationNam("2004 8");
        /// validateExpirationNam("2004 13");
        /// validateExpirationNam("20051");
        /// validateExpirationNam("2005-02");
        /// validateExpirationNam("2005/2");
        /// validateExpirationNam("2005&2");
        /// validateExpirationNam("2005 22");
        /// </code></example>
        /// <returns><b>True</b> if the NAM is valid, <b>False</b> if the NAM is invalid.</returns>
        public static bool ValidateExpirationNam(string expNam)
        {
            // Blank counts as valid. Year and month may be separated by a space, '/' or '-', e.g.
            // "2005/2".
            if (expNam.Trim() == "")
                return true;
            char[] chars = { ' ', '/', '-' };
            string[] pNam = expNam.Split(chars);
            if (pNam.Length != 2)
                return false;
            // The year must be exactly 4 characters; only the month range is checked, not the
            // year's value.
            if (pNam[0].Length != 4)
                return false;
            if (pNam[1].Length > 2 || pNam[1].Length < 1)
                return false;
            for (int i = 0; i < pNam.Length; i++)
            {
                for (int j = 0; j < pNam[i].Length; j++)
                {
                    if (!char.IsNumber(pNam[i][j]))
                        return false;
                }
            }
            // The earlier digit check guarantees these parses succeed; the month must be 1 to 12.
            if (int.Parse(pNam[1]) < 1 || int.Parse(pNam[1]) > 12)
                return false;
            return true;
        }

        /// <summary>
        /// Checks if a string is a valid date.
        /// </summary>
        /// <param name="date">The string to validate.</param>
        /// <example><code>
        /// validateDate(2004 3 23);
        /// validateDate(2004 3 23);
        /// validateDate(2004 3 3);
        /// validateDate(22 2 2004);
        /// </code></example>
        /// <returns><b>True</b> if the string is a valid date, <b>False</b> if the string is an invalid date.</returns>
        public static bool ValidateDate(string date)
        {
            // Unlike the date-comparison methods, null is rejected here instead of throwing.
            if (date == null)
                return false;
            // All spaces are removed before parsing, so "2004 3 23" is parsed as "2004323", which
            // does not match the unspaced form.
            date = date.Replace(" ", "");
            if (date == "")
                return true;
            try
            {
                // DateTime.Parse uses the current culture, so the accepted formats depend on the
                // machine's settings.
                DateTime.Parse(date);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks if a Date is before the Today's Date.
        /// </summary>
        /// <param name="date">The Date to validate.</param>
        /// <example><code>
        /// validateDateBeforeToday(2009 3 23);
        /// </code></example>
        /// <returns><b>True</b> if the Date is before the Today's Date, <b>False</b> if the Date is an after.</returns>
        public static bool ValidateDateBeforeToday(string date)
        {
            // An empty string counts as valid; null passes to ValidateDate and returns false.
            if (date == "")
                return true;
            if (ValidateDate(date))
            {
                // This parses the original string with its spaces, unlike ValidateDate, which
                // removed them.
                DateTime newDate = System.DateTime.Parse(date);
                // Year, then month, then day are compared so that time of day is ignored; today
                // counts as before today.
                if (newDate.Year > System.DateTime.Today.Year)
                    return false;
                if (newDate.Year == System.DateTime.Today.Year)
                {
                    if (newDate.Month > System.DateTime.Today.Month)
                        return false;
                    if (newDate.Month == System.DateTime.Today.Month)
                    {
                        if (newDate.Day > System.DateTime.Today.Day)
                            return false;
                    }
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks if a Date is after or equal to the Today's Date.
        /// </summary>
        /// <param name="date">The Date to validate.</param>
        /// <example><code>
        /// validateDateBeforeToday(2009 3 23);
        /// </code></example>
        /// <returns><b>True</b> if the Date is after or equal to the Today's Date, <b>False</b> if the Date is before.</returns>
        public static bool ValidateDateAfterEqualToday(string date)
        {
            if (date == "")
                return true;
            if (ValidateDate(date))
            {
                DateTime newDate = System.DateTime.Parse(date);

                // Today is accepted here first because ValidateDateBeforeToday also returns true
                // for today.
                if (newDate.Year == System.DateTime.Today.Year)
                {
                    if (newDate.Month == System.DateTime.Today.Month)
                    {
                        if (newDate.Day == System.DateTime.Today.Day)
                            return true;
                    }
                }
                // Any remaining date that is not after today is rejected.
                if (ValidateDateBeforeToday(date))
                    return false;

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Checks if a time is after another.
        /// </summary>
        /// <param name="bigTime">The time that has to be the biggest.</param>
        /// <param name="smallTime">The smallest time. </param>
        /// <param name="endHour">True if 0:00 is considered as the end of the day.</param>
        /// <example><code>
        /// isBiggerTime(<b>12:00</b>, 11:59, <b>true</b>&lt;-- returns true);
        /// isBiggerTime(<b>0:00</b>, 11:59, <b>true</b> &lt;-- returns true);
        /// isBiggerTime(<b>11:58</b>, 11:59, <b>true</b> &lt;-- returns false);
        /// </code></example>
        /// <returns><b>True</b> if the first time is really bigger, <b>False</b> if it is not</returns>
        public static bool IsBiggerTime(DateTime bigTime, DateTime smallTime, bool endHour)
        {
            // With endHour, midnight counts as the end of the day and beats any time whose hour is
            // not 0.
            if (endHour && bigTime.Hour == 0 && bigTime.Minute == 0 && smallTime.Hour != 0) // The hour 0:00 is not usually considered as pertaining to the same day as all the previous hours
                return true;

            bool isBigger = true;

            if (bigTime.Hour < smallTime.Hour)
                isBigger = false;
            else
                if (bigTime.Hour == smallTime.Hour && bigTime.Minute <= smallTime.Minute)
                isBigger = false;
            return isBigger;
        }

        public static bool IsBiggerTime2(DateTime bigTime, DateTime smallTime, bool endHour)
        {
            // Unlike IsBiggerTime, midnight beats every other time here, including other times in
            // the 0 hour and midnight itself.
            if (endHour && bigTime.Hour == 0 && bigTime.Minute == 0) // The hour 0:00 is not usually considered as pertaining to the same day as all the previous hours
                return true;

            bool isBigger = true;

            if (bigTime.Hour < smallTime.Hour)
                isBigger = false;
            else
                if (bigTime.Hour == smallTime.Hour && bigTime.Minute <= smallTime.Minute)
                isBigger = false;
            return isBigger;
        }

        /// <summary>
        /// Checks if a time is after another (endHour here, is equal to TRUE).
        /// </summary>
        /// <param name="bigTime">The time that has to be the biggest.</param>
        /// <param name="smallTime">The smallest time. </param>
        /// <example><code>
        /// isBiggerTime(<b>12:00</b>, 11:59 &lt;-- returns true);
        /// isBiggerTime(<b>0:00</b>, 11:59 &lt;-- returns true);
        /// isBiggerTime(<b>11:58</b>, 11:59 &lt;-- returns false);
        /// </code></example>
        /// <returns><b>True</b> if the first time is really bigger, <b>False</b> if it is not</returns>
        public static bool IsBiggerTime(DateTime bigTime, DateTime smallTime)
        {
            // endHour defaults to true, so 0:00 is treated as the end of the day.
            return IsBiggerTime(bigTime, smallTime, true);
        }

        public static bool IsBiggerTime2(DateTime bigTime, DateTime smallTime)
        {
            return IsBiggerTime2(bigTime, smallTime, true);
        }

        /// <summary>
        /// Checks if 2 times are the same.
        /// </summary>
        /// <param name="Time1">Date 1</param>
        /// <param name="Time2">Date 2.</param>
        /// <example><code>
        /// IsEqualTime(<b>12:00</b>, 12:01 &lt;-- returns false);
        /// IsEqualTime(<b>0:00</b>, 0:01 &lt;-- returns false);
        /// IsEqualTime(<b>12:00</b>, 0:00 &lt;-- returns false);
        /// </code></example>
        /// <returns><b>True</b> if the times are the same, <b>False</b> if it is not</returns>
        public static bool IsEqualTime(DateTime Time1, DateTime Time2)
        {
            // Only hour and minute are compared; seconds and dates are ignored.
            if (Time1.Hour == Time2.Hour && Time1.Minute == Time2.Minute)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks if a string can be converted as an integer
        /// </summary>
        /// <param name="intToValidate">A string containing a potential integer</param>
        /// <returns><b>True</b> if the string can be converted as an integer, <b>False</b> if it is not</returns>
        public static bool IsNumeric(string intToValidate)
        {
            bool IsNumeric = true;
            try
            {
                // int.Parse accepts a sign and surrounding spaces, and rejects values beyond the
                // int range.
                int.Parse(intToValidate.Trim());
            }
            catch
            {
                IsNumeric = false;
            }

            return IsNumeric;
        }

        public static bool IsNumericFaster(string intToValidate)
        {
            // No sign or space is allowed, an empty string returns true, and the length is not
            // limited.
            for (int i = 0; i < intToValidate.Length; i++)
            {
                if (!char.IsDigit(intToValidate[i]))
                    return false;
            }
            return true;
        }

        public static bool ContainsPhoneNumberCaracters(string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                // An empty string returns true; this checks allowed characters only, not length.
                if (!char.IsDigit(text[i]) && text[i] != ' ' && text[i] != '(' && text[i] != ')' && text[i] != '-')
                    return false;
            }
            return true;
        }

        public static bool ContainsPostalCodeCaracters(string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                // Spaces are not allowed, and an empty string returns true.
                if (!char.IsDigit(text[i]) && !char.IsLetter(text[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks if the string is a letter followed with numbers or only numbers with
        /// a number greater than zero
        /// </summary>
        /// <param name="clientCode">The string containing a potential clientCode</param>
        /// <returns><b>True</b> if the string is a valid client code, <b>False</b> if it is not</returns>
        public static bool IsValidClientCode(string clientCode)
        {
            clientCode = clientCode.Replace(" ", "");
            if (clientCode == "")
                return false;
            if (char.IsLetter(clientCode[0]))
            {
                // A letter alone is invalid; the rest must parse as an int, so "A-5" is accepted.
                if (clientCode.Length <= 1)
                    return false;

                return IsNumeric(clientCode.Substring(1));
            }
            else
            {
                // A leading '+' is rejected even though int.Parse would accept it.
                if (clientCode[0] == '+')
                    return false;
                if (!IsNumeric(clientCode))
                    return false;

                // The number must be positive, so "0" and "-5" fail; IsNumeric has already limited
                // it to the int range.
                return Int64.Parse(clientCode) > 0;
            }
        }
        #endregion
    }
}
