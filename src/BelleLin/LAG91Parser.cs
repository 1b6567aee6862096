/*
 * Reads a lexer specification with an LR parse whose tables are loaded in install(), builds an
 * automaton for each rule through the shared re builder, and merges them into one machine for code
 * generation. install() creates the CLAG920Scanner and fills the A, O, G and P tables. Test and
 * GenerateLA then point that scanner at a file and call Parse, which runs Action once per
 * reduction and passes the matched pieces to re. GenerateLA then walks re.TokenList, folds each
 * token's NFA into one automaton with NFA.OrFinal and SubsetConstruction, and hands it to
 * CLAGenerator. The re field is the state shared by the parse actions and the merge step.
 */
using System;
namespace BelleLin
{
    /// <summary>
    /// The accepted input is a definitions part, a Delim line, a rules part and an aux part. The
    /// productions in install() are numbered from 1 in P.Add order, and those numbers are the case
    /// labels in Action.
    /// </summary>
    public class LAG91Parser : LRParser
    {

        /// <summary>
        /// Parses fn only for its effects on re; no automaton is merged and nothing is generated.
        /// lexan is assigned only in install() in this file, so install() must have run before this
        /// is called.
        /// </summary>
        public void Test(string fn)
        {
            lexan.install(fn);
            Parse();
        }
        /// <summary>
        /// Created once per parser and shared by every Action call. AddDefName, AddToken and every
        /// re(...) call made during Parse go to this one instance, and GenerateLA reads its
        /// TokenList afterwards.
        /// </summary>
        public RE re = new RE();
        /// <summary>
        /// Order matters here. The frame is saved and the scanner and target name are set before
        /// Parse. The token list is read only after Parse has finished every reduction, because
        /// AddToken fills it during the parse.
        /// </summary>
        public void GenerateLA(string sourcefn, string NameSpace, string ClassName)
        {
               // Despite its name this starts as an empty accumulator that the loop replaces. If
               // TokenList is empty, this object is never reassigned and is what reaches
               // C.GenerateLA.
               NFA dfa = new NFA();
               CLAGenerator C = new CLAGenerator(sourcefn, NameSpace, ClassName);
               C.SaveLexFrame();
               lexan.install(sourcefn);
               // The target name is the source name with ".$$" appended, so scan.l becomes
               // scan.l.$$.
               re.TargetFileName = sourcefn + ".$$";
               Parse();
               CSymbolTable TokenList = re.TokenList;
               // Tokens are folded in list order. With tokens t0, t1 and t2 the result is
               // SubsetConstruction(OrFinal(SubsetConstruction(OrFinal(t0, t1)), t2)), so the
               // automaton is rebuilt by subset construction after each merge, not once at the
               // end.
               for (int count=0 ; count < TokenList.Count ; count++)
               {
                   // Each token's attribute must hold an NFA, since the cast throws
                   // InvalidCastException for any other type. A null attribute gets past the cast
                   // but fails on nfa.name.
                   NFA nfa = (NFA)TokenList[count].attribute;
                   // Writes one console line per token, in the order tokens are merged.
                   Console.WriteLine(nfa.name);
                   // The first token is taken as it is, without SubsetConstruction, while the
                   // accumulator still has no states. With a single token, that automaton reaches
                   // C.GenerateLA in this form.
                   if (dfa.state.Count==0) 
                       dfa=nfa;
                   else
                   {
                       dfa = NFA.OrFinal(dfa, nfa);
                       dfa = dfa.SubsetConstruction();
                    }
                }
               // Hands the merged automaton to the generator built above, which already holds the
               // source name, namespace and class name.
               C.GenerateLA(dfa);            
        }






    
        /// <summary>
        /// Runs once per reduction, with pn as the production number. S[1], S[2] and so on line up
        /// with the right-hand-side symbols in each case comment, and S[0] is the value kept for
        /// the left-hand side. For example, case 29 keeps S[2] because re is the second symbol of (
        /// re ). Cases that only break leave S[0] as it was.
        /// </summary>
        protected override void Action(int pn)
        {
            switch (pn)
            {
                // Case 0 is the augmented start rule and has no P.Add entry of its own; the first
                // P.Add line in install() corresponds to case 1.
                case 0: /*lexpgm' -- lexpgm */
                    break;
                case 1:/*lexpgm -- divdefs Delim CR divtrans aux */
                    // The whole spec takes the value of divdefs. The rules reach GenerateLA
                    // through re.TokenList rather than through S[0].
                    S[0] = S[1];
                    break;
                case 2:/*divdefs -- divdefs comments */
                    break;
                case 3:/*divdefs -- divdefs ID re CR */
                    // S[2] is the definition's ID and S[3] its expression. Case 4 is the same rule
                    // without a leading divdefs, so its indexes are one lower.
                    re.AddDefName(S[2], S[3]);
                    break;
                case 4:/*divdefs -- ID re CR */
                    re.AddDefName(S[1], S[2]);
                    break;
                case 5:/*divdefs -- comments */
                    break;
                case 6:/*comments -- Comment CR */
                    // Comment and CmtLine lines are both passed under the same "Comment" label, so
                    // the two kinds cannot be told apart after this point.
                    re.re("Comment", S[1]);
                    break;
                case 7:/*comments -- CmtLine CR */
                    re.re("Comment", S[1]);
                    break;
                case 8:/*comments -- CR */
                    break;
                case 9:/*divtrans -- divtrans re Action CR */
                    // S[2] is the expression and S[3] its Action. This AddToken call is what fills
                    // the TokenList that GenerateLA later merges; case 10 is the first rule, with
                    // indexes one lower.
                    re.AddToken(S[2], S[3]);
                    break;
                case 10:/*divtrans -- re Action CR */
                    re.AddToken(S[1], S[2]);
                    break;
                case 11:/*divtrans -- divtrans comments */
                    // A comment line inside the rules keeps the value already built for divtrans,
                    // so it adds nothing to the token list.
                    S[0] = S[1];
                    break;
                case 12:/*divtrans -- comments */
                    S[0] = S[1];
                    break;
                case 13:/*aux -- Aux */
                    // The tables shift Aux only in state 52, after the rules section, and allow
                    // only \x1A after it.
                    re.re("Aux", S[1]);
                    break;
                case 14:/*re -- ^ re4 */
                    // ^ can open a whole expression or a parenthesised one: states 7, 10, 20, 38
                    // and 52 shift it. State 22, reached just after a ^, does not shift it.
                    S[0] = re.re("nLINE", S[2]);
                    break;
                case 15:/*re -- re4 $ */
                    // The $ case is reached from state 14, and state 41 after it reduces only on
                    // ), Action or CR, so $ must close the expression or group.
                    S[0] = re.re("LINEr", S[1]);
                    break;
                case 16:/*re -- re4 */
                    S[0] = S[1];
                    break;
                case 17:/*re4 -- re4 / re40 */
                    // / is the loosest binary operator. a/b|c groups as a/(b|c), because re4 joins
                    // re40 operands and each re40 can hold a whole alternation.
                    S[0] = re.re("/", S[1] , S[3]);
                    break;
                case 18:/*re4 -- re40 */
                    S[0] = S[1];
                    break;
                case 19:/*re40 -- re5 OmnC */
                    // OmnC follows a whole re5, so it applies to an entire alternation: a|b
                    // followed by OmnC covers a|b, not just b.
                    S[0] = re.re("a(m,n)", S[1] , S[2]);
                    break;
                case 20:/*re40 -- re5 */
                    S[0] = S[1];
                    break;
                case 21:/*re5 -- re5 OR re6 */
                    // OR binds looser than concatenation. ab|c builds | over the concatenation ab
                    // and the atom c, because re5 takes re6 operands.
                    S[0] = re.re("|", S[1] , S[3]);
                    break;
                case 22:/*re5 -- re6 */
                    S[0] = S[1];
                    break;
                case 23:/*re6 -- re6 re7 */
                    // Concatenation has no operator token and folds to the left, so abc becomes
                    // ".(.(a, b), c)".
                    S[0] = re.re(".", S[1] , S[2]);
                    break;
                case 24:/*re6 -- re7 */
                    S[0] = S[1];
                    break;
                case 25:/*re7 -- re7 * */
                    // The postfix cases all yield re7 again, so they stack: a*? applies ? to a*.
                    // State 45 shifts these tokens before reducing by 23, so in ab* the star
                    // covers only b.
                    S[0] = re.re("*", S[1]); 
                    break;
                case 26:/*re7 -- re7 + */
                    S[0] = re.re("+", S[1]); 
                    break;
                case 27:/*re7 -- re7 ? */
                    S[0] = re.re("?", S[1]); 
                    break;
                case 28:/*re7 -- re8 */
                    S[0] = S[1];
                    break;
                case 29:/*re8 -- ( re ) */
                    // Parentheses only regroup. The inner re value passes up unchanged, and ( )
                    // adds no node of its own.
                    S[0] = S[2];
                    break;
                case 30:/*re8 -- Escape */
                    // Each atom is passed to re with a label for its token kind, and the returned
                    // value becomes the re8 value that the operator cases above combine.
                    S[0] = re.re("Escape", S[1]); 
                    break;
                case 31:/*re8 -- ChClass */
                    S[0] = re.re("ChClass", S[1]); 
                    break;
                case 32:/*re8 -- ChClass0 */
                    S[0] = re.re("ChClass0", S[1]); 
                    break;
                case 33:/*re8 -- DefName */
                    S[0] = re.re("DefName", S[1]); 
                    break;
                case 34:/*re8 -- Str */
                    S[0] = re.re("Str", S[1]); 
                    break;
                case 35:/*re8 -- ID */
                    // In the rules part an ID is an atom. In the definitions part an ID that
                    // starts a line begins a definition instead: state 2 shifts it to state 10,
                    // which then expects an re.
                    S[0] = re.re("ID", S[1]); 
                    break;
                case 36:/*re8 -- ChH1 */
                    S[0] = re.re("ChH1", S[1]); 
                    break;
                case 37:/*re8 -- ChH0 */
                    S[0] = re.re("ChH0", S[1]); 
                    break;
                case 38:/*re8 -- Chn */
                    S[0] = re.re("Chn", S[1]); 
                    break;
                case 39:/*re8 -- Chr */
                    S[0] = re.re("Chr", S[1]); 
                    break;
                case 40:/*re8 -- Cht */
                    S[0] = re.re("Cht", S[1]); 
                    break;
                case 41:/*re8 -- Ch */
                    S[0] = re.re("Ch", S[1]); 
                    break;
                case 42:/*re8 -- ChEsc */
                     S[0] = re.re("ChEsc", S[1]);
                      break;
                case 43:/*re8 -- Alpha */
                    S[0] = re.re("Alpha", S[1]);
                    break;
                case 44:/*re8 -- Digit */
                    S[0] = re.re("Alpha", S[1]);
                    break;
                case 45:/*re8 -- . */
                    // Uses the same "." label as concatenation in case 23, but with a single
                    // operand.
                    S[0] = re.re(".", S[1]);
                    break;
                default:
                    break;
            }
        }///end of the function

/// <summary>
/// Loads the scanner and every table that Parse uses. lexan is assigned only here in this file, so
/// Test and GenerateLA depend on this method having run.
/// </summary>
protected override void install()
{

// Clears the static Lib debugging flag before any parse runs.
Lib.IsDebuging = false;
// Test and GenerateLA point this scanner at their input file.
lexan = new CLAG920Scanner();
R.Add("$","left", 0);
R.Add("$","left", 0);
R.Add("left","left", 0);
R.Add("^","left", 0);
// Each A entry pairs a state with a terminal: 's' gives the next state, 'r' gives a production
// number matching the Action cases, and 'a' accepts. State 0 takes only CR, CmtLine, Comment or
// ID, so a spec cannot open with Delim and needs at least one definition or comment line first.
A.Add(0,"CR",'s',6);
A.Add(0,"CmtLine",'s',4);
A.Add(0,"Comment",'s',5);
A.Add(0,"ID",'s',7);
// State 1 holds a lone comments line and reduces it to divdefs by production 5 on each token that
// can follow it.
A.Add(1,"CR",'r',5);
A.Add(1,"CmtLine",'r',5);
A.Add(1,"Comment",'r',5);
A.Add(1,"Delim",'r',5);
A.Add(1,"ID",'r',5);
// After divdefs, Delim moves to state 9, which demands CR next. An ID here begins another
// definition, and a comment token starts another comments line.
A.Add(2,"CR",'s',6);
A.Add(2,"CmtLine",'s',4);
A.Add(2,"Comment",'s',5);
A.Add(2,"Delim",'s',9);
A.Add(2,"ID",'s',10);
// Acceptance happens only here, in state 3, which O reaches from (0, lexpgm), and only on the \x1A
// symbol.
A.Add(3,"\x1A",'a',0);
A.Add(4,"CR",'s',11);
A.Add(5,"CR",'s',12);
// State 6 reduces a bare CR to comments by production 8, so blank lines are allowed wherever
// comments are.
A.Add(6,"(",'r',8);
A.Add(6,".",'r',8);
A.Add(6,"Alpha",'r',8);
A.Add(6,"Aux",'r',8);
A.Add(6,"CR",'r',8);
A.Add(6,"ChClass0",'r',8);
A.Add(6,"ChClass",'r',8);
A.Add(6,"ChEsc",'r',8);
A.Add(6,"ChH0",'r',8);
A.Add(6,"ChH1",'r',8);
A.Add(6,"Chn",'r',8);
A.Add(6,"Chr",'r',8);
A.Add(6,"Cht",'r',8);
A.Add(6,"Ch",'r',8);
A.Add(6,"CmtLine",'r',8);
A.Add(6,"Comment",'r',8);
A.Add(6,"DefName",'r',8);
A.Add(6,"Delim",'r',8);
A.Add(6,"Digit",'r',8);
A.Add(6,"Escape",'r',8);
A.Add(6,"ID",'r',8);
A.Add(6,"Str",'r',8);
A.Add(6,"^",'r',8);
// State 7 follows a definition's ID. For the line "x a CR" with a as a Ch token, the trace is 0
// -ID-> 7, then a reduces up through re8 to re and O gives 13, CR shifts to 40, production 4
// reduces back to 0, and O(0, divdefs) gives 2.
A.Add(7,"(",'s',20);
A.Add(7,".",'s',21);
A.Add(7,"Alpha",'s',23);
A.Add(7,"ChClass0",'s',26);
A.Add(7,"ChClass",'s',25);
A.Add(7,"ChEsc",'s',27);
A.Add(7,"ChH0",'s',28);
A.Add(7,"ChH1",'s',29);
A.Add(7,"Chn",'s',30);
A.Add(7,"Chr",'s',31);
A.Add(7,"Cht",'s',32);
A.Add(7,"Ch",'s',24);
A.Add(7,"DefName",'s',33);
A.Add(7,"Digit",'s',34);
A.Add(7,"Escape",'s',35);
A.Add(7,"ID",'s',36);
A.Add(7,"Str",'s',37);
A.Add(7,"^",'s',22);
// State 8 reduces "divdefs comments" by production 2, so comment and blank lines can sit between
// definitions.
A.Add(8,"CR",'r',2);
A.Add(8,"CmtLine",'r',2);
A.Add(8,"Comment",'r',2);
A.Add(8,"Delim",'r',2);
A.Add(8,"ID",'r',2);
// After Delim only CR is accepted, so the separator must sit on its own line.
A.Add(9,"CR",'s',38);
A.Add(10,"(",'s',20);
A.Add(10,".",'s',21);
A.Add(10,"Alpha",'s',23);
A.Add(10,"ChClass",'s',25);
A.Add(10,"ChClass0",'s',26);
A.Add(10,"ChEsc",'s',27);
A.Add(10,"ChH0",'s',28);
A.Add(10,"ChH1",'s',29);
A.Add(10,"Ch",'s',24);
A.Add(10,"Chn",'s',30);
A.Add(10,"Chr",'s',31);
A.Add(10,"Cht",'s',32);
A.Add(10,"DefName",'s',33);
A.Add(10,"Digit",'s',34);
A.Add(10,"Escape",'s',35);
A.Add(10,"ID",'s',36);
A.Add(10,"Str",'s',37);
A.Add(10,"^",'s',22);
A.Add(11,"(",'r',7);
A.Add(11,".",'r',7);
A.Add(11,"Alpha",'r',7);
A.Add(11,"Aux",'r',7);
A.Add(11,"CR",'r',7);
A.Add(11,"ChClass0",'r',7);
A.Add(11,"ChClass",'r',7);
A.Add(11,"ChEsc",'r',7);
A.Add(11,"ChH0",'r',7);
A.Add(11,"ChH1",'r',7);
A.Add(11,"Chn",'r',7);
A.Add(11,"Chr",'r',7);
A.Add(11,"Cht",'r',7);
A.Add(11,"Ch",'r',7);
A.Add(11,"CmtLine",'r',7);
A.Add(11,"Comment",'r',7);
A.Add(11,"DefName",'r',7);
A.Add(11,"Delim",'r',7);
A.Add(11,"Digit",'r',7);
A.Add(11,"Escape",'r',7);
A.Add(11,"ID",'r',7);
A.Add(11,"Str",'r',7);
A.Add(11,"^",'r',7);
A.Add(12,"(",'r',6);
A.Add(12,".",'r',6);
A.Add(12,"Alpha",'r',6);
A.Add(12,"Aux",'r',6);
A.Add(12,"CR",'r',6);
A.Add(12,"ChClass0",'r',6);
A.Add(12,"ChClass",'r',6);
A.Add(12,"ChEsc",'r',6);
A.Add(12,"ChH0",'r',6);
A.Add(12,"ChH1",'r',6);
A.Add(12,"Chn",'r',6);
A.Add(12,"Chr",'r',6);
A.Add(12,"Cht",'r',6);
A.Add(12,"Ch",'r',6);
A.Add(12,"CmtLine",'r',6);
A.Add(12,"Comment",'r',6);
A.Add(12,"DefName",'r',6);
A.Add(12,"Delim",'r',6);
A.Add(12,"Digit",'r',6);
A.Add(12,"Escape",'r',6);
A.Add(12,"ID",'r',6);
A.Add(12,"Str",'r',6);
A.Add(12,"^",'r',6);
// State 13 holds a complete definition expression, and only CR may follow, so a definition takes
// exactly one line.
A.Add(13,"CR",'s',40);
// State 14 holds re4: $ and / shift, while ), Action and CR close it as re by production 16.
A.Add(14,"$",'s',41);
A.Add(14,")",'r',16);
A.Add(14,"/",'s',42);
A.Add(14,"Action",'r',16);
A.Add(14,"CR",'r',16);
A.Add(15,"$",'r',18);
A.Add(15,")",'r',18);
A.Add(15,"/",'r',18);
A.Add(15,"Action",'r',18);
A.Add(15,"CR",'r',18);
A.Add(16,"$",'r',20);
A.Add(16,")",'r',20);
A.Add(16,"/",'r',20);
A.Add(16,"Action",'r',20);
A.Add(16,"CR",'r',20);
// State 16 holds re5: OR continues the alternation, OmnC shifts to 43, and the other listed tokens
// close it as re40.
A.Add(16,"OR",'s',44);
A.Add(16,"OmnC",'s',43);
// State 17 shows how concatenation works: any atom after re6 is shifted and joined, while $, ), /,
// Action, CR, OR and OmnC end the re6 instead.
A.Add(17,"$",'r',22);
A.Add(17,"(",'s',20);
A.Add(17,")",'r',22);
A.Add(17,".",'s',21);
A.Add(17,"/",'r',22);
A.Add(17,"Action",'r',22);
A.Add(17,"Alpha",'s',23);
A.Add(17,"CR",'r',22);
A.Add(17,"ChClass0",'s',26);
A.Add(17,"ChEsc",'s',27);
A.Add(17,"ChH0",'s',28);
A.Add(17,"ChH1",'s',29);
A.Add(17,"Chn",'s',30);
A.Add(17,"Chr",'s',31);
A.Add(17,"Cht",'s',32);
A.Add(17,"Ch",'s',24);
A.Add(17,"ChClass",'s',25);
A.Add(17,"DefName",'s',33);
A.Add(17,"Digit",'s',34);
A.Add(17,"Escape",'s',35);
A.Add(17,"ID",'s',36);
A.Add(17,"OR",'r',22);
A.Add(17,"OmnC",'r',22);
A.Add(17,"Str",'s',37);
A.Add(18,"$",'r',24);
A.Add(18,"(",'r',24);
A.Add(18,")",'r',24);
// After re7 the postfix tokens *, + and ? shift to states 46, 48 and 47, so they are applied
// before any reduction to re6.
A.Add(18,"*",'s',46);
A.Add(18,"+",'s',48);
A.Add(18,".",'r',24);
A.Add(18,"/",'r',24);
A.Add(18,"?",'s',47);
A.Add(18,"Action",'r',24);
A.Add(18,"Alpha",'r',24);
A.Add(18,"CR",'r',24);
A.Add(18,"ChClass0",'r',24);
A.Add(18,"ChClass",'r',24);
A.Add(18,"ChEsc",'r',24);
A.Add(18,"ChH0",'r',24);
A.Add(18,"ChH1",'r',24);
A.Add(18,"Chn",'r',24);
A.Add(18,"Chr",'r',24);
A.Add(18,"Cht",'r',24);
A.Add(18,"Ch",'r',24);
A.Add(18,"DefName",'r',24);
A.Add(18,"Digit",'r',24);
A.Add(18,"Escape",'r',24);
A.Add(18,"ID",'r',24);
A.Add(18,"OR",'r',24);
A.Add(18,"OmnC",'r',24);
A.Add(18,"Str",'r',24);
A.Add(19,"$",'r',28);
A.Add(19,"(",'r',28);
A.Add(19,")",'r',28);
A.Add(19,"*",'r',28);
A.Add(19,"+",'r',28);
A.Add(19,".",'r',28);
A.Add(19,"/",'r',28);
A.Add(19,"?",'r',28);
A.Add(19,"Action",'r',28);
A.Add(19,"Alpha",'r',28);
A.Add(19,"CR",'r',28);
A.Add(19,"ChClass0",'r',28);
A.Add(19,"ChClass",'r',28);
A.Add(19,"ChEsc",'r',28);
A.Add(19,"ChH0",'r',28);
A.Add(19,"ChH1",'r',28);
A.Add(19,"Chn",'r',28);
A.Add(19,"Chr",'r',28);
A.Add(19,"Cht",'r',28);
A.Add(19,"Ch",'r',28);
A.Add(19,"DefName",'r',28);
A.Add(19,"Digit",'r',28);
A.Add(19,"Escape",'r',28);
A.Add(19,"ID",'r',28);
A.Add(19,"OR",'r',28);
A.Add(19,"OmnC",'r',28);
A.Add(19,"Str",'r',28);
// State 20 follows "(" and accepts the same starting tokens as a top-level expression, including
// ^.
A.Add(20,"(",'s',20);
A.Add(20,".",'s',21);
A.Add(20,"Alpha",'s',23);
A.Add(20,"Ch",'s',24);
A.Add(20,"ChClass",'s',25);
A.Add(20,"ChClass0",'s',26);
A.Add(20,"ChEsc",'s',27);
A.Add(20,"ChH0",'s',28);
A.Add(20,"ChH1",'s',29);
A.Add(20,"Chn",'s',30);
A.Add(20,"Chr",'s',31);
A.Add(20,"Cht",'s',32);
A.Add(20,"DefName",'s',33);
A.Add(20,"Digit",'s',34);
A.Add(20,"Escape",'s',35);
A.Add(20,"ID",'s',36);
A.Add(20,"Str",'s',37);
A.Add(20,"^",'s',22);
// State 21 reduces a lone "." atom by production 45 on every token that can follow an atom.
A.Add(21,"$",'r',45);
A.Add(21,"(",'r',45);
A.Add(21,")",'r',45);
A.Add(21,"*",'r',45);
A.Add(21,"+",'r',45);
A.Add(21,".",'r',45);
A.Add(21,"/",'r',45);
A.Add(21,"?",'r',45);
A.Add(21,"Action",'r',45);
A.Add(21,"Alpha",'r',45);
A.Add(21,"CR",'r',45);
A.Add(21,"ChClass0",'r',45);
A.Add(21,"ChClass",'r',45);
A.Add(21,"ChEsc",'r',45);
A.Add(21,"ChH0",'r',45);
A.Add(21,"ChH1",'r',45);
A.Add(21,"Chn",'r',45);
A.Add(21,"Chr",'r',45);
A.Add(21,"Cht",'r',45);
A.Add(21,"Ch",'r',45);
A.Add(21,"DefName",'r',45);
A.Add(21,"Digit",'r',45);
A.Add(21,"Escape",'r',45);
A.Add(21,"ID",'r',45);
A.Add(21,"OR",'r',45);
A.Add(21,"OmnC",'r',45);
A.Add(21,"Str",'r',45);
// State 22 follows ^ and has no ^ entry, so a second ^ right after the first is rejected.
A.Add(22,"(",'s',20);
A.Add(22,".",'s',21);
A.Add(22,"Alpha",'s',23);
A.Add(22,"ChEsc",'s',27);
A.Add(22,"ChH1",'s',29);
A.Add(22,"Cht",'s',32);
A.Add(22,"Ch",'s',24);
A.Add(22,"ChClass",'s',25);
A.Add(22,"ChClass0",'s',26);
A.Add(22,"ChH0",'s',28);
A.Add(22,"Chn",'s',30);
A.Add(22,"Chr",'s',31);
A.Add(22,"DefName",'s',33);
A.Add(22,"Digit",'s',34);
A.Add(22,"Escape",'s',35);
A.Add(22,"ID",'s',36);
A.Add(22,"Str",'s',37);
A.Add(23,"$",'r',43);
A.Add(23,"(",'r',43);
A.Add(23,")",'r',43);
A.Add(23,"*",'r',43);
A.Add(23,"+",'r',43);
A.Add(23,".",'r',43);
A.Add(23,"/",'r',43);
A.Add(23,"?",'r',43);
A.Add(23,"Action",'r',43);
A.Add(23,"Alpha",'r',43);
A.Add(23,"CR",'r',43);
A.Add(23,"ChClass0",'r',43);
A.Add(23,"ChClass",'r',43);
A.Add(23,"ChEsc",'r',43);
A.Add(23,"ChH0",'r',43);
A.Add(23,"ChH1",'r',43);
A.Add(23,"Chn",'r',43);
A.Add(23,"Chr",'r',43);
A.Add(23,"Cht",'r',43);
A.Add(23,"Ch",'r',43);
A.Add(23,"DefName",'r',43);
A.Add(23,"Digit",'r',43);
A.Add(23,"Escape",'r',43);
A.Add(23,"ID",'r',43);
A.Add(23,"OR",'r',43);
A.Add(23,"OmnC",'r',43);
A.Add(23,"Str",'r',43);
A.Add(24,"$",'r',41);
A.Add(24,"(",'r',41);
A.Add(24,")",'r',41);
A.Add(24,"*",'r',41);
A.Add(24,"+",'r',41);
A.Add(24,".",'r',41);
A.Add(24,"/",'r',41);
A.Add(24,"?",'r',41);
A.Add(24,"Action",'r',41);
A.Add(24,"Alpha",'r',41);
A.Add(24,"CR",'r',41);
A.Add(24,"ChClass0",'r',41);
A.Add(24,"ChClass",'r',41);
A.Add(24,"ChEsc",'r',41);
A.Add(24,"ChH0",'r',41);
A.Add(24,"ChH1",'r',41);
A.Add(24,"Chn",'r',41);
A.Add(24,"Chr",'r',41);
A.Add(24,"Cht",'r',41);
A.Add(24,"Ch",'r',41);
A.Add(24,"DefName",'r',41);
A.Add(24,"Digit",'r',41);
A.Add(24,"Escape",'r',41);
A.Add(24,"ID",'r',41);
A.Add(24,"OR",'r',41);
A.Add(24,"OmnC",'r',41);
A.Add(24,"Str",'r',41);
A.Add(25,"$",'r',31);
A.Add(25,"(",'r',31);
A.Add(25,")",'r',31);
A.Add(25,"*",'r',31);
A.Add(25,"+",'r',31);
A.Add(25,".",'r',31);
A.Add(25,"/",'r',31);
A.Add(25,"?",'r',31);
A.Add(25,"Action",'r',31);
A.Add(25,"Alpha",'r',31);
A.Add(25,"CR",'r',31);
A.Add(25,"ChClass0",'r',31);
A.Add(25,"ChClass",'r',31);
A.Add(25,"ChEsc",'r',31);
A.Add(25,"ChH0",'r',31);
A.Add(25,"ChH1",'r',31);
A.Add(25,"Chn",'r',31);
A.Add(25,"Chr",'r',31);
A.Add(25,"Cht",'r',31);
A.Add(25,"Ch",'r',31);
A.Add(25,"DefName",'r',31);
A.Add(25,"Digit",'r',31);
A.Add(25,"Escape",'r',31);
A.Add(25,"ID",'r',31);
A.Add(25,"OR",'r',31);
A.Add(25,"OmnC",'r',31);
A.Add(25,"Str",'r',31);
A.Add(26,"$",'r',32);
A.Add(26,"(",'r',32);
A.Add(26,")",'r',32);
A.Add(26,"*",'r',32);
A.Add(26,"+",'r',32);
A.Add(26,".",'r',32);
A.Add(26,"/",'r',32);
A.Add(26,"?",'r',32);
A.Add(26,"Action",'r',32);
A.Add(26,"Alpha",'r',32);
A.Add(26,"CR",'r',32);
A.Add(26,"ChClass0",'r',32);
A.Add(26,"ChClass",'r',32);
A.Add(26,"ChEsc",'r',32);
A.Add(26,"ChH0",'r',32);
A.Add(26,"ChH1",'r',32);
A.Add(26,"Chn",'r',32);
A.Add(26,"Chr",'r',32);
A.Add(26,"Cht",'r',32);
A.Add(26,"Ch",'r',32);
A.Add(26,"DefName",'r',32);
A.Add(26,"Digit",'r',32);
A.Add(26,"Escape",'r',32);
A.Add(26,"ID",'r',32);
A.Add(26,"OR",'r',32);
A.Add(26,"OmnC",'r',32);
A.Add(26,"Str",'r',32);
A.Add(27,"$",'r',42);
A.Add(27,"(",'r',42);
A.Add(27,")",'r',42);
A.Add(27,"*",'r',42);
A.Add(27,"+",'r',42);
A.Add(27,".",'r',42);
A.Add(27,"/",'r',42);
A.Add(27,"?",'r',42);
A.Add(27,"Action",'r',42);
A.Add(27,"Alpha",'r',42);
A.Add(27,"CR",'r',42);
A.Add(27,"ChClass0",'r',42);
A.Add(27,"ChClass",'r',42);
A.Add(27,"ChEsc",'r',42);
A.Add(27,"ChH0",'r',42);
A.Add(27,"ChH1",'r',42);
A.Add(27,"Chn",'r',42);
A.Add(27,"Chr",'r',42);
A.Add(27,"Cht",'r',42);
A.Add(27,"Ch",'r',42);
A.Add(27,"DefName",'r',42);
A.Add(27,"Digit",'r',42);
A.Add(27,"Escape",'r',42);
A.Add(27,"ID",'r',42);
A.Add(27,"OR",'r',42);
A.Add(27,"OmnC",'r',42);
A.Add(27,"Str",'r',42);
A.Add(28,"$",'r',37);
A.Add(28,"(",'r',37);
A.Add(28,")",'r',37);
A.Add(28,"*",'r',37);
A.Add(28,"+",'r',37);
A.Add(28,".",'r',37);
A.Add(28,"/",'r',37);
A.Add(28,"?",'r',37);
A.Add(28,"Action",'r',37);
A.Add(28,"Alpha",'r',37);
A.Add(28,"CR",'r',37);
A.Add(28,"ChClass0",'r',37);
A.Add(28,"ChClass",'r',37);
A.Add(28,"ChEsc",'r',37);
A.Add(28,"ChH0",'r',37);
A.Add(28,"ChH1",'r',37);
A.Add(28,"Chn",'r',37);
A.Add(28,"Chr",'r',37);
A.Add(28,"Cht",'r',37);
A.Add(28,"Ch",'r',37);
A.Add(28,"DefName",'r',37);
A.Add(28,"Digit",'r',37);
A.Add(28,"Escape",'r',37);
A.Add(28,"ID",'r',37);
A.Add(28,"OR",'r',37);
A.Add(28,"OmnC",'r',37);
A.Add(28,"Str",'r',37);
A.Add(29,"$",'r',36);
A.Add(29,"(",'r',36);
A.Add(29,")",'r',36);
A.Add(29,"*",'r',36);
A.Add(29,"+",'r',36);
A.Add(29,".",'r',36);
A.Add(29,"/",'r',36);
A.Add(29,"?",'r',36);
A.Add(29,"Action",'r',36);
A.Add(29,"Alpha",'r',36);
A.Add(29,"CR",'r',36);
A.Add(29,"ChClass0",'r',36);
A.Add(29,"ChClass",'r',36);
A.Add(29,"ChEsc",'r',36);
A.Add(29,"ChH0",'r',36);
A.Add(29,"ChH1",'r',36);
A.Add(29,"Chn",'r',36);
A.Add(29,"Chr",'r',36);
A.Add(29,"Cht",'r',36);
A.Add(29,"Ch",'r',36);
A.Add(29,"DefName",'r',36);
A.Add(29,"Digit",'r',36);
A.Add(29,"Escape",'r',36);
A.Add(29,"ID",'r',36);
A.Add(29,"OR",'r',36);
A.Add(29,"OmnC",'r',36);
A.Add(29,"Str",'r',36);
A.Add(30,"$",'r',38);
A.Add(30,"(",'r',38);
A.Add(30,")",'r',38);
A.Add(30,"*",'r',38);
A.Add(30,"+",'r',38);
A.Add(30,".",'r',38);
A.Add(30,"/",'r',38);
A.Add(30,"?",'r',38);
A.Add(30,"Action",'r',38);
A.Add(30,"Alpha",'r',38);
A.Add(30,"CR",'r',38);
A.Add(30,"ChClass0",'r',38);
A.Add(30,"ChClass",'r',38);
A.Add(30,"ChEsc",'r',38);
A.Add(30,"ChH0",'r',38);
A.Add(30,"ChH1",'r',38);
A.Add(30,"Chn",'r',38);
A.Add(30,"Chr",'r',38);
A.Add(30,"Cht",'r',38);
A.Add(30,"Ch",'r',38);
A.Add(30,"DefName",'r',38);
A.Add(30,"Digit",'r',38);
A.Add(30,"Escape",'r',38);
A.Add(30,"ID",'r',38);
A.Add(30,"OR",'r',38);
A.Add(30,"OmnC",'r',38);
A.Add(30,"Str",'r',38);
A.Add(31,"$",'r',39);
A.Add(31,"(",'r',39);
A.Add(31,")",'r',39);
A.Add(31,"*",'r',39);
A.Add(31,"+",'r',39);
A.Add(31,".",'r',39);
A.Add(31,"/",'r',39);
A.Add(31,"?",'r',39);
A.Add(31,"Action",'r',39);
A.Add(31,"Alpha",'r',39);
A.Add(31,"CR",'r',39);
A.Add(31,"ChClass0",'r',39);
A.Add(31,"ChClass",'r',39);
A.Add(31,"ChEsc",'r',39);
A.Add(31,"ChH0",'r',39);
A.Add(31,"ChH1",'r',39);
A.Add(31,"Chn",'r',39);
A.Add(31,"Chr",'r',39);
A.Add(31,"Cht",'r',39);
A.Add(31,"Ch",'r',39);
A.Add(31,"DefName",'r',39);
A.Add(31,"Digit",'r',39);
A.Add(31,"Escape",'r',39);
A.Add(31,"ID",'r',39);
A.Add(31,"OR",'r',39);
A.Add(31,"OmnC",'r',39);
A.Add(31,"Str",'r',39);
A.Add(32,"$",'r',40);
A.Add(32,"(",'r',40);
A.Add(32,")",'r',40);
A.Add(32,"*",'r',40);
A.Add(32,"+",'r',40);
A.Add(32,".",'r',40);
A.Add(32,"/",'r',40);
A.Add(32,"?",'r',40);
A.Add(32,"Action",'r',40);
A.Add(32,"Alpha",'r',40);
A.Add(32,"CR",'r',40);
A.Add(32,"ChClass0",'r',40);
A.Add(32,"ChClass",'r',40);
A.Add(32,"ChEsc",'r',40);
A.Add(32,"ChH0",'r',40);
A.Add(32,"ChH1",'r',40);
A.Add(32,"Chn",'r',40);
A.Add(32,"Chr",'r',40);
A.Add(32,"Cht",'r',40);
A.Add(32,"Ch",'r',40);
A.Add(32,"DefName",'r',40);
A.Add(32,"Digit",'r',40);
A.Add(32,"Escape",'r',40);
A.Add(32,"ID",'r',40);
A.Add(32,"OR",'r',40);
A.Add(32,"OmnC",'r',40);
A.Add(32,"Str",'r',40);
A.Add(33,"$",'r',33);
A.Add(33,"(",'r',33);
A.Add(33,")",'r',33);
A.Add(33,"*",'r',33);
A.Add(33,"+",'r',33);
A.Add(33,".",'r',33);
A.Add(33,"/",'r',33);
A.Add(33,"?",'r',33);
A.Add(33,"Action",'r',33);
A.Add(33,"Alpha",'r',33);
A.Add(33,"CR",'r',33);
A.Add(33,"ChClass0",'r',33);
A.Add(33,"ChClass",'r',33);
A.Add(33,"ChEsc",'r',33);
A.Add(33,"ChH0",'r',33);
A.Add(33,"ChH1",'r',33);
A.Add(33,"Chn",'r',33);
A.Add(33,"Chr",'r',33);
A.Add(33,"Cht",'r',33);
A.Add(33,"Ch",'r',33);
A.Add(33,"DefName",'r',33);
A.Add(33,"Digit",'r',33);
A.Add(33,"Escape",'r',33);
A.Add(33,"ID",'r',33);
A.Add(33,"OR",'r',33);
A.Add(33,"OmnC",'r',33);
A.Add(33,"Str",'r',33);
A.Add(34,"$",'r',44);
A.Add(34,"(",'r',44);
A.Add(34,")",'r',44);
A.Add(34,"*",'r',44);
A.Add(34,"+",'r',44);
A.Add(34,".",'r',44);
A.Add(34,"/",'r',44);
A.Add(34,"?",'r',44);
A.Add(34,"Action",'r',44);
A.Add(34,"Alpha",'r',44);
A.Add(34,"CR",'r',44);
A.Add(34,"ChClass0",'r',44);
A.Add(34,"ChClass",'r',44);
A.Add(34,"ChEsc",'r',44);
A.Add(34,"ChH0",'r',44);
A.Add(34,"ChH1",'r',44);
A.Add(34,"Chn",'r',44);
A.Add(34,"Chr",'r',44);
A.Add(34,"Cht",'r',44);
A.Add(34,"Ch",'r',44);
A.Add(34,"DefName",'r',44);
A.Add(34,"Digit",'r',44);
A.Add(34,"Escape",'r',44);
A.Add(34,"ID",'r',44);
A.Add(34,"OR",'r',44);
A.Add(34,"OmnC",'r',44);
A.Add(34,"Str",'r',44);
A.Add(35,"$",'r',30);
A.Add(35,"(",'r',30);
A.Add(35,")",'r',30);
A.Add(35,"*",'r',30);
A.Add(35,"+",'r',30);
A.Add(35,".",'r',30);
A.Add(35,"/",'r',30);
A.Add(35,"?",'r',30);
A.Add(35,"Action",'r',30);
A.Add(35,"Alpha",'r',30);
A.Add(35,"CR",'r',30);
A.Add(35,"ChClass0",'r',30);
A.Add(35,"ChClass",'r',30);
A.Add(35,"ChEsc",'r',30);
A.Add(35,"ChH0",'r',30);
A.Add(35,"ChH1",'r',30);
A.Add(35,"Chn",'r',30);
A.Add(35,"Chr",'r',30);
A.Add(35,"Cht",'r',30);
A.Add(35,"Ch",'r',30);
A.Add(35,"DefName",'r',30);
A.Add(35,"Digit",'r',30);
A.Add(35,"Escape",'r',30);
A.Add(35,"ID",'r',30);
A.Add(35,"OR",'r',30);
A.Add(35,"OmnC",'r',30);
A.Add(35,"Str",'r',30);
A.Add(36,"$",'r',35);
A.Add(36,"(",'r',35);
A.Add(36,")",'r',35);
A.Add(36,"*",'r',35);
A.Add(36,"+",'r',35);
A.Add(36,".",'r',35);
A.Add(36,"/",'r',35);
A.Add(36,"?",'r',35);
A.Add(36,"Action",'r',35);
A.Add(36,"Alpha",'r',35);
A.Add(36,"CR",'r',35);
A.Add(36,"ChClass0",'r',35);
A.Add(36,"ChClass",'r',35);
A.Add(36,"ChEsc",'r',35);
A.Add(36,"ChH0",'r',35);
A.Add(36,"ChH1",'r',35);
A.Add(36,"Chn",'r',35);
A.Add(36,"Chr",'r',35);
A.Add(36,"Cht",'r',35);
A.Add(36,"Ch",'r',35);
A.Add(36,"DefName",'r',35);
A.Add(36,"Digit",'r',35);
A.Add(36,"Escape",'r',35);
A.Add(36,"ID",'r',35);
A.Add(36,"OR",'r',35);
A.Add(36,"OmnC",'r',35);
A.Add(36,"Str",'r',35);
A.Add(37,"$",'r',34);
A.Add(37,"(",'r',34);
A.Add(37,")",'r',34);
A.Add(37,"*",'r',34);
A.Add(37,"+",'r',34);
A.Add(37,".",'r',34);
A.Add(37,"/",'r',34);
A.Add(37,"?",'r',34);
A.Add(37,"Action",'r',34);
A.Add(37,"Alpha",'r',34);
A.Add(37,"CR",'r',34);
A.Add(37,"ChClass0",'r',34);
A.Add(37,"ChClass",'r',34);
A.Add(37,"ChEsc",'r',34);
A.Add(37,"ChH0",'r',34);
A.Add(37,"ChH1",'r',34);
A.Add(37,"Chn",'r',34);
A.Add(37,"Chr",'r',34);
A.Add(37,"Cht",'r',34);
A.Add(37,"Ch",'r',34);
A.Add(37,"DefName",'r',34);
A.Add(37,"Digit",'r',34);
A.Add(37,"Escape",'r',34);
A.Add(37,"ID",'r',34);
A.Add(37,"OR",'r',34);
A.Add(37,"OmnC",'r',34);
A.Add(37,"Str",'r',34);
// State 38 starts the rules part. Here ID shifts to 36 and is reduced as an atom by production 35,
// unlike state 0 where ID begins a definition.
A.Add(38,"(",'s',20);
A.Add(38,".",'s',21);
A.Add(38,"Alpha",'s',23);
A.Add(38,"CR",'s',6);
A.Add(38,"ChClass0",'s',26);
A.Add(38,"ChEsc",'s',27);
A.Add(38,"ChH0",'s',28);
A.Add(38,"ChH1",'s',29);
A.Add(38,"Chn",'s',30);
A.Add(38,"Chr",'s',31);
A.Add(38,"Ch",'s',24);
A.Add(38,"ChClass",'s',25);
A.Add(38,"Cht",'s',32);
A.Add(38,"CmtLine",'s',4);
A.Add(38,"Comment",'s',5);
A.Add(38,"DefName",'s',33);
A.Add(38,"Digit",'s',34);
A.Add(38,"Escape",'s',35);
A.Add(38,"ID",'s',36);
A.Add(38,"Str",'s',37);
A.Add(38,"^",'s',22);
A.Add(39,"CR",'s',54);
A.Add(40,"CR",'r',4);
A.Add(40,"CmtLine",'r',4);
A.Add(40,"Comment",'r',4);
A.Add(40,"Delim",'r',4);
A.Add(40,"ID",'r',4);
// After $ only ), Action or CR are allowed, and each reduces by production 15.
A.Add(41,")",'r',15);
A.Add(41,"Action",'r',15);
A.Add(41,"CR",'r',15);
// State 42 follows / and has no ^ entry, so the right side of / cannot be anchored.
A.Add(42,"(",'s',20);
A.Add(42,".",'s',21);
A.Add(42,"Alpha",'s',23);
A.Add(42,"ChClass",'s',25);
A.Add(42,"ChH1",'s',29);
A.Add(42,"Cht",'s',32);
A.Add(42,"ChH0",'s',28);
A.Add(42,"Ch",'s',24);
A.Add(42,"ChClass0",'s',26);
A.Add(42,"ChEsc",'s',27);
A.Add(42,"Chn",'s',30);
A.Add(42,"Chr",'s',31);
A.Add(42,"DefName",'s',33);
A.Add(42,"Digit",'s',34);
A.Add(42,"Escape",'s',35);
A.Add(42,"ID",'s',36);
A.Add(42,"Str",'s',37);
A.Add(43,"$",'r',19);
A.Add(43,")",'r',19);
A.Add(43,"/",'r',19);
A.Add(43,"Action",'r',19);
A.Add(43,"CR",'r',19);
// State 44 follows OR; its O entries start at re6, which is why OR binds looser than
// concatenation.
A.Add(44,"(",'s',20);
A.Add(44,".",'s',21);
A.Add(44,"Alpha",'s',23);
A.Add(44,"ChClass",'s',25);
A.Add(44,"ChEsc",'s',27);
A.Add(44,"ChH1",'s',29);
A.Add(44,"Chn",'s',30);
A.Add(44,"Chr",'s',31);
A.Add(44,"Ch",'s',24);
A.Add(44,"ChClass0",'s',26);
A.Add(44,"ChH0",'s',28);
A.Add(44,"Cht",'s',32);
A.Add(44,"DefName",'s',33);
A.Add(44,"Digit",'s',34);
A.Add(44,"Escape",'s',35);
A.Add(44,"ID",'s',36);
A.Add(44,"Str",'s',37);
A.Add(45,"$",'r',23);
A.Add(45,"(",'r',23);
A.Add(45,")",'r',23);
// In state 45, after "re6 re7", the postfix tokens shift before production 23 reduces, so in ab*
// the star applies only to b.
A.Add(45,"*",'s',46);
A.Add(45,"+",'s',48);
A.Add(45,".",'r',23);
A.Add(45,"/",'r',23);
A.Add(45,"?",'s',47);
A.Add(45,"Action",'r',23);
A.Add(45,"Alpha",'r',23);
A.Add(45,"CR",'r',23);
A.Add(45,"ChClass0",'r',23);
A.Add(45,"ChClass",'r',23);
A.Add(45,"ChEsc",'r',23);
A.Add(45,"ChH0",'r',23);
A.Add(45,"ChH1",'r',23);
A.Add(45,"Chn",'r',23);
A.Add(45,"Chr",'r',23);
A.Add(45,"Cht",'r',23);
A.Add(45,"Ch",'r',23);
A.Add(45,"DefName",'r',23);
A.Add(45,"Digit",'r',23);
A.Add(45,"Escape",'r',23);
A.Add(45,"ID",'r',23);
A.Add(45,"OR",'r',23);
A.Add(45,"OmnC",'r',23);
A.Add(45,"Str",'r',23);
A.Add(46,"$",'r',25);
A.Add(46,"(",'r',25);
A.Add(46,")",'r',25);
A.Add(46,"*",'r',25);
A.Add(46,"+",'r',25);
A.Add(46,".",'r',25);
A.Add(46,"/",'r',25);
A.Add(46,"?",'r',25);
A.Add(46,"Action",'r',25);
A.Add(46,"Alpha",'r',25);
A.Add(46,"CR",'r',25);
A.Add(46,"ChClass0",'r',25);
A.Add(46,"ChClass",'r',25);
A.Add(46,"ChEsc",'r',25);
A.Add(46,"ChH0",'r',25);
A.Add(46,"ChH1",'r',25);
A.Add(46,"Chn",'r',25);
A.Add(46,"Chr",'r',25);
A.Add(46,"Cht",'r',25);
A.Add(46,"Ch",'r',25);
A.Add(46,"DefName",'r',25);
A.Add(46,"Digit",'r',25);
A.Add(46,"Escape",'r',25);
A.Add(46,"ID",'r',25);
A.Add(46,"OR",'r',25);
A.Add(46,"OmnC",'r',25);
A.Add(46,"Str",'r',25);
A.Add(47,"$",'r',27);
A.Add(47,"(",'r',27);
A.Add(47,")",'r',27);
A.Add(47,"*",'r',27);
A.Add(47,"+",'r',27);
A.Add(47,".",'r',27);
A.Add(47,"/",'r',27);
A.Add(47,"?",'r',27);
A.Add(47,"Action",'r',27);
A.Add(47,"Alpha",'r',27);
A.Add(47,"CR",'r',27);
A.Add(47,"ChClass0",'r',27);
A.Add(47,"ChClass",'r',27);
A.Add(47,"ChEsc",'r',27);
A.Add(47,"ChH0",'r',27);
A.Add(47,"ChH1",'r',27);
A.Add(47,"Chn",'r',27);
A.Add(47,"Chr",'r',27);
A.Add(47,"Cht",'r',27);
A.Add(47,"Ch",'r',27);
A.Add(47,"DefName",'r',27);
A.Add(47,"Digit",'r',27);
A.Add(47,"Escape",'r',27);
A.Add(47,"ID",'r',27);
A.Add(47,"OR",'r',27);
A.Add(47,"OmnC",'r',27);
A.Add(47,"Str",'r',27);
A.Add(48,"$",'r',26);
A.Add(48,"(",'r',26);
A.Add(48,")",'r',26);
A.Add(48,"*",'r',26);
A.Add(48,"+",'r',26);
A.Add(48,".",'r',26);
A.Add(48,"/",'r',26);
A.Add(48,"?",'r',26);
A.Add(48,"Action",'r',26);
A.Add(48,"Alpha",'r',26);
A.Add(48,"CR",'r',26);
A.Add(48,"ChClass0",'r',26);
A.Add(48,"ChClass",'r',26);
A.Add(48,"ChEsc",'r',26);
A.Add(48,"ChH0",'r',26);
A.Add(48,"ChH1",'r',26);
A.Add(48,"Chn",'r',26);
A.Add(48,"Chr",'r',26);
A.Add(48,"Cht",'r',26);
A.Add(48,"Ch",'r',26);
A.Add(48,"DefName",'r',26);
A.Add(48,"Digit",'r',26);
A.Add(48,"Escape",'r',26);
A.Add(48,"ID",'r',26);
A.Add(48,"OR",'r',26);
A.Add(48,"OmnC",'r',26);
A.Add(48,"Str",'r',26);
// State 49 holds "( re" and accepts only ) to close the group, leading to state 57 and production
// 29.
A.Add(49,")",'s',57);
// State 50 follows "^ re4" and has no $ entry, so one expression can carry ^ or $ but not both.
A.Add(50,")",'r',14);
A.Add(50,"/",'s',42);
A.Add(50,"Action",'r',14);
A.Add(50,"CR",'r',14);
// State 51 reduces a comments line at the start of the rules part to divtrans by production 12.
A.Add(51,"(",'r',12);
A.Add(51,".",'r',12);
A.Add(51,"Alpha",'r',12);
A.Add(51,"Aux",'r',12);
A.Add(51,"CR",'r',12);
A.Add(51,"ChClass0",'r',12);
A.Add(51,"ChClass",'r',12);
A.Add(51,"ChEsc",'r',12);
A.Add(51,"ChH0",'r',12);
A.Add(51,"ChH1",'r',12);
A.Add(51,"Chn",'r',12);
A.Add(51,"Chr",'r',12);
A.Add(51,"Cht",'r',12);
A.Add(51,"Ch",'r',12);
A.Add(51,"CmtLine",'r',12);
A.Add(51,"Comment",'r',12);
A.Add(51,"DefName",'r',12);
A.Add(51,"Digit",'r',12);
A.Add(51,"Escape",'r',12);
A.Add(51,"ID",'r',12);
A.Add(51,"Str",'r',12);
A.Add(51,"^",'r',12);
A.Add(52,"(",'s',20);
A.Add(52,".",'s',21);
A.Add(52,"Alpha",'s',23);
// State 52 follows the rules gathered so far. Aux here ends the section, and the state has no \x1A
// entry, so a spec without Aux is rejected.
A.Add(52,"Aux",'s',61);
A.Add(52,"CR",'s',6);
A.Add(52,"ChClass0",'s',26);
A.Add(52,"ChClass",'s',25);
A.Add(52,"ChEsc",'s',27);
A.Add(52,"Chr",'s',31);
A.Add(52,"Ch",'s',24);
A.Add(52,"ChH0",'s',28);
A.Add(52,"ChH1",'s',29);
A.Add(52,"Chn",'s',30);
A.Add(52,"Cht",'s',32);
A.Add(52,"CmtLine",'s',4);
A.Add(52,"Comment",'s',5);
A.Add(52,"DefName",'s',33);
A.Add(52,"Digit",'s',34);
A.Add(52,"Escape",'s',35);
A.Add(52,"ID",'s',36);
A.Add(52,"Str",'s',37);
A.Add(52,"^",'s',22);
// A rule's expression must be followed by Action and then CR. For the first rule the trace is 53
// -Action-> 62 -CR-> 64, then production 10 reduces.
A.Add(53,"Action",'s',62);
A.Add(54,"CR",'r',3);
A.Add(54,"CmtLine",'r',3);
A.Add(54,"Comment",'r',3);
A.Add(54,"Delim",'r',3);
A.Add(54,"ID",'r',3);
A.Add(55,"$",'r',17);
A.Add(55,")",'r',17);
A.Add(55,"/",'r',17);
A.Add(55,"Action",'r',17);
A.Add(55,"CR",'r',17);
A.Add(56,"$",'r',21);
A.Add(56,"(",'s',20);
A.Add(56,")",'r',21);
A.Add(56,".",'s',21);
A.Add(56,"/",'r',21);
A.Add(56,"Action",'r',21);
A.Add(56,"Alpha",'s',23);
A.Add(56,"CR",'r',21);
A.Add(56,"ChClass0",'s',26);
A.Add(56,"ChClass",'s',25);
A.Add(56,"ChEsc",'s',27);
A.Add(56,"ChH0",'s',28);
A.Add(56,"ChH1",'s',29);
A.Add(56,"Chn",'s',30);
A.Add(56,"Ch",'s',24);
A.Add(56,"Chr",'s',31);
A.Add(56,"Cht",'s',32);
A.Add(56,"DefName",'s',33);
A.Add(56,"Digit",'s',34);
A.Add(56,"Escape",'s',35);
A.Add(56,"ID",'s',36);
A.Add(56,"OR",'r',21);
A.Add(56,"OmnC",'r',21);
A.Add(56,"Str",'s',37);
A.Add(57,"$",'r',29);
A.Add(57,"(",'r',29);
A.Add(57,")",'r',29);
A.Add(57,"*",'r',29);
A.Add(57,"+",'r',29);
A.Add(57,".",'r',29);
A.Add(57,"/",'r',29);
A.Add(57,"?",'r',29);
A.Add(57,"Action",'r',29);
A.Add(57,"Alpha",'r',29);
A.Add(57,"CR",'r',29);
A.Add(57,"ChClass0",'r',29);
A.Add(57,"ChClass",'r',29);
A.Add(57,"ChEsc",'r',29);
A.Add(57,"ChH0",'r',29);
A.Add(57,"ChH1",'r',29);
A.Add(57,"Chn",'r',29);
A.Add(57,"Chr",'r',29);
A.Add(57,"Cht",'r',29);
A.Add(57,"Ch",'r',29);
A.Add(57,"DefName",'r',29);
A.Add(57,"Digit",'r',29);
A.Add(57,"Escape",'r',29);
A.Add(57,"ID",'r',29);
A.Add(57,"OR",'r',29);
A.Add(57,"OmnC",'r',29);
A.Add(57,"Str",'r',29);
// State 58 reduces the whole spec by production 1, and only when \x1A follows aux.
A.Add(58,"\x1A",'r',1);
A.Add(59,"(",'r',11);
A.Add(59,".",'r',11);
A.Add(59,"Alpha",'r',11);
A.Add(59,"Aux",'r',11);
A.Add(59,"CR",'r',11);
A.Add(59,"ChClass0",'r',11);
A.Add(59,"ChClass",'r',11);
A.Add(59,"ChEsc",'r',11);
A.Add(59,"ChH0",'r',11);
A.Add(59,"ChH1",'r',11);
A.Add(59,"Chn",'r',11);
A.Add(59,"Chr",'r',11);
A.Add(59,"Cht",'r',11);
A.Add(59,"Ch",'r',11);
A.Add(59,"CmtLine",'r',11);
A.Add(59,"Comment",'r',11);
A.Add(59,"DefName",'r',11);
A.Add(59,"Digit",'r',11);
A.Add(59,"Escape",'r',11);
A.Add(59,"ID",'r',11);
A.Add(59,"Str",'r',11);
A.Add(59,"^",'r',11);
// For later rules the path is 60 -Action-> 63 -CR-> 65, then production 9 reduces.
A.Add(60,"Action",'s',63);
A.Add(61,"\x1A",'r',13);
A.Add(62,"CR",'s',64);
A.Add(63,"CR",'s',65);
A.Add(64,"(",'r',10);
A.Add(64,".",'r',10);
A.Add(64,"Alpha",'r',10);
A.Add(64,"Aux",'r',10);
A.Add(64,"CR",'r',10);
A.Add(64,"ChClass0",'r',10);
A.Add(64,"ChClass",'r',10);
A.Add(64,"ChEsc",'r',10);
A.Add(64,"ChH0",'r',10);
A.Add(64,"ChH1",'r',10);
A.Add(64,"Chn",'r',10);
A.Add(64,"Chr",'r',10);
A.Add(64,"Cht",'r',10);
A.Add(64,"Ch",'r',10);
A.Add(64,"CmtLine",'r',10);
A.Add(64,"Comment",'r',10);
A.Add(64,"DefName",'r',10);
A.Add(64,"Digit",'r',10);
A.Add(64,"Escape",'r',10);
A.Add(64,"ID",'r',10);
A.Add(64,"Str",'r',10);
A.Add(64,"^",'r',10);
A.Add(65,"(",'r',9);
A.Add(65,".",'r',9);
A.Add(65,"Alpha",'r',9);
A.Add(65,"Aux",'r',9);
A.Add(65,"CR",'r',9);
A.Add(65,"ChClass0",'r',9);
A.Add(65,"ChClass",'r',9);
A.Add(65,"ChEsc",'r',9);
A.Add(65,"ChH0",'r',9);
A.Add(65,"ChH1",'r',9);
A.Add(65,"Chn",'r',9);
A.Add(65,"Chr",'r',9);
A.Add(65,"Cht",'r',9);
A.Add(65,"Ch",'r',9);
A.Add(65,"CmtLine",'r',9);
A.Add(65,"Comment",'r',9);
A.Add(65,"DefName",'r',9);
A.Add(65,"Digit",'r',9);
A.Add(65,"Escape",'r',9);
A.Add(65,"ID",'r',9);
A.Add(65,"Str",'r',9);
A.Add(65,"^",'r',9);
// O entries give the state to enter after a reduction, chosen by the state left on top and the
// left-hand-side name; for example, (0, divdefs) leads to state 2.
O.Add(0,"comments",1);
O.Add(0,"divdefs",2);
O.Add(0,"lexpgm",3);
O.Add(2,"comments",8);
// Where an expression can start, a chain of entries runs from re down to re8. States 42 and 44
// start lower, at re40 and re6, which gives / and OR their binding; states 17 and 56 start at re7
// for concatenation.
O.Add(7,"re",13);
O.Add(7,"re4",14);
O.Add(7,"re40",15);
O.Add(7,"re5",16);
O.Add(7,"re6",17);
O.Add(7,"re7",18);
O.Add(7,"re8",19);
O.Add(10,"re",39);
O.Add(10,"re4",14);
O.Add(10,"re40",15);
O.Add(10,"re5",16);
O.Add(10,"re6",17);
O.Add(10,"re7",18);
O.Add(10,"re8",19);
O.Add(17,"re7",45);
O.Add(17,"re8",19);
O.Add(20,"re",49);
O.Add(20,"re4",14);
O.Add(20,"re40",15);
O.Add(20,"re5",16);
O.Add(20,"re6",17);
O.Add(20,"re7",18);
O.Add(20,"re8",19);
O.Add(22,"re4",50);
O.Add(22,"re40",15);
O.Add(22,"re5",16);
O.Add(22,"re6",17);
O.Add(22,"re7",18);
O.Add(22,"re8",19);
O.Add(38,"comments",51);
O.Add(38,"divtrans",52);
O.Add(38,"re",53);
O.Add(38,"re4",14);
O.Add(38,"re40",15);
O.Add(38,"re5",16);
O.Add(38,"re6",17);
O.Add(38,"re7",18);
O.Add(38,"re8",19);
O.Add(42,"re40",55);
O.Add(42,"re5",16);
O.Add(42,"re6",17);
O.Add(42,"re7",18);
O.Add(42,"re8",19);
O.Add(44,"re6",56);
O.Add(44,"re7",18);
O.Add(44,"re8",19);
O.Add(52,"aux",58);
O.Add(52,"comments",59);
O.Add(52,"re",60);
O.Add(52,"re4",14);
O.Add(52,"re40",15);
O.Add(52,"re5",16);
O.Add(52,"re6",17);
O.Add(52,"re7",18);
O.Add(52,"re8",19);
O.Add(56,"re7",45);
O.Add(56,"re8",19);
// The first string lists the nonterminal names and the second the terminal names, separated by
// spaces. The \x1A symbol used in A is not in the second list.
G.Add(G.N," lexpgm' aux comments divdefs divtrans lexpgm re re4 re40 re5 re6 re7 re8");
G.Add(G.T," $ ( ) * . / ? ^ + Action Alpha Aux Ch ChClass ChClass0 ChEsc ChH0 ChH1 Chn Chr Cht CmtLine Comment CR DefName Delim Digit Escape ID OmnC OR Str");
// Productions are listed in the same order as Action cases 1 to 45, and each 'r' number in A
// counts into this list. For example, state 40 reduces by 4, which is "divdefs -> ID re CR", the
// fourth line.
P.Add("lexpgm -> divdefs Delim CR divtrans aux");
P.Add("divdefs -> divdefs comments");
P.Add("divdefs -> divdefs ID re CR");
P.Add("divdefs -> ID re CR");
P.Add("divdefs -> comments");
P.Add("comments -> Comment CR");
P.Add("comments -> CmtLine CR");
P.Add("comments -> CR");
P.Add("divtrans -> divtrans re Action CR");
P.Add("divtrans -> re Action CR");
P.Add("divtrans -> divtrans comments");
P.Add("divtrans -> comments");
P.Add("aux -> Aux");
// ^ and $ are separate alternatives of re, which is why an expression can take one anchor but not
// both.
P.Add("re -> ^ re4");
P.Add("re -> re4 $");
P.Add("re -> re4");
// The nonterminal chain re4, re40, re5, re6, re7, re8 runs from loosest to tightest binding: /,
// then OmnC, then OR, then concatenation, then postfix operators, then atoms.
P.Add("re4 -> re4 / re40");
P.Add("re4 -> re40");
P.Add("re40 -> re5 OmnC");
P.Add("re40 -> re5");
P.Add("re5 -> re5 OR re6");
P.Add("re5 -> re6");
P.Add("re6 -> re6 re7");
P.Add("re6 -> re7");
P.Add("re7 -> re7 *");
P.Add("re7 -> re7 +");
P.Add("re7 -> re7 ?");
P.Add("re7 -> re8");
// The atom productions from here down match cases 29 to 45 in the same order.
P.Add("re8 -> ( re )");
P.Add("re8 -> Escape");
P.Add("re8 -> ChClass");
P.Add("re8 -> ChClass0");
P.Add("re8 -> DefName");
P.Add("re8 -> Str");
P.Add("re8 -> ID");
P.Add("re8 -> ChH1");
P.Add("re8 -> ChH0");
P.Add("re8 -> Chn");
P.Add("re8 -> Chr");
P.Add("re8 -> Cht");
P.Add("re8 -> Ch");
P.Add("re8 -> ChEsc");
P.Add("re8 -> Alpha");
P.Add("re8 -> Digit");
// "." appears here as an atom token, separate from the "." label that case 23 passes for
// concatenation.
P.Add("re8 -> .");
}//end of function
    }
}
