using System;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Class for nice, human square axes/scales.
    /// </summary>
    public static class NiceAxis
    {
        /// <summary>
        /// Calculate nice looking axis.
        /// </summary>
        public static double NiceScale(ref double min, ref double max, int count, bool fixedCount = true)
        {
            // Requires max > min and count >= 2. Equal bounds give Log10(0), and count 1 divides
            // by zero, so the results stop being finite numbers.
            double range = NiceNumber(max - min, false);
            double d = NiceNumber(range / (count - 1), true);
            // Example: min 3, max 97 and count 5 give range 100, step 20 and bounds 0 and 100.
            min = Math.Floor(min / d) * d;
            max = Math.Ceiling(max / d) * d;

            if (fixedCount)
            {
                // The 0.1 keeps a quotient such as 4.9999 from truncating to 4.
                int realCount = (int)((max - min) / d + 0.1);
                if (realCount < count)
                {
                    // Example: 0..9 with count 3 gives step 5 and bounds 0..10, which is two
                    // steps, so max grows to 15.
                    max = max + (count - realCount) * d;
                }
                else if (realCount > count)
                {
                    // Widens the step in halves from 1.5 times until count steps from min reach
                    // max. For 1..11 with count 4 it ends with step 3.75 and max 15.
                    double m = 1.5;
                    while (true)
                    {
                        double nd = d * m;
                        double nmax = min + count * nd;
                        if (nmax >= max)
                        {
                            d = nd;
                            max = nmax;
                            break;
                        }

                        m += 0.5;
                    }
                }
            }

            return d;
        }

        /// <summary>
        /// Returns a "nice" number approximately equal to range.
        /// </summary>
        public static double NiceNumber(double range, bool round)
        {
            // f is the mantissa in [1, 10). For 340 it is 3.4, giving 2.5 * 100 = 250 when
            // rounding, so the result can be below the input; without rounding it gives the
            // next nice number that covers the input, 500.
            double exponent = Math.Floor(Math.Log10(range));
            double f = range / Math.Pow(10, exponent);
            double nf;
            if (round)
            {
                if (f < 1.5)
                {
                    nf = 1;
                }
                else if (f < 3)
                {
                    nf = 2;
                }
                else if (f < 5)
                {
                    nf = 2.5;
                }
                else if (f < 7)
                {
                    nf = 5;
                }
                else if (f < 9)
                {
                    nf = 7.5;
                }
                else
                {
                    nf = 10;
                }
            }
            else
            {
                if (f <= 1)
                {
                    nf = 1;
                }
                else if (f <= 2)
                {
                    nf = 2;
                }
                else if (f <= 2.5)
                {
                    nf = 2.5;
                }
                else if (f <= 5)
                {
                    nf = 5;
                }
                else if (f <= 7.5)
                {
                    nf = 7.5;
                }
                else
                {
                    nf = 10;
                }
            }

            return nf * Math.Pow(10, exponent);
        }
    }
}
