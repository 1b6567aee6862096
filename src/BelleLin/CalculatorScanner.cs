using System;

/*
 * Scanner for the Calculator
 */
namespace BelleLin
{
    /**
     * ----------------------------------------
     * CalculatorScanner
     * ----------------------------------------
     * A lexical analyzer to include in GALRENOR Parsers
     */
    public class CalculatorScanner : GALRENORLexicalAnalyzer
    {
        /**
         * ----------------------------------------
         * Test
         * ----------------------------------------
         * Reads tokens from a source file and prints them, for testing
         * GALRENORLexicalAnalyzer.
         * @param fn the source file name
         */
        public void Test(String fn)
        {
            install(fn);
            // The do-while reads and prints one token before checking IsDone, so there is always
            // at least one line of output.
            do
            {
                // Actions returns either a string or null. A null token code prints as empty
                // brackets.
                String tokenCode = (String)lexan();
                System.Console.WriteLine("[" + tokenCode + "]" + lexbuf);
            }
            while (!IsDone());
        }

        /**
         * ------------------------------------
         * Actions
         * ------------------------------------
         * Carry out token actions.
         * @param state the FSA final state number
         * @return the token class name
         */
        protected override Object Actions(int state)
        {
            // The state numbers must match the final states installed in Install. Any other state
            // gets a null token code.
            switch (state)
            {
                case 1:
                case 2:
                    return "WS"; 
                case 3:
                case 7:
                case 10:
                case 11:
                    // Only number states set yyoval here, from the whole lexeme text; 10 and 11 end
                    // a number with a decimal point or an exponent, so every number is a double.
                    yyoval = double.Parse(lexbuf, System.Globalization.CultureInfo.InvariantCulture);
                    return "NUM"; 
                case 4:
                    return "CR"; 
                case 5:
                    // The lexeme text itself is the token class, so each distinct text is a class
                    // of its own.
                    return lexbuf; 
                case 6:
                    return "WS"; 
                default:
                    return null;
            }
        } 
        
        /**
         * --------------------------------------------
         * Install
         * --------------------------------------------
         * Install a transition table, final states, and lookaheads.
         */
        protected override void Install()
        {
            // Changing a state number here means updating FinalStates, Lookaheads and the cases in
            // Actions to match.
            trans = new int[,] { {0,1,9},
{0,4,10},
{0,2,13},
{0,1,32},
{0,6,33},
{0,6,34},
{0,6,35},
{0,6,36},
{0,6,37},
{0,6,38},
{0,6,39},
{0,5,40},
{0,5,41},
{0,5,42},
{0,5,43},
{0,6,44},
{0,5,45},
{0,6,46},
{0,5,47},
{0,3,48},
{0,3,49},
{0,3,50},
{0,3,51},
{0,3,52},
{0,3,53},
{0,3,54},
{0,3,55},
{0,3,56},
{0,3,57},
{0,6,58},
{0,6,59},
{0,6,60},
{0,6,61},
{0,6,62},
{0,6,63},
{0,6,64},
{0,6,65},
{0,6,66},
{0,6,67},
{0,6,68},
{0,6,69},
{0,6,70},
{0,6,71},
{0,6,72},
{0,6,73},
{0,6,74},
{0,6,75},
{0,6,76},
{0,6,77},
{0,6,78},
{0,6,79},
{0,6,80},
{0,6,81},
{0,6,82},
{0,6,83},
{0,6,84},
{0,6,85},
{0,6,86},
{0,6,87},
{0,6,88},
{0,6,89},
{0,6,90},
{0,6,91},
{0,6,92},
{0,6,93},
{0,6,94},
{0,6,95},
{0,6,96},
{0,6,97},
{0,6,98},
{0,6,99},
{0,6,100},
{0,6,101},
{0,6,102},
{0,6,103},
{0,6,104},
{0,6,105},
{0,6,106},
{0,6,107},
{0,6,108},
{0,6,109},
{0,6,110},
{0,6,111},
{0,6,112},
{0,6,113},
{0,6,114},
{0,6,115},
{0,6,116},
{0,6,117},
{0,6,118},
{0,6,119},
{0,6,120},
{0,6,121},
{0,6,122},
{0,6,123},
{0,6,124},
{0,6,125},
{0,6,126},
{0,6,127},
{1,2,9},
{1,2,13},
{1,2,32},
{2,2,9},
{2,2,13},
{2,2,32},
{3,8,46},
{3,7,48},
{3,7,49},
{3,7,50},
{3,7,51},
{3,7,52},
{3,7,53},
{3,7,54},
{3,7,55},
{3,7,56},
{3,7,57},
{3,9,69},
{7,8,46},
{7,7,48},
{7,7,49},
{7,7,50},
{7,7,51},
{7,7,52},
{7,7,53},
{7,7,54},
{7,7,55},
{7,7,56},
{7,7,57},
{7,9,69},
{8,10,48},
{8,10,49},
{8,10,50},
{8,10,51},
{8,10,52},
{8,10,53},
{8,10,54},
{8,10,55},
{8,10,56},
{8,10,57},
{9,12,43},
{9,12,45},
{9,11,48},
{9,11,49},
{9,11,50},
{9,11,51},
{9,11,52},
{9,11,53},
{9,11,54},
{9,11,55},
{9,11,56},
{9,11,57},
{10,10,48},
{10,10,49},
{10,10,50},
{10,10,51},
{10,10,52},
{10,10,53},
{10,10,54},
{10,10,55},
{10,10,56},
{10,10,57},
{10,9,69},
{11,11,48},
{11,11,49},
{11,11,50},
{11,11,51},
{11,11,52},
{11,11,53},
{11,11,54},
{11,11,55},
{11,11,56},
{11,11,57},
{12,11,48},
{12,11,49},
{12,11,50},
{12,11,51},
{12,11,52},
{12,11,53},
{12,11,54},
{12,11,55},
{12,11,56},
{12,11,57} };
            // Every state listed here has a case in Actions. The list is unsorted and repeats 1, 3
            // and 5.
            FinalStates = new int[] {
            1,
2,
3,
7,
10,
11,
4,
5,
1,
3,
5,
6
            };
            // The first four groups match the state groupings in Actions: WS, NUM, CR and
            // lexeme-named tokens.
            Lookaheads = new String[] {"1,2;;","3,7,10,11;;","4;;","5;;","1,3,5,6;;"};
        } 
    } // end of class CalculatorScanner
} // end of namespace BelleLin
