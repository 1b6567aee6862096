/*
 * Reads chars from an in-memory string that Load ends with a sentinel char. forward moves with
 * NextChar and Retract, and PeekRelatively reads at an offset without moving it.
 * RE.DecodeCharacterSet uses it to walk a character class.
 */
using System;
 
namespace BelleLin
{
    class CStrBuffer
    {
        /// <summary>
        /// The hex escape '\x01A' reads as the same char as CBuffer's '\x1A'.
        /// </summary>
        private char eof = '\x01A';
        public  int  forward = 0;

        private string buffer="";


        public CStrBuffer(string buffer)
        {

            Load(buffer);
        }

        public CStrBuffer()
        {

        }

        public  string NextSymbol()
        {
            char ch = NextChar();
            string s = ch.ToString();
            
            if(ch=='\\')
                s +=NextChar();

            return s;
        }

        public char NextChar() 
        {
            // There is no bounds check, so reading past the appended sentinel throws
            // IndexOutOfRangeException.
            char   ch = buffer[forward++];

            return ch;
        }

        public char Retract()
        {

            forward--;
            char ch = buffer[forward];

            return ch;

        }
        
        /// <summary>
        /// Reads at forward+n without moving. Right after NextChar has returned '-', n = -2 gives
        /// the char before the '-'.
        /// </summary>
        public char PeekRelatively(int n)
        {

            char ch = buffer[forward+n];

            return ch;

        }

        public void Load(string buffer)
        {
            // The appended sentinel is what callers stop on, and Load also rewinds forward to 0.
            this.buffer=buffer + eof;
            forward=0;

        }

        /// <summary>
        /// Prints every char of a test file read through CBuffer until Lib.EOF.
        /// </summary>
        private void Test()
        {
            CBuffer cb = new CBuffer(@"../../ScannerGen/TestDat.txt");
            char ch = ' ';

            while ((ch = cb.NextChar()) != Lib.EOF)
            {
                Console.Write(ch);
            }
        }


    }
}
