/*
 * Evaluates a text of arithmetic lines with an LR parser whose tables install() fills. Test points
 * the scanner at Calculator.txt and runs Parse, and each reduce by production pn calls Action(pn),
 * which combines the values on the stack S. The tables give * and / higher precedence than + and
 * -, all left associative, and the value of each expr CR line is printed. The first scan or syntax
 * error ends the whole run with its message, so the lines after it are not parsed.
 */
using System;
namespace BelleLin
{
    public class CalculatorParser : LRParser
    {
        /// <summary>
        /// Parses Calculator.txt in the program's own folder and prints the value of each line.
        /// A scan or syntax error prints the parser's message.
        /// </summary>
        public void Test()
        {
            try
            {
                // The file is looked for in the folder the program runs from, not in the working
                // directory.
                lexan.install(System.IO.Path.Combine(AppContext.BaseDirectory, "Calculator.txt"));
                Parse();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// S[0] receives the value of the production's left side, and S[1], S[2] and so on hold the
        /// values of its right-side symbols in order, so case 11 takes S[2], the expr between the
        /// parentheses.
        /// </summary>
        protected override void Action(int pn)
        {
            switch (pn)
            {
                case 0:/*lines' -- lines */
                    break;
                case 1:/*lines -- lines line */
                    break;
                case 2:/*lines -- */
                    break;
                case 3:/*line -- expr CR */
                    // Only a line with an expression prints; a bare CR line (case 4) prints
                    // nothing, so blank lines leave no gap in the output.
                    Console.WriteLine(S[1]);
                    break;
                case 4:/*line -- CR */
                    break;
                case 5:/*expr -- expr + term */
                    S[0] = (double)S[1] + (double)S[3];
                    break;
                case 6:/*expr -- expr - term */
                    S[0] = (double)S[1] - (double)S[3];
                    break;
                case 7:/*expr -- term */
                    S[0] = S[1];
                    break;
                case 8:/*term -- term * factor */
                    S[0] = (double)S[1] * (double)S[3];
                    break;
                case 9:/*term -- term / factor */
                    // The casts read the operands as double, so a division by zero gives infinity
                    // or NaN rather than an exception.
                    S[0] = (double)S[1] / (double)S[3];
                    break;
                case 10:/*term -- factor */
                    S[0] = S[1];
                    break;
                case 11:/*factor -- ( expr ) */
                    S[0] = S[2];
                    break;
                case 12:/*factor -- NUM */
                    S[0] = S[1];
                    break;
                default:
                    break;
            }
        }///end of the function

protected override void install()
{
Lib.IsDebuging = false;
lexan = new CalculatorScanner();
// In state 0 every token that can begin the input, end of input included, reduces by 2 (the empty
// lines), and O then leads to state 1; for an empty file, state 1 accepts at once on \x1A.
A.Add(0,"\x1A",'r',2);
A.Add(0,"(",'r',2);
A.Add(0,"CR",'r',2);
A.Add(0,"NUM",'r',2);
A.Add(1,"\x1A",'a',0);
A.Add(1,"(",'s',7);
A.Add(1,"CR",'s',8);
A.Add(1,"NUM",'s',6);
A.Add(2,"\x1A",'r',1);
A.Add(2,"(",'r',1);
A.Add(2,"CR",'r',1);
A.Add(2,"NUM",'r',1);
A.Add(3,"+",'s',9);
A.Add(3,"-",'s',10);
A.Add(3,"CR",'s',11);
// In a state reached after a term, * and / shift while +, -, ) and CR reduce, which makes * and /
// bind tighter.
A.Add(4,")",'r',7);
A.Add(4,"*",'s',12);
A.Add(4,"+",'r',7);
A.Add(4,"-",'r',7);
A.Add(4,"/",'s',13);
A.Add(4,"CR",'r',7);
A.Add(5,")",'r',10);
A.Add(5,"*",'r',10);
A.Add(5,"+",'r',10);
A.Add(5,"-",'r',10);
A.Add(5,"/",'r',10);
A.Add(5,"CR",'r',10);
A.Add(6,")",'r',12);
A.Add(6,"*",'r',12);
A.Add(6,"+",'r',12);
A.Add(6,"-",'r',12);
A.Add(6,"/",'r',12);
A.Add(6,"CR",'r',12);
A.Add(7,"(",'s',7);
A.Add(7,"NUM",'s',6);
A.Add(8,"\x1A",'r',4);
A.Add(8,"(",'r',4);
A.Add(8,"CR",'r',4);
A.Add(8,"NUM",'r',4);
A.Add(9,"(",'s',7);
A.Add(9,"NUM",'s',6);
A.Add(10,"(",'s',7);
A.Add(10,"NUM",'s',6);
A.Add(11,"\x1A",'r',3);
A.Add(11,"(",'r',3);
A.Add(11,"CR",'r',3);
A.Add(11,"NUM",'r',3);
A.Add(12,"(",'s',7);
A.Add(12,"NUM",'s',6);
A.Add(13,"(",'s',7);
A.Add(13,"NUM",'s',6);
A.Add(14,")",'s',19);
A.Add(14,"+",'s',9);
A.Add(14,"-",'s',10);
// Trace of 2+3*4 CR: after 2 + 3 the parser is in state 15 and shifts *, reduces 3*4 by 8 to 12,
// then 2+12 by 5 to 14, which case 3 prints. On + or - this state reduces first, so 7-2-1 is
// (7-2)-1 = 4.
A.Add(15,")",'r',5);
A.Add(15,"*",'s',12);
A.Add(15,"+",'r',5);
A.Add(15,"-",'r',5);
A.Add(15,"/",'s',13);
A.Add(15,"CR",'r',5);
A.Add(16,")",'r',6);
A.Add(16,"*",'s',12);
A.Add(16,"+",'r',6);
A.Add(16,"-",'r',6);
A.Add(16,"/",'s',13);
A.Add(16,"CR",'r',6);
A.Add(17,")",'r',8);
A.Add(17,"*",'r',8);
A.Add(17,"+",'r',8);
A.Add(17,"-",'r',8);
A.Add(17,"/",'r',8);
A.Add(17,"CR",'r',8);
A.Add(18,")",'r',9);
A.Add(18,"*",'r',9);
A.Add(18,"+",'r',9);
A.Add(18,"-",'r',9);
A.Add(18,"/",'r',9);
A.Add(18,"CR",'r',9);
A.Add(19,")",'r',11);
A.Add(19,"*",'r',11);
A.Add(19,"+",'r',11);
A.Add(19,"-",'r',11);
A.Add(19,"/",'r',11);
A.Add(19,"CR",'r',11);
O.Add(0,"lines",1);
O.Add(1,"expr",3);
O.Add(1,"factor",5);
O.Add(1,"line",2);
O.Add(1,"term",4);
O.Add(7,"expr",14);
O.Add(7,"factor",5);
O.Add(7,"term",4);
O.Add(9,"factor",5);
O.Add(9,"term",15);
O.Add(10,"factor",5);
O.Add(10,"term",16);
O.Add(12,"factor",17);
O.Add(13,"factor",18);
G.Add(G.N,"lines' lines line expr term factor");
G.Add(G.T,"NUM + - * / ( ) CR");
// A production's place in this list, counted from 1, is its number in the 'r' entries and in
// Action, so 'r',2 reduces by lines -> with an empty right side.
P.Add("lines -> lines line");
P.Add("lines -> ");
P.Add("line -> expr CR");
P.Add("line -> CR");
P.Add("expr -> expr + term");
P.Add("expr -> expr - term");
P.Add("expr -> term");
P.Add("term -> term * factor");
P.Add("term -> term / factor");
P.Add("term -> factor");
P.Add("factor -> ( expr )");
P.Add("factor -> NUM");
}//end of function
    }
}
