/*
 * Predicts a y value at InputValue from stored (Row, RowValue) points. It fits linear,
 * exponential, logarithmic and power curves by least squares and ranks them by a goodness-of-fit
 * score. Callers add points with AddArrayEntry, set InputValue and IsLockValues, then call
 * Calculate. Calculate first runs one of the two PreCalculate methods to fill the shared
 * running-sum fields, then reads only those fields. PreCalculate sums every stored point, while
 * PreCalculateSetLockValue sums just the two sorted points around InputValue, which turns the
 * result into a straight line between them. Points stay stored across calls until ClearArray.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalviNor
{
    public class Regression
    {
        /// <summary>
        /// Number of points summed by the last PreCalculate call; Calculate returns false on 1,
        /// leaves value at 0 on 0 and fits curves on 2 or more.
        /// </summary>
        private int iCount;
        /// <summary>
        /// Exponent of a power curve through the first two summed points, log(y1/y2)/log(x1/x2),
        /// set when the second point is summed.
        /// </summary>
        private double expt;
        /// <summary>
        /// First point summed; Calculate's fallback for a negative result draws a line from the
        /// origin through it.
        /// </summary>
        private double x1;
        private double y1;
        /// <summary>
        /// Last point summed.
        /// </summary>
        private double x2;
        private double y2;
        /// <summary>
        /// Plain running sums, which feed the linear fit.
        /// </summary>
        private double xSum;
        private double ySum;
        private double xySum;
        private double xSqSum;
        private double ySqSum;

        /// <summary>
        /// Natural-log sums for the exponential (log y), logarithmic (log x) and power (both) fits;
        /// a Row or RowValue of zero gives -Infinity and a negative one NaN, which carries into the
        /// fits that use it.
        /// </summary>
        private double xLogSum;
        private double yLogSum;
        private double xLogSqSum;
        private double yLogSqSum;
        private double xyLogSum;
        private double xLogySum;
        private double xLogyLogSum;


        public Regression()
        {
            InputValue = 0;
            IsLockValues = false;
        }
        /// <summary>
        /// The x at which the chosen curve is evaluated; in locked mode it also picks the two
        /// points that are summed.
        /// </summary>
        public double InputValue { get; set; }
        /// <summary>
        /// When true, Calculate sums only the two points around InputValue instead of every point.
        /// </summary>
        public bool IsLockValues { get; set; }

        /// <summary>
        /// One stored point, with Row as x and RowValue as y.
        /// </summary>
        private struct RegressionArray
        {
            public RegressionArray(double setRow, double setRowValue)
            {
                // Assigning the default value first lets the constructor set the auto-properties,
                // since a struct constructor must initialise every field before members are used.
                this = new RegressionArray();
                Row = setRow;
                RowValue = setRowValue;
            }

            public double Row { get; private set; }
            public double RowValue { get; private set; }

        }

        /// <summary>
        /// Points in insertion order; duplicates are kept and each one counts in the sums.
        /// </summary>
        readonly List<RegressionArray> listRegressionArray = new List<RegressionArray>();

        /// <summary>
        /// AddArrayEntry only appends, so this is needed before loading a new data set.
        /// </summary>
        public void ClearArray()
        {
            listRegressionArray.Clear();
        }
        /// <summary>
        /// Calculates the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if success, <c>false</c> otherwise.</returns>
        public bool Calculate(out double value)
        {
            // With no points the method still returns true and value stays 0.
            value = 0;
            if (!IsLockValues)
            {
                PreCalculate();
            }
            else
            {
                PreCalculateSetLockValue();
            }



            if (iCount == 1) return false;

            // Two or more points
            if (iCount >= 2)
            {
                // Linear
                double LIN2n = (xySum - (xSum * ySum / iCount)) / (xSqSum - (xSum * xSum / iCount));
                // n is the least-squares slope and p the intercept; s is the coefficient of
                // determination, the share of the variance of y the line explains, used to rank
                // the four fits.
                double LIN2p = (ySum - (LIN2n * xSum)) / iCount;
                double LIN2s = ((LIN2p * ySum) + (LIN2n * xySum) - (ySum * ySum / iCount)) / (ySqSum - (ySum * ySum / iCount));


                // Exponential
                double EXP2n = ((xyLogSum) - (xSum * yLogSum / iCount)) / (xSqSum - (xSum * xSum / iCount));
                // Fits ln y = ln p + n x, so p comes back through Math.Exp and EXP2s scores the
                // fit on ln y.
                double EXP2p = Math.Exp((yLogSum - (EXP2n * xSum)) / iCount);
                double EXP2s = ((Math.Log(EXP2p) * yLogSum) + (EXP2n * xyLogSum) - (yLogSum * yLogSum / iCount)) / (yLogSqSum - (yLogSum * yLogSum / iCount));

                // Logarithmic
                double LOG2n = ((xLogySum) - (xLogSum * ySum / iCount)) / (xLogSqSum - (xLogSum * xLogSum / iCount));
                // Same as the linear fit with ln x in place of x.
                double LOG2p = (ySum - (LOG2n * xLogSum)) / iCount;
                double LOG2s = ((LOG2p * ySum) + (LOG2n * xLogySum) - (ySum * ySum / iCount)) / (ySqSum - (ySum * ySum / iCount));

                // Power
                double POW2n = ((xLogyLogSum) - (xLogSum * yLogSum / iCount)) / (xLogSqSum - (xLogSum * xLogSum / iCount));
                // Fits ln y = ln p + n ln x, giving y = p x^n.
                double POW2p = Math.Exp((yLogSum - (POW2n * xLogSum)) / iCount);
                double POW2s = ((Math.Log(POW2p) * yLogSum) + (POW2n * xLogyLogSum) - (yLogSum * yLogSum / iCount)) / (yLogSqSum - (yLogSum * yLogSum / iCount));


                // Best Fit
                if (POW2s >= LIN2s && POW2s >= EXP2s && POW2s >= LOG2s)
                {
                    // Power wins any tie, as it is tried first and the later fits only run while
                    // value is still 0.
                    value = POW2p * Math.Pow(InputValue, POW2n);
                }

                // With exactly two points the linear result always replaces a power result, and a
                // least-squares line through two points passes through both of them.
                if (value.Equals(0) || iCount.Equals(2))
                {
                    if ((LIN2s >= POW2s && LIN2s >= EXP2s && LIN2s >= LOG2s) || iCount == 2)
                    {
                        // Example: points (10,100) and (20,200) give xySum 5000, xSum 30, ySum 300
                        // and xSqSum 500, so slope (5000-4500)/(500-450) = 10 and intercept
                        // (300-300)/2 = 0, and InputValue 15 gives 150.
                        value = LIN2p + LIN2n * InputValue;
                    }

                }

                // A fit that returns exactly 0 counts as no result, so the next top-scoring fit is
                // tried; a NaN score fails every comparison and is never chosen.
                if (value.Equals(0) && EXP2s >= POW2s && EXP2s >= LIN2s && EXP2s >= LOG2s)
                {
                    value = EXP2p * Math.Exp(EXP2n * InputValue);
                }
                if (value.Equals(0) && LOG2s >= POW2s && LOG2s >= EXP2s && LOG2s >= LIN2s)
                {
                    value = LOG2p + LOG2n * Math.Log(InputValue);
                }

                // A negative prediction is replaced by a line through (0,0) and (x1,y1); these
                // sums reduce to slope y1/x1 and intercept 0, so x1 2, y1 4 and InputValue 3 give
                // 6.
                if (value < 0)
                {
                    double d2X2 = 0;
                    double d2Y2 = 0;
                    double d2X2X2 = x1;
                    double d2Y2Y2 = y1;

                    double d2X2Y2Sum = d2X2 * d2Y2 + d2X2X2 * d2Y2Y2;
                    double d2X2Sum = d2X2 + d2X2X2;
                    double d2Y2Sum = d2Y2 + d2Y2Y2;
                    double d2X2dSuare = d2X2 * d2X2 + d2X2X2 * d2X2X2;
                    LIN2n = (d2X2Y2Sum - (d2X2Sum * d2Y2Sum / 2)) / (d2X2dSuare - (d2X2Sum * d2X2Sum / 2));
                    LIN2p = (d2Y2Sum - LIN2n * d2X2Sum) / 2;
                    value = LIN2p + LIN2n * InputValue;
                }
            }


            return true;
        }
        /// <summary>
        /// Appends one point and always returns true.
        /// </summary>
        public bool AddArrayEntry(double setRow, double setRowValue)
        {
            listRegressionArray.Add(new RegressionArray(setRow, setRowValue));
            return true;
        }

        /// <summary>
        /// Sums only the two points around InputValue, so iCount ends at 2 unless there are no
        /// points.
        /// </summary>
        private void PreCalculateSetLockValue()
        {
            iCount = 0;
            expt = 0.0;
            x1 = 0.0;
            y1 = 0.0;
            x2 = 0.0;
            y2 = 0.0;
            xSum = 0.0;
            ySum = 0.0;
            xySum = 0.0;
            xSqSum = 0.0;
            ySqSum = 0.0;

            xLogSum = 0.0;
            yLogSum = 0.0;
            xLogSqSum = 0.0;
            yLogSqSum = 0.0;
            xyLogSum = 0.0;
            xLogySum = 0.0;
            xLogyLogSum = 0.0;

            int iOKCount = listRegressionArray.Count;
            // No points leaves iCount at 0, so Calculate returns true with value 0.
            if (iOKCount == 0) return;


            var x = new double[2];
            x[0] = 0.0;
            x[1] = 0.0;

            var y = new double[2];
            y[0] = 0.0;
            y[1] = 0.0;

            // Sorted by Row; OrderBy is stable, so entries with equal Row keep their insertion
            // order.
            var list2 = listRegressionArray.OrderBy(s => s.Row).ToArray();

            // Lock on to the new values
            for (int i2 = 0; i2 < iOKCount; i2++)
            {
                // The first Row at or above InputValue becomes the upper point and the entry
                // before it the lower one; Rows 10, 20, 30 with InputValue 15 pick 10 and 20.
                if (list2[i2].Row >= InputValue)
                {
                    // LIN2p or LIN2s can become a tiny fractional value that breaks the calculation
                    // when like values fall in the range (Row) and have different result values
                    // This tests for that and forces the closest but higher values in that instance only
                    if (i2 == 0)
                    {
                        // When InputValue is at or below the smallest Row, the lower point is
                        // 0.000001 on both axes, a positive value that keeps Math.Log finite.
                        x[0] = 0.000001;
                        y[0] = 0.000001;
                    }
                    else
                    {
                        x[0] = list2[i2 - 1].Row;
                        y[0] = list2[i2 - 1].RowValue;
                    }
                    x[1] = list2[i2].Row;
                    y[1] = list2[i2].RowValue;
                    break;
                }
            }

            // An upper Row still at 0.0 is read as no match; with a single entry the lower point
            // becomes 0.000001 on both axes.
            if (x[1].Equals(0.0) && iOKCount == 1)
            {
                x[0] = 0.000001;
                y[0] = 0.000001;
                x[1] = list2[0].Row;
                y[1] = list2[0].RowValue;
            }
            else if (x[1].Equals(0.0))
            {
                // Otherwise InputValue lies above every Row, or the match had Row 0, so the two
                // largest Rows are used and the line between them is extended.
                x[0] = list2[iOKCount - 2].Row;
                y[0] = list2[iOKCount - 2].RowValue;
                x[1] = list2[iOKCount - 1].Row;
                y[1] = list2[iOKCount - 1].RowValue;
            }

            // Same accumulation as PreCalculate, over the two chosen points only.
            iCount = 0;
            for (int i = 0; i < 2; i++)
            {
                // This limits to the closest two below and above the InputValue in the Array
                iCount++;
                if (iCount == 1)
                {
                    x1 = x[i];
                    y1 = y[i];
                }
                x2 = x[i];
                y2 = y[i];
                var x2LogX2 = Math.Log(x2);
                var y2LogY2 = Math.Log(y2);

                xSum = xSum + x2;
                ySum = ySum + y2;
                xySum = xySum + x2 * y2;
                xSqSum = xSqSum + x2 * x2;
                ySqSum = ySqSum + y2 * y2;

                xLogSum = xLogSum + x2LogX2;
                yLogSum = yLogSum + y2LogY2;
                xLogySum = xLogySum + x2LogX2 * y2;
                xyLogSum = xyLogSum + x2 * y2LogY2;
                xLogyLogSum = xLogyLogSum + x2LogX2 * y2LogY2;
                xLogSqSum = xLogSqSum + x2LogX2 * x2LogX2;
                yLogSqSum = yLogSqSum + y2LogY2 * y2LogY2;
                if (iCount == 2) expt = Math.Log(y1 / y2) / Math.Log(x1 / x2);
            }

        }
        /// <summary>
        /// Resets the shared sums and adds every stored point in insertion order, so x1, y1 is the
        /// first point added and expt uses the first two.
        /// </summary>
        private void PreCalculate()
        {
            iCount = 0;
            expt = 0.0;
            x1 = 0.0;
            y1 = 0.0;
            x2 = 0.0;
            y2 = 0.0;
            xSum = 0.0;
            ySum = 0.0;
            xySum = 0.0;
            xSqSum = 0.0;
            ySqSum = 0.0;

            xLogSum = 0.0;
            yLogSum = 0.0;
            xLogSqSum = 0.0;
            yLogSqSum = 0.0;
            xyLogSum = 0.0;
            xLogySum = 0.0;
            xLogyLogSum = 0.0;




            int i = 0;
            while (i < listRegressionArray.Count)
            {

                iCount++;
                if (iCount == 1)
                {
                    x1 = listRegressionArray[i].Row;
                    y1 = listRegressionArray[i].RowValue;
                }
                x2 = listRegressionArray[i].Row;
                y2 = listRegressionArray[i].RowValue;
                var x2LogX2 = Math.Log(x2);
                var y2LogY2 = Math.Log(y2);

                xSum = xSum + x2;
                ySum = ySum + y2;
                xySum = xySum + x2 * y2;
                xSqSum = xSqSum + x2 * x2;
                ySqSum = ySqSum + y2 * y2;

                xLogSum = xLogSum + x2LogX2;
                yLogSum = yLogSum + y2LogY2;
                xLogySum = xLogySum + x2LogX2 * y2;
                xyLogSum = xyLogSum + x2 * y2LogY2;
                xLogyLogSum = xLogyLogSum + x2LogX2 * y2LogY2;
                xLogSqSum = xLogSqSum + x2LogX2 * x2LogX2;
                yLogSqSum = yLogSqSum + y2LogY2 * y2LogY2;
                if (iCount == 2) expt = Math.Log(y1 / y2) / Math.Log(x1 / x2);
                i++;
            }
        }
    }
}
