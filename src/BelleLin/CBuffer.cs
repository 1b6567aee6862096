/*
 * Reads a text file through a double buffer of two halves, with a sentinel char closing each half,
 * and hands out chars or backslash-escaped symbols. NextChar moves forward through the buffer and
 * refills one half when it reaches the sentinel at the end of the other. RetractCh, RetractSymbol
 * and the peek methods move back over data that is still loaded. forward, pageNo and lineNo are
 * shared by all readers, and GetPreviousLines and Substring save and restore them. Load must run
 * before any read, because only Load opens the reader.
 */
using System;

namespace BelleLin
{
    public class CBuffer
    {
        /// <summary>
        /// Each half holds BufferHalfSize-1 input chars. Its last slot is kept for the sentinel, so
        /// slots 1999 and 3999 hold eof from Load onward.
        /// </summary>
        private const int BufferHalfSize = 2000;
        private const int BufferSize = 2 * BufferHalfSize;


        private System.IO.StreamReader rs;
        /// <summary>
        /// Path that ResetLoad reopens and GetPreviousLines prints. Load overwrites it.
        /// </summary>
        private string fn = "../../ScannerGen.txt";

        /// <summary>
        /// Index of the next slot NextChar reads. lexeme_begining is set by callers and used with
        /// forward in ExtractLexeme.
        /// </summary>
        public int forward ;

        /// <summary>
        /// Serves both as the sentinel at the end of each half and as the end-of-input mark written
        /// after a short read. IsDone tells the two apart by slot position.
        /// </summary>
        private char eof = '\x1A';
        public  int  lexeme_begining = 0;
        public  int  forwardMax = 0;

        private char[] buffer=new char[BufferSize];
        /// <summary>
        /// pageNo counts the halves loaded after the first. RetractCh lowers it when it steps back
        /// over a half boundary, and at slot 0 of page 0 it returns '\0' without moving.
        /// </summary>
        private int    pageNo = 0;
        private int    lineNo = 0;

 
        public CBuffer(string fn)
        {
            
             Load(fn);
        }
 
        /// <summary>
        /// Sets the sentinels but opens no reader, so Load must be called before NextChar.
        /// </summary>
        public CBuffer()
        {
            buffer[BufferHalfSize - 1] = eof;
            buffer[BufferSize-1]       = eof;
            forward  = 0;
            pageNo   = 0;
            lineNo   = 0;

        }

        public void Load(string fn)
        {
            this.fn = fn;
            
            rs  = new System.IO.StreamReader(fn);

            // reloadFirstHalf increments pageNo, so pageNo is reset to 0 afterwards. The second
            // half is not read until NextChar consumes the sentinel at slot 1999.
            reloadFirstHalf();
            buffer[BufferHalfSize - 1] = eof;
            buffer[BufferSize - 1] = eof;
            forward = 0;
            forwardMax = 0;
            pageNo = 0;
            lineNo = 0;
         }

         public char  NextChar() 
         {
            // forward always points past the char just read, so the checks below compare against
            // the slot after the sentinel.
            char ch=buffer[forward++];

            if(ch==eof)
            {
                // forward == 2000 means the sentinel at slot 1999 was read. The second half is
                // refilled and its first char is returned in place of the sentinel.
                if(forward==BufferHalfSize)
                {
                    reloadSecondHalf();
                    forward=BufferHalfSize;
                    ch=buffer[forward++];
                }
                else if(forward==BufferSize)
                {
                    // The sentinel at slot 3999 wraps to the first half, which is overwritten. The
                    // second half's data stays loaded, so RetractCh can still step back into it.
                    reloadFirstHalf();
                    forward=0;
                    ch=buffer[forward++];
                }
                else
                {
                    // forward stays on eof, so later calls read it again.
                    rs.Close();
                    forward--;
                }
            }

            // forwardMax records the furthest position read.
            if (forward > forwardMax) forwardMax = forward;
            if (ch == '\n') lineNo++;

            return ch;
        }

        /// <summary>
        /// A backslash and the char after it come back as one two-char symbol, so an escaped char
        /// is never split across calls.
        /// </summary>
        public  string NextSymbol()
        {
            char   ch=NextChar();
            string s=ch.ToString();

            if (ch == '\\')
                s += NextChar();

            return s;
            
        }
 
         public void QUIT()
         {
             rs.Close();
             
         }
         ~CBuffer()
         {

         }



        /// <summary>
        /// Steps back one slot and returns the char now at forward. Sentinel slots are skipped, so
        /// callers see only input chars, or '\0' at the very start.
        /// </summary>
        public char  RetractCh()
        {
            char  ch = '\0';

            if (forward == 0)
            {
                 if (pageNo == 0)
                     return ch;

                // From slot 0 of a later page it crosses into the other half past the sentinel at
                // 3999. For example, forward 0 becomes 3998 and returns buffer[3998].
                forward     = BufferSize-1;
                ch          = buffer[--forward];
                pageNo--;

            }
            else if (forward == BufferHalfSize)
            {
                // From slot 2000 it skips the sentinel at 1999 and lands on slot 1998.
                pageNo--;
                forward--;
                ch = buffer[--forward];
            }
            else
            {
                forward--;
                ch = buffer[forward];

                // An eof found here is an end-of-input mark, and the recursive call steps over it
                // to the char before.
                if (ch == eof)
                    ch = RetractCh();
            }
            return ch;
        }

        public string RetractSymbol()
        {

            string ch="";

            // Steps back one char, then looks one further back. A backslash there joins the pair
            // into one symbol and leaves forward before it. Otherwise forward goes back to just
            // before the single char.
            ch = RetractCh().ToString();

            int    f  = forward;
            char   pch = RetractCh();

            if (pch == '\\')
            {
                ch = '\\'+ch;
            }
            else
                forward=f;
            return ch;

        }
  
        /// <summary>
        /// Moves n chars forward (n &gt; 0) or -n chars back (n &lt; 0), returns the last char
        /// passed, and leaves forward there. For n == 0 neither loop runs and the result is '\0'.
        /// </summary>
        public char PeekChRelatively(int n)
        {
            char ch='\0';

            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                    ch = NextChar();
            }
            else
            {
                for (int i = n; i < 0; i++)
                    ch = RetractCh();
            }
            return ch;
        }
 
        /// <summary>
        /// Positive n reads n symbols forward and returns the last one. Negative n steps back |n|
        /// symbols and returns the last one stepped over.
        /// </summary>
        public string PeekSymbolRelatively(int n)
        {
            string re = '\0'.ToString();
 
            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                    re = NextSymbol();
            }
            else
            {
                for (int i = n; i < 0; i++)
                    re = RetractSymbol();
            }
            return re;
        }



        /// <summary>
        /// Closes the reader and reopens fn, so reading restarts at the beginning with all counters
        /// reset.
        /// </summary>
        private void ResetLoad()
        {
            rs.Close();
            Load(fn);
        }

        private void reloadFirstHalf()
        {

            // Fills at most slots 0..1998, leaving slot 1999 for the sentinel.
            int n = rs.ReadBlock(buffer, 0, BufferHalfSize - 1);

            // On a short read the end mark goes right after the data. For example, n = 500 puts
            // eof at slot 500, ahead of the sentinel.
            if (n < BufferHalfSize - 1)
                buffer[n] = eof;
 
            pageNo++;
        }

        private void reloadSecondHalf()
        {
 
            // Same as reloadFirstHalf for slots 2000..3998. For example, n = 10 puts the end mark
            // at slot 2010.
            int n=rs.ReadBlock(buffer, BufferHalfSize, BufferHalfSize - 1);

            if (n < BufferHalfSize - 1)
                buffer[BufferHalfSize + n] = eof;
            
            pageNo++;
        }


        /// <summary>
        /// Walks back through up to ln newlines, or to the start of the first page, building the
        /// text in order. Each newline gets the label "[lineNo-i]", so with lineNo 7 the labels
        /// read [7], then [6]. forward and pageNo are restored at the end.
        /// </summary>
        public string GetPreviousLines(int ln)
        {
 			 int pg = pageNo;
			 int f  = forward;

 			 int  i=0;
			 string rs="";

			 while(i<ln && (forward>0 || pageNo>0))
			 {
			    char ch=RetractCh();
 			    if (ch == '\n')
				{
				    rs = "["+(lineNo-i)+"]" +ch+rs;
				    i++;
				    continue;
				}

				rs= ch+rs;
			 }

			   // The header gives the current line count and the file name without its directory.
			   rs="At the line no "+lineNo+" of "+new System.IO.FileInfo(fn).Name+"\n"+rs;

			   pageNo=pg;
			   forward=f;

		       return rs;
		 }

		/// <summary>
		/// Retracts up to length chars, stopping when forward reaches fromPtr, and then restores
		/// the position. For example, forward 10, fromPtr 7 and length 3 retract slots 9, 8 and 7
		/// and return them in the order 7, 8, 9.
		/// </summary>
		public string Substring(int fromPtr,int length)
		{
			int pg = pageNo;
			int f  = forward;
			
		 	char  ch;
			string rt="";

 			for(int i=0;i<length && forward!=fromPtr;i++)
			{
			    ch=RetractCh();
			    rt=ch+rt;
			}
			pageNo  = pg;
			forward = f;

			return rt;
		}

        /// <summary>
        /// The modulo gives the distance from lexeme_begining to forward. For example, begin 3990
        /// and forward 5 give (5-3990+4000)%4000 = 15.
        /// </summary>
        public string ExtractLexeme()
        {
            // A lexeme that wraps from the second half back to the first ends below its start.
            return Substring(this.lexeme_begining, (this.forward - this.lexeme_begining + BufferSize) % BufferSize);
        }

		/// <summary>
		/// A negative forward is reported and ends the scan. The real end of input, an eof that is
		/// not the sentinel in the last slot of a half, also counts as done.
		/// </summary>
		public bool IsDone()
		{
			 // The sentinel slots give 1999 % 2000 and 3999 % 2000, both 1999, so they are
			 // excluded, while an eof at slot 500 ends the scan.
			 if(forward<0)
			 {
                 Console.Write("Aborted abruptedly :  forward :"+forward+" char nextChar() in GALRENORLexicalAnalyzer()");
			     return true;
			 }
			 else if(forward>forwardMax || buffer[forward]==eof && forward%BufferHalfSize!=BufferHalfSize-1)
			    return true;

			 return false;
		}
 
		/// <summary>
		/// Reads a test file char by char, retracts, reopens it, and repeats the same by symbol,
		/// printing each item in brackets.
		/// </summary>
		public void Test()
		{
			CBuffer cb=new CBuffer(@"../../ScannerGen/TestDat.txt");
			char ch=' ';
			Console.WriteLine("\nSCH:");	
			while((ch=cb.NextChar())!=eof)
			{
 				 Console.Write("["+ch+"]");
			}


			Console.WriteLine("\nRetractCH:");	
			// Retracting past the start of the first page prints '\0' for each remaining step.
			for(int i=0;i<BufferSize-2;i++)
			{
 				ch=cb.RetractCh();
				Console.Write("["+ch+"]");
			}
 
			Console.WriteLine("\nSYMBOL:");	
			cb.ResetLoad();

			string s="";
			while((s=cb.NextSymbol())!=eof.ToString())
			{
			  	Console.Write("["+s+"]");
			}
			 

			Console.WriteLine("\nRetractSYmbol:");	
			for(int i=0;i<BufferSize-2;i++)
			{
 				s=cb.RetractSymbol();
				Console.Write("["+s+"]");
			}
		}



    }
}
