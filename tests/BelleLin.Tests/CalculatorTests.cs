/*
 * Runs the SimpleCalculator program over a Calculator.txt written beside the test binaries, and
 * checks what it prints up to and after a syntax error.
 */
using System.IO;
using Xunit;

namespace BelleLin.Tests
{
    public class CalculatorTests
    {
        [Fact]
        public void SimpleCalculatorPrintsEachLineOfCalculatorTxtThenTheSyntaxError()
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Calculator.txt");
            File.WriteAllText(file, "2+3*4\n(2+3)*4\n\n7-2-1\n8/2/2\n2.5*2+1E2/4\n2+*3\n9\n");

            string output = TestSupport.Console(() => TestSupport.Main("SimpleCalculator", "SimpleCalculator.Program"));

            string[] lines = output.Split('\n');
            // 8/2/2 is (8/2)/2 = 2 and 2.5*2+1E2/4 is 5+25 = 30, and the blank line prints
            // nothing. After the error on 2+*3, the last line (9) is not evaluated.
            Assert.Equal(new[] { "14", "20", "4", "2", "30" }, lines[0..5]);
            Assert.Contains("Unexpected  Symbol *", output);
            Assert.Contains("2+*3", output);
            Assert.DoesNotContain("\n9\n", output);
        }
    }
}
