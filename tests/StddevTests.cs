/*
 * Each test runs the entry point of the assembly that defines Operations, passing it a temporary
 * file and capturing what it prints, then checks the printed result, the error messages and the
 * rules in Operations. Run swaps Console.Out for a StringWriter and restores it afterwards.
 */
using System; //Console, exceptions
using System.IO; //File, StringWriter
using Operace;
using Xunit;

namespace Stddev.Tests;

public class StddevTests {

    //run the program's own entry point on a file holding content, return what it printed
    static string Run(string content) {
        // Null content passes no arguments, which triggers the usage message.
        string[] args = new string[0];
        if (content != null) {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            args = new string[] { path };
        }
        StringWriter output = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(output);
        try {
            typeof(Operations).Assembly.EntryPoint.Invoke(null, new object[] { args });
        } finally {
            // Restoring in finally keeps later tests from writing into this capture if the entry
            // point throws.
            Console.SetOut(old);
        }
        return output.ToString();
    }

    [Fact]
    public void PrintsSampleStandardDeviation() {
        // Values 2, 4 and 6 have mean 4 and sample variance (4+0+4)/2 = 4, so the deviation is 2.
        Assert.Equal(2.0, double.Parse(Run("2\t4\n6\n")), 1e-6);
    }

    [Fact]
    public void MainErrorPaths() {
        Assert.StartsWith("Usage: ./stddev <filename>", Run(null));
        Assert.StartsWith("Error: ", Run("7"));
        string[] lines = Run("1 x 3").Split('\n');
        Assert.Equal("Invalid number format: x", lines[0].Trim());
        // Once x is rejected, 1 and 3 remain: sample variance (1+1)/1 = 2, so the deviation is √2.
        Assert.Equal(Math.Sqrt(2.0), double.Parse(lines[1]), 1e-6);
    }

    [Fact]
    public void OperationsRules() {
        Operations operations = new Operations();
        Assert.Throws<DivideByZeroException>(() => operations.Div(1.0, 0.0));
        Assert.Equal(-3.0, operations.Sqr(3.0, -27.0, 0.000001), 1e-6);
        // The square root of 1e-12 is 1e-6, and Newton's iteration reaches it starting from 1.0.
        Assert.Equal(0.000001, operations.Sqr(2.0, 0.000000000001, 0.000001), 1e-12);
        Assert.Equal(0.0, operations.Sqr(2.0, 0.0, 0.000001));
        Assert.Throws<ArgumentException>(() => operations.Sqr(2.0, -4.0, 0.000001));
    }
}
