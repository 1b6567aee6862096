using System;
using BelleLin;

namespace GALRENORGeneratorConsoleApplication.yacc
{
    /// <summary>
    /// Parser generator entry class.
    /// </summary>
    internal class BelleLin
    {
        /// <summary>
        /// "lex SPEC NAMESPACE CLASS" writes the scanner SPEC.cs; "yacc FILE" writes the parser
        /// generator's own parser to FILE.
        /// </summary>
        static int Main(string[] args)
        {
            try
            {
                if (args.Length == 4 && args[0] == "lex")
                    new LAG91Parser().GenerateLA(args[1], args[2], args[3]);
                else if (args.Length == 2 && args[0] == "yacc")
                    new ParserGeneratorGenerator().Do(args[1]);
                else
                {
                    Console.WriteLine("usage: GALRENORGeneratorConsoleApplication lex SPEC NAMESPACE CLASS");
                    Console.WriteLine("       GALRENORGeneratorConsoleApplication yacc FILE");
                    return 1;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
            return 0;
        }
    }
}
