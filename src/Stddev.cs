/*
 * Reads whitespace-separated numbers from the file named by the first argument, skips tokens that
 * fail to parse, and prints a value built from their mean and their sum of squared deviations,
 * with the arithmetic steps routed through Operace.Operations calls.
 */
using System; //Console
using System.IO; //File

namespace Stddev;

class Stddev {

    //sum array
    static double Sum(double[] nums) {
        double sum = 0;
        for (int i = 0; i < nums.Length; i++) {
            double x = nums[i];
            sum = sum+x;
        }
        return sum;
    }

    //get sum of squares minus deviation*deviation*(len)
    static double Sum_square(double[] nums, double deviation) {
        deviation = deviation*deviation;
        double length = nums.Length;
        double sum = 0;
        for (int i = 0; i < nums.Length; i++) {
            double num = nums[i];
            num = num*num;
            sum = sum + num;//get partial sums
        }
        // Sum of squares minus len times mean squared equals the sum of squared deviations; for
        // {1, 3}: 10 - 2*4 = 2.
        return sum-length*deviation;
    }

    static void Main(string[] args) {
        if (args.Length < 1) {
            Console.WriteLine("Usage: ./stddev <filename>");
            return;
        }

        string filename = args[0];

        Operace.Operations operations = new Operace.Operations();

        try {
            // Load file content
            string content = File.ReadAllText(filename);
            
            // Split by whitespace and parse as doubles
            string[] parts = content.Split(new char[] { ' ', '\t', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            double[] nums = new double[parts.Length];
            
            int count = 0;
            for (int i = 0; i < parts.Length; i++) {
                if (double.TryParse(parts[i], out double n)) {
                    // count advances only on a successful parse, so valid numbers pack to the
                    // front of nums.
                    nums[count++] = n;
                } else {
                    //the entry is skipped and not counted in len
                    Console.WriteLine("Invalid number format: " + parts[i]);
                }
            }
            // Trims the unfilled tail so len counts only parsed numbers and no leftover zeros
            // enter the sums.
            Array.Resize(ref nums, count);
            
            double len = nums.Length;
            double sum = Sum(nums);
            double avg = operations.Mul(operations.Div(1.0, len),sum);
            // Passes len-1, so the spread is divided by one less than the count of numbers.
            double divDenom = operations.Div(1.0, operations.Sub(len, 1.0));
            double sumSquare = operations.Mul(divDenom, Sum_square(nums, avg));
            double stddev = operations.Sqr(2.0, sumSquare, 0.000001);
            
            Console.WriteLine(stddev);
        } catch (Exception ex) {
            Console.WriteLine("Error: " + ex.Message);
        }
    }
}
