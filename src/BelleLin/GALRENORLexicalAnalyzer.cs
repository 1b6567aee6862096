/*
 * Splits a loaded text file into tokens with a deterministic automaton given as a transition
 * table, and builds error reports that show nearby source lines. A subclass fills trans,
 * FinalStates and Lookaheads in Install and maps accepting states to tokens in Actions. The base
 * constructor runs Install, then parses Lookaheads into parallel lists of accepting-state sets,
 * token modes and lookahead-state sets. After install(fileName) loads the text and appends an EOF
 * mark, each lexan call reads from forward and records the visited states. On a dead end it backs
 * up to the deepest final state, so the longest match wins; CTest1 shows the call order: install,
 * then lexan until IsDone.
 */
namespace BelleLin
{
	using System;
	using System.IO;
	using System.Collections;

	public class GALRENORLexicalAnalyzer:CObjects
	{
		public object yyoval;
		
		public string sourceFileName = "";  	// the name of the source file which contains
												// the inputing text.	
		public string sourceFile = "";		// the text loaded from the source file.
		
		public CBuffer buffer = new CBuffer() ; 

		/// <summary>
		/// Index in sourceFile where the current lexeme starts; lexan sets it from forward on each
		/// call.
		/// </summary>
		public int lexeme_begining = 0;
		/// <summary>
		/// Index of the next char to read; nextchar advances it, backtracking and lookahead move it
		/// back, and once it reaches or passes the end IsDone reports finished.
		/// </summary>
		public int forward = 0;
		/// <summary>
		/// Copy of forward taken before backtracking; GetPreviousLines starts its listing there, so
		/// a report includes the char that caused the dead end.
		/// </summary>
		public int forward1 = 0;
		/// <summary>
		/// Count of newlines read so far, so lineNo+1 is the 1-based line shown in messages.
		/// </summary>
		int lineNo = 0 ;
		/// <summary>
		/// Index just after the last newline counted into lineNo.
		/// </summary>
		int line_begining = 0 ;
			
		// not used any more
		ArrayList	alphabet = new ArrayList();
		public string lexbuf = "";		// a vector to store the reading symbols.
		
		int[,] n = new int[2,3] { {1, 2, 3 }, { 2, 3, 4 } };

		
		bool IsEnd = false;

		/// <summary>
		/// States where backtracking in lexan may stop and pass the lexeme to Actions.
		/// </summary>
		protected int[] FinalStates ;
		protected string[] Lookaheads ;

		/// <summary>
		/// Parallel lists built from Lookaheads: each AcceptionStates entry is a Set of states,
		/// each TokenModes entry a char ('$' makes lexan stop at once), and each LookaheadStates
		/// entry a Set that may be empty.
		/// </summary>
		protected ArrayList AcceptionStates;
		protected ArrayList LookaheadStates;
		protected ArrayList TokenModes;
		

		/// <summary>
		/// Transition rows {fromState, toState, charCode}; move searches them linearly and treats a
		/// missing row as no move.
		/// </summary>
		protected int[,] trans;

		public GALRENORLexicalAnalyzer()
		{
			// Install must run first because it fills Lookaheads, which the loop below reads; with
			// the empty base Install, Lookaheads stays null and the loop throws.
			Install() ;
			AcceptionStates = new ArrayList();
			LookaheadStates = new ArrayList();
			TokenModes = new ArrayList();
			// Each Lookaheads entry has the form "acceptStates;mode;lookaheadStates", and the
			// Split needs all three fields. The lists are filled in parallel, so index k in
			// AcceptionStates, TokenModes and LookaheadStates describes the same rule.
			for ( int i=0; i<Lookaheads.Length; i++ )
			{
				string lah = Lookaheads[i];
				string[] strs1 = lah.Split(';');

				//accetpation states
				string[] strs2 = strs1[0].Split(',');
				Set asSet = new Set();
				for ( int ns=0; ns<strs2.Length; ns++ )
				{
					asSet.Add(int.Parse(strs2[ns]));
				}
				AcceptionStates.Add(asSet);

				//token mode
				char tokenmode = strs1[1]==""? ' ': strs1[1][0];
				TokenModes.Add(tokenmode);

				//lookahead states set
				string[] strs3 = strs1[2].Split(',');
				Set lhSet = new Set();
				for ( int ns=0; ns<strs3.Length; ns++ )
				{
					// An empty lookahead field splits into one empty string, which is skipped, so
					// the set stays empty.
					if ( strs3[ns]!="" )
						lhSet.Add(int.Parse(strs3[ns]));
				}
				LookaheadStates.Add(lhSet);
			}
					
		}


		/// <summary>
		/// Maps an accepting state to the value lexan returns; a null result makes lexan end
		/// scanning.
		/// </summary>
		protected virtual object Actions(int s)
		{
			return null;
		}

		/// <summary>
		/// Hook that must assign trans, FinalStates and Lookaheads; the constructor calls it before
		/// anything else.
		/// </summary>
		protected virtual void Install()
		{

		}


		/// <summary>
		/// The line count comes from forward, but the text is prepended backward from forward1,
		/// clamped to the last index, and each line after a newline gets a falling line number. It
		/// returns after ln+1 newlines or at the file start, so ln=5 shows up to six numbered
		/// lines.
		/// </summary>
		public string GetPreviousLines(int ln)
		{
			int ln1=0;
			for ( int i=0; i<forward && i<sourceFile.Length; i++ )
				if ( sourceFile[i] =='\n' ) 
					ln1++;


			int lnNum = ln1;

			string wrappedStr = "";
		
			for (
				int i= forward1<sourceFile.Length? forward1: sourceFile.Length-1;
				i>=0; i-- )
			{
				if ( sourceFile[i]=='\n' )
				{
					wrappedStr = "[" + ln1 + "] " + wrappedStr;
					ln--;
					ln1--;
					if ( ln <0 || ln1<0 )
					{
						return "ERROR at the line no " + lnNum + " of " + (new FileInfo ( sourceFileName )).Name + "\n" + wrappedStr;
					}
				}
				wrappedStr = sourceFile[i] + wrappedStr; 		
			}
			wrappedStr = "[" + ln1 + "] " + wrappedStr;
			wrappedStr = "ERROR at the line no " + lnNum + " of " + (new FileInfo ( sourceFileName )).Name + "\n" + wrappedStr;	
			return wrappedStr;	
		}

	
		/// <summary>
		/// Drops leftNum chars from the front and rightNum from the end, so "abcd" with (1,1)
		/// becomes "bc"; if lexbuf is not longer than leftNum+rightNum it is left as it is and
		/// false is returned.
		/// </summary>
		public bool LexbufTrim(int leftNum, int rightNum)
		{
			if (lexbuf.Length > (leftNum+rightNum))
			{
				lexbuf = lexbuf.Substring(leftNum, lexbuf.Length - leftNum - rightNum);
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Only un-reads chars; lineNo is not reduced.
		/// </summary>
		protected void Retract(int num)
		{
			forward -= num;
		}

		/// <summary>
		/// Sets the read position relative to the lexeme start, so offset 2 makes the next read
		/// take the third char of the current lexeme.
		/// </summary>
		public void SetForwardWithOffset( int offset )
		{
			forward = lexeme_begining + offset;
		}
		
		/// <summary>
		/// Returns one token per call. cur_state -1 means move found no transition; the loop also
		/// ends at a '$' final state or when IsDone turns true.
		/// </summary>
		public virtual object lexan()
		{
			lexeme_begining = forward;
			int cur_state = 0;
			int n;
			char cur_input = Lib.EOF;
			lexbuf = "";
			// Text of the visited states, passed to ConsoleWriteError when the action yields
			// nothing.
			string to_show = "0,"; // path
			// LearningPath[k] holds the state after k chars of the lexeme, which the backtracking
			// below relies on.
			ArrayList LearningPath = new ArrayList();
			LearningPath.Add(0);  //path begins with the initial state 0
			do
			{
				cur_input= nextchar() ;
	
				lexbuf += cur_input; // buffering the current char in "lexbuf"
				cur_state = move(cur_state, cur_input);
				LearningPath.Add(cur_state);
			
				to_show += cur_state;
				to_show += ',';

				if ( IsFinalStateStop(cur_state) )
				{
					break;
				}
				else if ( cur_state == -1 )
				{
					break;
				}
							
			}while( ! IsDone() );

			if ( cur_state==-1 )
			{ 
				
				// learning back ...
				forward1 = forward;
				// Walks back from the last state before -1, and each step un-reads one char, so at
				// index pth forward equals lexeme_begining+pth. With CTest1 on "12" then a tab,
				// the path is 0,5,11,-1; at pth 2 state 11 is final, forward is back on the tab,
				// lexbuf is "12" and Actions(11) gives NUM.
				for ( int pth=LearningPath.Count-2; pth>0; pth-- )
				{
					cur_state = (int)LearningPath[pth];
					forward--;
					for ( int ch=0; ch<FinalStates.Length; ch++ ) //look up final state table
					{
						if ( FinalStates[ch]==cur_state )
						{
							// Lookahead rules can shorten the lexeme further; n is counted back
							// from path index pth-1.
							n = IndexOfLookahead(cur_state,LearningPath,pth);
							if ( n>0 ) forward-=n;
							lexbuf = sourceFile.Substring(lexeme_begining, forward-lexeme_begining);

							return Actions(cur_state) ;	
						}
					}
				}
				// No final state lies on the path, so forward returns to where reading stopped.
				forward = forward1;
				
				// At end of input the EOF mark is returned as a string; forward stays at or past
				// the end, so IsDone is true.
				if ( cur_input==Lib.EOF )
				{
					return cur_input.ToString();
				}
				else
				{
					// Error throws, so no token comes back for an unmatched char.
					Error("\nThe scanner has encountered an unexpected symbol '"+Lib.AsciiToStr(cur_input)+"'.\n");
				}

				return null;
			}
			else
			{
				// The loop ended on a '$' stop or at end of input without a dead end, so the whole
				// path counts and n is measured from the last state.
				n = IndexOfLookahead ( cur_state , LearningPath , LearningPath.Count );
				if ( n>0 ) forward-=n;
				
				object retobj = Actions(cur_state) ;
				// A null action or an empty lexeme ends scanning. forward jumps to the end, so
				// IsDone turns true and the EOF string is returned. The message built by
				// ConsoleWriteError is discarded here.
				if ( retobj==null || lexeme_begining >= forward )
				{
					ConsoleWriteError( to_show );
					forward = sourceFile.Length; 
					return Lib.EOF.ToString();
				}
				else
				{
					return retobj;
				}
			}
			
		}
		

		/// <summary>
		/// Goes through the rules in order. For each one holding acceptionState with a non-empty
		/// lookahead set, it counts steps back from path[n-1] toward path[1] and returns the count
		/// at the first state in that set; path 0,3,7,9 with n 4 and set {7} gives 2. It returns -1
		/// when nothing matches, and callers retract only for values above zero.
		/// </summary>
		private int IndexOfLookahead(int acceptionState, ArrayList path, int n)
		{
			int i=0;
			for ( int k=0; k<AcceptionStates.Count; k++ )
			{
				Set accepSet = (Set) AcceptionStates[k];
				if ( accepSet.HasNum(acceptionState) )
				{
					Set lhSet =(Set ) LookaheadStates[k];
					if ( lhSet.Count > 0 )
					{
						i = 0;
						for (int j=n-1; j>0; j--)
						{
							i++;
							if ( lhSet.HasNum((int)path[j]) )
							{
								return i;
							}
						}
					}
				}
			}
			return -1;
		}


		/// <summary>
		/// True only if some rule holding s has mode '$'; such a state ends lexan at once without
		/// trying longer input.
		/// </summary>
		private bool IsFinalStateStop ( int s )
		{
			for ( int i=0; i<AcceptionStates.Count; i++ )
			{
				Set accepSet = (Set) AcceptionStates[i];
				if ( accepSet.HasNum(s) )
				{
					if ((char)TokenModes[i]=='$' )
						return true;
				}
			}
			return false ;
		}

		/// <summary>
		/// Lowercases the loaded text; call it after install, which replaces sourceFile.
		/// </summary>
		public void ToLower()
		{
			sourceFile = sourceFile.ToLower();
		}

		/// <summary>
		/// Must run before lexan. It reads the whole file, appends Lib.EOF so the scanner meets
		/// that mark as the last char, and resets the position and line counters.
		/// </summary>
		public void install( string loadFn )
		{
			sourceFileName = loadFn ;
			
			for (int i=0; i<trans.GetLength(0); i++)
			{
				alphabet.Add(trans[i,2]);
			}

			using (TextReader tr = new StreamReader(loadFn))
			{
				sourceFile = tr.ReadToEnd () ;
				sourceFile += Lib.EOF;
			}

			forward=0 ;
			lineNo = 0 ;
			line_begining = 0 ;
		}
		
		
		/// <summary>
		/// The first row from p on c wins. With no row, EOF gives -1, a char outside Lib.Alphabet
		/// throws through Error, and any other char gives -1 so lexan backtracks.
		/// </summary>
		private int move( int p, char c )
		{
			for (int i=0; i<trans.GetLength(0); i++)
			{
				if (trans[i,0] == p && (ushort)trans[i,2] == c) 
					return trans[i,1];
			}

			if ( c ==  Lib.EOF ) 
				return -1;
			
			if ( Lib.Alphabet.IndexOf(c) == -1  )
				Error ( 
					"\n--- Lexical Error---\n Symbol ["+
					Lib.AsciiToStr(c)+"] does not belong to the Alphabet.\n" 
					);

			return -1;
		}
		
		/// <summary>
		/// Past the end it still advances forward and returns Lib.EOF, so IsDone stays true.
		/// </summary>
		private char nextchar() 
		{
			char c= ' ' ;
			if ((forward >= sourceFile.Length))
			{
				forward++;
				return Lib.EOF;
			}

			c=sourceFile[forward++];
			
			// A newline read again after a rewind ends at line_begining and is not counted twice.
			if ( c == '\n' && forward > line_begining )
			{
				lineNo++;
				line_begining = forward;
			}
			
			if ( c == Lib.EOF)
				IsEnd = true;

			return c;
		}

	
		/// <summary>
		/// Done once forward reaches the end of sourceFile; a negative forward prints a message and
		/// also counts as done.
		/// </summary>
		public bool IsDone()
		{
			if (forward <= -1)
			{
				Console.Write("Aborted abruptedly :  forward :"+forward+" char nextChar() in GALRENORLexicalAnalyzer()");
				return true;
			}
			
			if (forward >= sourceFile.Length) 
				return true;

			return false;
		}
			
		
		/// <summary>
		/// Collects the chars around forward up to the nearest newline on each side, leaving out
		/// index 0 and the last char (the EOF mark), and prefixes the 1-based line number.
		/// </summary>
		public string CurrentLine()
		{
			string m = "";
			for ( int i= forward; i<sourceFile.Length-1 && i>0 ; i-- )
			{//Back Forward -> go backward
				if ( sourceFile[i] == '\n' )
					break;
				m = sourceFile[i] + m;
			}
			for ( int i= forward; 0<i && i<sourceFile.Length-1 ; i++ )
			{
				if ( sourceFile[i] == '\n' )
					break;
				m += sourceFile[i];
				
			}
			m = "["+(lineNo+1)+"]"+m;
			return m;
		}
        
		/// <summary>
		/// Walks back from forward-1, or from the last index, labels each line start with
		/// lineNo-ln1+1, and stops once ln newlines have been passed.
		/// </summary>
		private string GetPreviousLines1(int ln)
		{	
			string m="";
			int ln1=0;
			int n=forward>sourceFile.Length?sourceFile.Length-1:forward-1;
			for ( ; !(n<0); n-- )
			{
				if ( sourceFile[n]=='\n' )
				{
					m=string.Format("[{0}] ", (lineNo-ln1+1)) + m;
					ln1++;
				}
				if ( ln1 < ln )
					m = sourceFile[n] + m;
				else
					break;
			}
			return m;
		}

		/// <summary>
		/// Returns the report rather than printing it: the 1-based line, the file name, up to six
		/// lines from GetPreviousLines(5), then msg.
		/// </summary>
		public string ConsoleWriteError ( string msg )
		{
			string fn = (new FileInfo ( sourceFileName )).Name;

			string m = string.Format("ERROR in scanning at the line NO [{0}] of the source File [{1}]\n",(lineNo+1),fn);
			
			m += GetPreviousLines(5);

			m += "\n"+msg+"\n";
			
			return m;
		}

		/// <summary>
		/// Replaces the string attribute of symbol table entry stidx with its expanded form, then
		/// prints the table.
		/// </summary>
		private void ResolveDefNameRE( object stidx, ref CSymbolTable st )
		{
			int i = (int) stidx;
			// The attribute shall be a string !!!
			string re = (string) st[i].attribute;
			string newRe = ResolveDefNameRE(re, ref st);
			st[i].attribute = newRe;
			Console.WriteLine( st.ToString() );
		}

		/// <summary>
		/// Copies re char by char; a '{' starts collecting a reference name in defName, and chars
		/// after it are added to defName until '}'.
		/// </summary>
		private string ResolveDefNameRE( string re, ref CSymbolTable st ) 
		{//recursive
			char ch;
			string new_re="";
			string defName="";
			for ( int i=0; i<re.Length; i++ )
			{
				ch = re[i];
				new_re += ch;
				if ( ch=='\\' )
				{
					// The escaped char is copied as it is and the loop's own i++ moves past it.
					ch = re[++i];
					new_re += ch;
				}
				else 
				{
					if ( ch=='{' )
					{
						new_re = new_re.Remove(new_re.Length-1); // not necessary
						defName += ch;
					}
					else if ( defName != "" && ch!='}' )
					{
						defName += ch;
					}
					else if ( ch=='}' )
					{
						// At '}' the leading '{' is removed from defName and the name is looked up
						// in st; a hit appends that entry's string attribute, and -1 raises an
						// error.
						new_re = new_re.Remove(new_re.Length-1); // necessary
						defName = defName.Remove(0, 1);
						int k = st.Look_Up(defName);
						if ( k==-1 )
						{
							this.Error("cannot found the Defnition Name \""+(defName.Substring(1))+"\"");
						}
						else 
						{
							new_re += (string) st[k].attribute;
							defName = "";
						}
					}
				}
			}
			// A '{' with no closing '}' leaves defName non-empty and raises an error.
			if ( defName != "" )
				Error("cannot found the Defnition Name \""+(defName.Substring(1))+"\"");

			return new_re;
		}

		#region Error
		/// <summary>
		/// Adds up to eleven lines of context and throws, so callers such as move and lexan stop at
		/// once.
		/// </summary>
		private void Error(string msg)
		{
			string m = "\n "+ msg + "\n";
			m += GetPreviousLines(10);
			throw new Exception(m) ;
		}
		#endregion
	}
	

	/// <summary>
	/// Sample scanner for whitespace, identifiers built from 'a', 'b' and digits, numbers with an
	/// optional fraction and exponent, and any other single char.
	/// </summary>
	class CTest1:GALRENORLexicalAnalyzer
	{
		public void Test ( string fn )
		{
			install(fn);
			do
			{
				{
					// Every value this class's lexan can produce is a string or null, so the cast
					// holds.
					string retObj = (string)lexan();
					Console.WriteLine("[" + retObj + "]" + lexbuf );
				}
			}while (!IsDone()) ;
		}
        
		/// <summary>
		/// State 6 has no outgoing rows, so its lexeme is one char and is returned as it is;
		/// unlisted states give null.
		/// </summary>
		protected override object Actions(int state)
		{
			switch(state)
			{
				case 1:case 2: //[\s\t\r\n]+
					return "WS" ;

				case 14: //(TOKEN1){ID}
					return "TOKEN1";

				case 3: case 4: case 7: case 8: case 9: case 10: case 15://{ID}
					return "ID" ;

				case 5: case 11: case 16: case 18://[0-9]+|[0-9]+\.[0-9]*([eE][-+]?[0-9]+)?
					return "NUM" ;

				case 6://.
					return lexbuf ;
			}
			return null ;
		}
		protected override void Install()
		{
			// Rows are {from, to, char code}. State 0 sends digits to 5, 'a' to 3, 'b' to 4,
			// whitespace to 1 or 2 and other chars to 6; "abb" runs 0, 3, 8, 14 and yields TOKEN1.
			trans = new int[,] {
			{0,6,0},
			{0,6,1},
			{0,6,2},
			{0,6,3},
			{0,6,4},
			{0,6,5},
			{0,6,6},
			{0,6,7},
			{0,6,8},
			{0,6,11},

			{0,6,12},
			{0,6,14},
			{0,6,15},
			{0,6,16},
			{0,6,17},
			{0,6,18},
			{0,6,19},
			{0,6,20},
			{0,6,21},
			{0,6,22},
			{0,6,23},
			{0,6,24},
			{0,6,25},
			{0,6,26},
			{0,6,27},
			{0,6,28},
			{0,6,29},
			{0,6,30},
			{0,6,31},
			{0,1,32},
			{0,6,33},//!
			{0,6,34},//\"
			{0,6,35},//#
			{0,6,36},//$
			{0,6,37},//%
			{0,6,38},//&
			{0,6,39},//'
			{0,6,40},//(
			{0,6,41},//)
			{0,6,42},//*
			{0,6,43},//+
			{0,6,44},//,
			{0,6,45},//-
			{0,6,46},//.
			{0,6,47},
			{0,5,48},//0
			{0,5,49},//1
			{0,5,50},//2
			{0,5,51},//3
			{0,5,52},//4
			{0,5,53},//5
			{0,5,54},//6
			{0,5,55},//7
			{0,5,56},//8
			{0,5,57},//9


			{0,6,58},//:
			{0,6,59},//;
			{0,6,60},//<
			{0,6,61},//=
			{0,6,62},//>
			{0,6,63},//?
			{0,6,64},//@
			{0,6,65},//A
			{0,6,66},//B
			{0,6,67},//C
			{0,6,68},//D
			{0,6,69},//E
			{0,6,70},//F
			{0,6,71},//G
			{0,6,72},//H
			{0,6,73},//I
			{0,6,74},//J
			{0,6,75},//K
			{0,6,76},//L
			{0,6,77},//M
			{0,6,78},//N
			{0,6,79},//O
			{0,6,80},//P
			{0,6,81},//Q
			{0,6,82},//R
			{0,6,83},//S
			{0,6,84},//T
			{0,6,85},//U
			{0,6,86},//V
			{0,6,87},//W
			{0,6,88},//X
			{0,6,89},//Y
			{0,6,90},//Z
			{0,6,91},//[
			{0,2,10},//\n
			{0,2,13},//\r
			{0,1,9},//\t  next state 1
			{0,6,92},//\
			{0,6,93},//]
			{0,6,94},//^
			{0,6,95},//_
			{0,6,96},//`
			{0,3,97},//a
			{0,4,98},//b
			{0,6,99},//c
			{0,6,100},//d
			{0,6,101},//e
			{0,6,102},//f
			{0,6,103},//g
			{0,6,104},//h
			{0,6,105},//i
			{0,6,106},//j
			{0,6,107},//k
			{0,6,108},//l
			{0,6,109},//m
			{0,6,110},//n
			{0,6,111},//o
			{0,6,112},//p
			{0,6,113},//q
			{0,6,114},//r
			{0,6,115},//s
			{0,6,116},//t
			{0,6,117},//u
			{0,6,118},//v
			{0,6,119},//w
			{0,6,120},//x
			{0,6,121},//y
			{0,6,122},//z
			{0,6,123},//{
			{0,6,124},//|
			{0,6,125},//}
			{0,6,126},
			{0,6,127},
			
			{1,2,32},  //accepting WS
			{1,2,10},
			{1,2,13},
			{1,2,9},
			
			{2,2,32},  //[\s\t\r\n]+ accepting WS
			{2,2,10},
			{2,2,13},
			{2,2,9},
			
			{3,9,48},  //accepting ID
			{3,9,49},
			{3,9,50},
			{3,9,51},
			{3,9,52},
			{3,9,53},
			{3,9,54},
			{3,9,55},
			{3,9,56},
			{3,9,57},
			{3,7,97},//a
			{3,8,98},//b
			
			{4,9,48},  //accepting ID
			{4,9,49},
			{4,9,50},
			{4,9,51},
			{4,9,52},
			{4,9,53},
			{4,9,54},
			{4,9,55},
			{4,9,56},
			{4,9,57},
			{4,7,97},//a
			{4,10,98},//b
			
			{5,11,48},//[0-9]+ accepting NUM
			{5,11,49},
			{5,11,50},
			{5,11,51},
			{5,11,52},
			{5,11,53},
			{5,11,54},
			{5,11,55},
			{5,11,56},
			{5,11,57},
			{5,12,69},
			{5,13,46},
			
			{7,9,48},
			{7,9,49},
			{7,9,50},
			{7,9,51},
			{7,9,52},
			{7,9,53},
			{7,9,54},
			{7,9,55},
			{7,9,56},
			{7,9,57},
			{7,7,97},//a
			{7,8,98},//b
			
			{8,9,48},   //0 1 2 3 ...
			{8,9,49},
			{8,9,50},
			{8,9,51},
			{8,9,52},
			{8,9,53},
			{8,9,54},
			{8,9,55},
			{8,9,56},
			{8,9,57},
			{8,7,97},//a
			{8,14,98},//b
			
			{9,9,48},
			{9,9,49},
			{9,9,50},
			{9,9,51},
			{9,9,52},
			{9,9,53},
			{9,9,54},
			{9,9,55},
			{9,9,56},
			{9,9,57},
			{9,15,97},//a
			{9,15,98},//b
			
			{10,9,48},
			{10,9,49},
			{10,9,50},
			{10,9,51},
			{10,9,52},
			{10,9,53},
			{10,9,54},
			{10,9,55},
			{10,9,56},
			{10,9,57},
			{10,7,97},//a
			{10,10,98},//b
			
			{11,11,48},  //[0-9]+ accepting NUM
			{11,11,49}, 
			{11,11,50}, 
			{11,11,51}, 
			{11,11,52}, 
			{11,11,53}, 
			{11,11,54}, 
			{11,11,55}, 
			{11,11,56}, 
			{11,11,57},
			{11,12,69},
			{11,13,46},
			
			{12,17,43},
			{12,16,48},
			{12,16,49},
			{12,16,50},
			{12,16,51},
			{12,16,52},
			{12,16,53},
			{12,16,54},
			{12,16,55},
			{12,16,56},
			{12,16,57},
			{12,17,45},
			
			{13,18,48},
			{13,18,49},
			{13,18,50},
			{13,18,51},
			{13,18,52},
			{13,18,53},
			{13,18,54},
			{13,18,55},
			{13,18,56},
			{13,18,57},
			
			{14,9,48},
			{14,9,49},
			{14,9,50},
			{14,9,51},
			{14,9,52},
			{14,9,53},
			{14,9,54},
			{14,9,55},
			{14,9,56},
			{14,9,57},
			{14,7,97},//a
			{14,10,98},//b
			
			{15,9,48}, //accepting ID
			{15,9,49},
			{15,9,50},
			{15,9,51},
			{15,9,52},
			{15,9,53},
			{15,9,54},
			{15,9,55},
			{15,9,56},
			{15,9,57},
			{15,15,97},
			{15,15,98},
			
			{16,16,48},  //accepting NUM
			{16,16,49},
			{16,16,50},
			{16,16,51},
			{16,16,52},
			{16,16,53},
			{16,16,54},
			{16,16,55},
			{16,16,56},
			{16,16,57},
			
			{17,16,48},
			{17,16,49},
			{17,16,50},
			{17,16,51},
			{17,16,52},
			{17,16,53},
			{17,16,54},
			{17,16,55},
			{17,16,56},
			{17,16,57},
			
			
			{18,18,48},// accepting NUM
			{18,18,49},
			{18,18,50},
			{18,18,51},
			{18,18,52},
			{18,18,53},
			{18,18,54},
			{18,18,55},
			{18,18,56},
			{18,18,57},
			{18,12,69},//E

			};

		// Backtracking stops at the deepest of these states on the path, which gives the longest
		// match.
		FinalStates = new int []{
		1,2,14,3,4,7,8,9,10,14,15,5,11,16,18,
	1,3,4,5,6
		};

		// Every mode and lookahead field here is empty, so no state stops lexan early and no
		// lookahead retraction happens; tokens end only by backtracking or at end of input.
		Lookaheads = new string[]{
		"1,2;;",
		"14;;",
		"3,4,7,8,9,10,14,15;;",
		"5,11,16,18;;",
		"1,3,4,5,6;;"
		};

		}
	}
}
