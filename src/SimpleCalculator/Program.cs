/*
 * Runs the calculator parser's test, then waits for console input before exiting.
 */
using System;

namespace SimpleCalculator
{
    class Program
    {
        static void Main(string[] args)
        {
            // Test CalculatorParser
            new BelleLin.CalculatorParser().Test();
            Console.Read();
        }
    }
}
