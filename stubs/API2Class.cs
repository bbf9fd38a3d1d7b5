// Stand-in for the market-data service's UA API: reads its daily records from the CSV file named by UA_DATA.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UA
{
    public class API2Class
    {
        private List<string[]> retrieved = new List<string[]>();
        private bool contractFound;

        public void RetrieveContract(int marketNumber, int monthYear, int loadStartDate, int loadEndDate)
        {
            retrieved.Clear();
            contractFound = false;
            string[] lines = File.ReadAllLines(Environment.GetEnvironmentVariable("UA_DATA"));
            // Columns: Market,Maturity,Date,Open,High,Low,Close,Volume,OpenInt,TotalVol,TotalOpenInt,CloseBid,CloseAsk,Dow
            for (int i = 1; i < lines.Length; i++)
            {
                string[] fields = lines[i].Split(',');
                if (int.Parse(fields[0]) != marketNumber || int.Parse(fields[1]) != monthYear)
                {
                    continue;
                }
                contractFound = true;
                int date = int.Parse(fields[2]);
                if ((loadStartDate == -1 || date >= loadStartDate) && (loadEndDate == -1 || date <= loadEndDate))
                {
                    retrieved.Add(fields);
                }
            }
        }

        public int CopyRetrievedDataToArray2(short unused, out object intResultArray, out object fltResultArray)
        {
            int[,] ints = new int[7, retrieved.Count];
            double[,] floats = new double[8, retrieved.Count];
            for (int day = 0; day < retrieved.Count; day++)
            {
                string[] fields = retrieved[day];
                ints[0, day] = int.Parse(fields[2]);
                for (int field = 3; field <= 6; field++)
                {
                    // Open..Close go to floats 1..4, Volume..TotalOpenInt to ints 3..6.
                    floats[field - 2, day] = double.Parse(fields[field], CultureInfo.InvariantCulture);
                    ints[field, day] = int.Parse(fields[field + 4], CultureInfo.InvariantCulture);
                }
                for (int field = 5; field <= 7; field++)
                {
                    floats[field, day] = double.Parse(fields[field + 6], CultureInfo.InvariantCulture);
                }
            }
            intResultArray = ints;
            fltResultArray = floats;
            return contractFound ? retrieved.Count : -1;
        }
    }
}
