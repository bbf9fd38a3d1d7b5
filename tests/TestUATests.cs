/*
 * Each test writes the CSV header plus its rows to a temporary file, points UA_DATA at it so the
 * stub API reads it, runs TestUA with console output captured, and checks the printed text.
 */
using System;
using System.Globalization;
using System.IO;
using QUAVIRIA;
using Xunit;

public class TestUATests
{
    private const string Header = "Market,Maturity,Date,Open,High,Low,Close,Volume,OpenInt,TotalVol,TotalOpenInt,CloseBid,CloseAsk,Dow\n";

    private static string RunOn(string data)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, Header + data);
        Environment.SetEnvironmentVariable("UA_DATA", path);
        // The invariant culture must be set before Run so decimals such as 1.5 print with a dot,
        // matching the expected strings.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        new TestUA().Run();
        return output.ToString();
    }

    [Fact]
    public void PrintsEachDayOfTheContract()
    {
        string output = RunOn("141,201812,20181203,1.5,2.5,3.5,4.5,11,12,13,14,5.5,6.5,1\n"
            + "141,201903,20181204,9,9,9,9,9,9,9,9,9,9,9\n"
            + "141,201812,20181205,21.25,22.25,23.25,24.25,31,32,33,34,25.25,26.25,3\n");
        Assert.Contains("12/03/2018 O:1.5 H:2.5 L:3.5 C:4.5 V:11 OpenInt:12 TotalVol:13 TotalOpenInt:14 CloseBid:5.5 CloseAsk:6.5 Dow:1\n", output);
        Assert.Contains("12/05/2018 O:21.25 H:22.25 L:23.25 C:24.25 V:31 OpenInt:32 TotalVol:33 TotalOpenInt:34 CloseBid:25.25 CloseAsk:26.25 Dow:3\n", output);
        // This row has maturity 201903, unlike the other two (201812), so it must not be printed.
        Assert.DoesNotContain("12/04/2018", output);
    }

    [Fact]
    public void ReportsAContractWithoutData()
    {
        // No row matches maturity 201812, so the stub returns -1 and TestUA must report missing
        // data.
        string output = RunOn("141,201903,20181204,9,9,9,9,9,9,9,9,9,9,9\n");
        Assert.Contains("No data found for contract 141", output);
    }
}
