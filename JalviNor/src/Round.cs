/*
 * Rounds doubles to a number of decimal places in a chosen direction, and rounds values up to a
 * multiple of a step. RoundDouble scales by a power of ten from PowerOf10, rounds, then divides
 * back.
 */
using System;

namespace JalviNor
{
    public static class Round
    {
        /// <summary>
        /// Flags 1 to 3 turn a zero result into one unit of the last place; the ZeroOK flags let
        /// zero stand.
        /// </summary>
        public const int RoundUp = 1;
        public const int RoundNear = 2;
        public const int RoundDown = 3;
        public const int RoundUpZeroOK = 4;
        public const int RoundNearZeroOK = 5;
        public const int RoundDownZeroOK = 6;

        public static double RoundDouble(double value, int decimals, int flag)
        {
            double p = PowerOf10(decimals);
            double d = value * p;
            switch (flag)
            {
                case RoundUp:
                    d = Math.Ceiling(d);
                    break;
                case RoundNear:
                    d = Math.Floor(d + .5);
                    break;
                case RoundDown:
                    d = Math.Floor(d);
                    break;
                case RoundUpZeroOK:
                    d = Math.Ceiling(d);
                    break;
                case RoundNearZeroOK:
                    d = Math.Floor(d + .5);
                    break;
                case RoundDownZeroOK:
                    d = Math.Floor(d);
                    break;
                default:
                    d = Math.Floor(d + .5);
                    break;
            }

            // Every flag but the three ZeroOK ones, unknown ones too, lifts zero to 1:
            // RoundDouble(0.004, 2, RoundNear) gives Floor(0.4 + .5) = 0, then 1, so 0.01.
            if (d.Equals(0) && !flag.Equals(RoundUpZeroOK))
            {
                if (!flag.Equals(RoundNearZeroOK) && !flag.Equals(RoundDownZeroOK))
                    d = 1;
            }
            return d / p;
        }

        /// <summary>
        /// Places 0 to 6 come from the table; others use Math.Pow, so -2 gives 0.01 and rounds to
        /// hundreds.
        /// </summary>
        private static double PowerOf10(int places)
        {           
            double[] names = new double[] { 1, 10, 100, 1000, 10000, 100000, 1000000 };
            if (places < 0 || places > 6)
                return Math.Pow(10, places);
            else
                return names[places];
        }

        
        /// <summary>
        /// Floors to a multiple, then steps up while below the value: 7 to nearest 5 gives 5, then
        /// 10.
        /// </summary>
        public static double RoundUpToNearest(double setValue, double setNearest)
        {
            double val = setValue;
            double i = Math.Floor(val / setNearest) * setNearest;
            while(i < val)
            {
                i = i + setNearest;
            }
            return i;
        }
    }
}
