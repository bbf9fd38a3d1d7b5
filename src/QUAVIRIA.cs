/*
 * Console program that builds a TestUA and runs it. The constructor fixes the market number, the
 * maturity and the date bounds before Run uses them. Run asks the API2Class object for one
 * contract's data, copies the result into an integer grid and a double grid, and prints one line
 * per row, or a message when the returned count is negative.
 */
using System;
using System.Globalization;

using UA;

namespace QUAVIRIA
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            TestUA ua = new TestUA();
            ua.Run();
        }
    }

    internal class TestUA
    {
        private API2Class uaApi2;

        private DateTime fromDate;
        private DateTime toDate;

        private int loadStartDate;
        private int loadEndDate;

        private object IntResultArray = null;
        private object FltResultArray = null;
        private int marketNumber;
        private int monthYear;
        private int count;

        public TestUA()
        {
            uaApi2 = new API2Class();
            fromDate = DateTime.MinValue;
            toDate = DateTime.MaxValue;
            // MinValue and MaxValue mean "no bound" and become -1. Any other date becomes a
            // yyyyMMdd integer, such as 20181231 for 31 Dec 2018.
            loadStartDate = fromDate.Equals(DateTime.MinValue) ? -1 : Convert.ToInt32(fromDate.ToString("yyyyMMdd"));
            loadEndDate = toDate.Equals(DateTime.MaxValue) ? -1 : Convert.ToInt32(toDate.ToString("yyyyMMdd"));

            marketNumber = 141;
            // Year and month packed as yyyyMM, so 201812 is December 2018.
            monthYear = 201812;
        }

        public void Run()
        {
            Console.WriteLine("Retrieving Contract {0} Maturity:{1}...", marketNumber, monthYear);
            uaApi2.RetrieveContract(marketNumber, monthYear, loadStartDate, loadEndDate);
            Console.WriteLine("CopyRetrievedDataToArray2 for Contract {0}...", marketNumber);
            // The returned count is how many rows, along the second index of both grids, the loop
            // below reads.
            count = uaApi2.CopyRetrievedDataToArray2(0, out IntResultArray, out FltResultArray);
            if (count < 0)
            {
                Console.WriteLine("No data found for contract {0}", marketNumber);
            }
            else
            {
                // The as casts yield null if the out objects are not these two-dimensional array
                // types.
                double[,] fltCast = FltResultArray as double[,];
                int[,] intCast = IntResultArray as int[,];
                Console.WriteLine("Printing results for Contract {0}...", marketNumber);
                for (int i = 0; i < count; i++)
                {
                    // The first index picks the field and the second picks the row. Field 0 of the
                    // integer grid is the row date, so 20181203 parses to 3 Dec 2018 and prints in
                    // short date form.
                    Console.WriteLine("{0} O:{1} H:{2} L:{3} C:{4} V:{5} OpenInt:{6} TotalVol:{7} TotalOpenInt:{8} CloseBid:{9} CloseAsk:{10} Dow:{11}",
                        DateTime.ParseExact(intCast[0, i].ToString(), "yyyyMMdd", CultureInfo.InvariantCulture).ToShortDateString(),
                        fltCast[1, i],
                        fltCast[2, i],
                        fltCast[3, i],
                        fltCast[4, i],
                        intCast[3, i],
                        intCast[4, i],
                        intCast[5, i],
                        intCast[6, i],
                        fltCast[5, i],
                        fltCast[6, i],
                        fltCast[7, i]);
                }
            }
        }
    }
}
