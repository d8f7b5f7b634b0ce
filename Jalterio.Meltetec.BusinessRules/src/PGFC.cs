using System;
using System.Collections;

namespace Jalterio.Meltetec.BusinessRules
{
    /// <summary>
    /// PGFC = Plus Grand Facteur Commun = GCF = Greatest Common Factor
    /// </summary>
    public class PGFC
    {
        public PGFC()
        {
        }

        /// <summary>
        /// Returns the GCF of integers
        /// </summary>
        /// <param name="numbers">Panel of integers</param>
        /// <returns>The GCF of the integers</returns>
        public static int GetPGFC(int[] numbers)
        {
            // Sorts the caller's array in place, so the smallest value's factors are listed first.
            Array.Sort(numbers);

            ArrayList factors = new ArrayList();
            bool anyOdd = false;

            for (int i = 0; i < numbers.Length; i++)
            {
                // anyOdd becomes true when any value is odd. An odd smallest value then has only its
                // odd divisors tried, since an odd value has no even factor.
                if (numbers[i] % 2 != 0)
                {
                    anyOdd = true;
                    break;
                }
            }

            // Stops early once only the factor 1 is left, since the answer is then known.
            for (int j = 0; j < numbers.Length && (factors.Count > 1 || (j == 0)); j++)
            {
                if (j == 0)
                {
                    factors = GetFactors(numbers[j], anyOdd);
                }
                else
                {
                    PurifyFactors(numbers[j], factors);
                }
            }

            // The factors stay in ascending order, so the last one is the largest common one, e.g.
            // {12, 18} gives 6.
            return (int)factors[factors.Count - 1];
        }

        /// <summary>
        /// Returns the list of the highest integers that can divide a given variable
        /// </summary>
        /// <param name="number">Integer we want to divide by other integers</param>
        /// <param name="impair">True if only odd integers have to be tried when the number is odd, false if not</param>
        private static ArrayList GetFactors(int number, bool impair)
        {
            // Divisors are paired around the square root, e.g. 12 gives 1,2,3 and 12,6,4, merged
            // as 1,2,3,4,6,12.
            double rootNum = Math.Sqrt(number);
            ArrayList endLoop = new ArrayList((int)rootNum / 2);
            ArrayList startLoop = new ArrayList((int)rootNum);

            startLoop.Add(1);
            endLoop.Add(number);

            for (int i = 2; i <= rootNum; i++)
            {
                // In odd mode the extra increment makes i go 3,5,7 instead of 2,3,4.
                if (impair && number % 2 != 0)
                    i++;

                if (number % i == 0)
                {
                    startLoop.Add(i);
                    endLoop.Add(number / i);
                }
            }

            // The high divisors are appended in reverse so the list stays ascending.
            for (int i = endLoop.Count - 1; i >= 0; i--)
            {
                startLoop.Add(endLoop[i]);
            }
            return startLoop;
        }

        /// <summary>
        /// Deletes the highest integers that cannot divide a number in a given list.
        /// </summary>
        /// <param name="number">Integer that is divided by the other integers</param>
        /// <param name="factors">List of integers that can divide potentially the variable</param>
        private static void PurifyFactors(int number, ArrayList factors)
        {
            int j = 0;
            // The index advances only when nothing is removed, since RemoveAt shifts the later
            // items down.
            while (j < factors.Count)
            {
                if (number % (int)factors[j] != 0)
                {
                    factors.RemoveAt(j);
                }
                else
                {
                    j++;
                }
            }
        }
    }
}
