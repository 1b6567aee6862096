/*
 * Describes the grammar of a yacc-style specification file in code, builds an LALR parsing table
 * from it, and writes the table out. Each Do fills a grammar with two symbol lists and with
 * productions that carry action strings, then calls SaveReset with the output file, namespace and
 * class names before Save. The first Do builds a separate Grammar and passes it to MakeLALRTable.
 * The four-argument Do instead fills the grammar reached through a new table and hands that table
 * to the parser.
 */
using System;
namespace BelleLin
{
    /// <summary>
    /// created at 12/1 for self_reproducing interim solution
    /// </summary>
    class ParserGeneratorGenerator
    {
        public void Do(string parserYaccFileName)
        {
            Grammar grammar = new Grammar(); //  N0

            grammar.name = "parser generator of parser generator ";
            grammar.S = "doc";

            // The first list names every symbol that has a production below; the second names
            // every symbol used only on right sides.
            grammar.Add(grammar.N, "doc def trans trans0 trans1 trans2 auxi list gmlist action");
            grammar.Add(grammar.T, "DELIM COMMENT0 % ID COMMENT OP ACTION ; : |");

            Productions prod = grammar.P;


            // The document splits at two DELIM tokens into definitions, rules and an auxiliary
            // part.
            prod.Add("doc -> def DELIM trans DELIM auxi"); // h

            prod.Add("def -> def COMMENT0", "Output(T2);");
            // Action names count right-side positions, so T3 and T4 here line up with ID and list.
            prod.Add("def -> def % ID list", "RAdd(T3,T4);");
            prod.Add("def -> def COMMENT");
            // The empty alternative ends the left recursion, letting def match zero or more
            // entries.
            prod.Add("def -> "); // h

            prod.Add("list -> list ID", "T0=T1+\" \"+T2;");
            prod.Add("list -> list OP", "T0=T1+\" \"+T2;");
            prod.Add("list -> ID", "T0=T1;");
            prod.Add("list -> OP", "T0=T1;");
            prod.Add("trans -> trans trans0");
            prod.Add("trans -> "); // h

            // A rule is an ID, a colon and its first alternative; trans1 then takes further '|'
            // alternatives until trans2 reads the closing ';'.
            prod.Add("trans0 -> ID : gmlist action trans1", "GAdd(T1,T3,T4);");
            prod.Add("trans1 -> | gmlist action trans1", "GAdd(\"\",T2,T3);");
            prod.Add("trans1 -> | trans1", "GAdd(\"\",\"\",\"\");");
            prod.Add("trans1 -> trans2");
            prod.Add("trans2 -> ;"); // h

            prod.Add("action -> ACTION", "T0=T1;");
            prod.Add("action -> "); // h
            prod.Add("gmlist -> gmlist ID", "T0=T1+\" \"+T2;");
            prod.Add("gmlist -> gmlist OP", "T0=T1+\" \"+T2;");

            prod.Add("gmlist -> ID", "T0=T1;");
            prod.Add("gmlist -> OP", "T0=T1;");

            prod.Add("auxi -> COMMENT0", "Output(T1);");

            LALRParser gp = new LALRParser();

            grammar.Display();
            // The validity result is only written to the console; the table is built whatever it
            // returns.
            System.Console.WriteLine(grammar.IsValid());
            LALRParsingTable tab = gp.MakeLALRTable(grammar);

            tab.SaveReset(parserYaccFileName, "BelleLin", "GALRENORParserTab", "GALRENORParserLex");
            tab.Save();
        }
        public void Do()
        {
            // The default path is relative, so it resolves against the current working directory.
            Do("../../yacc/parser.yacc");
        }
        public void Do(string sourcefn, string NameSpace, string ClassName, string classNameLex)
        {

            LALRParsingTable tab = new LALRParsingTable();
            Grammar grammar = tab.G; //  N0
            grammar.name = "parser generator of parser generator ";
            grammar.S = "doc";


            grammar.Add(grammar.N, "doc def trans idlist oplist gm auxi list");
            grammar.Add(grammar.T, "%% %{ %} % ID OP ACTION AUXI COMMENT0 COMMENT ; : | { } \'");

            Productions prod = grammar.P;


            prod.Add("doc -> def %% trans %% auxi"); // h
            prod.Add("def -> def COMMENT0", "Output(T2);");
            prod.Add("def -> def % ID list", "RAdd(T3,T4);");
            prod.Add("def -> def COMMENT"); // h

            prod.Add("def ->"); // h

            prod.Add("idlist -> list ID", "T0=T1+\" \"+T2;");
            prod.Add("oplist -> list OP", "T0=T1+\" \"+T2;");
            prod.Add("oplist -> ;"); // h

            // T6 here and T5 in the '|' form line up with ACTION inside the braces; the forms
            // without braces pass an empty action.
            prod.Add("trans -> trans ID : gm { ACTION }", "GAdd(T2,T4,T6); FILL(T2);");
            prod.Add("trans -> trans ID : gm", "GAdd(T2,T4,\"\");");
            prod.Add("trans -> trans | gm { ACTION }", "GAdd(\"\",T3,T5);");
            prod.Add("trans -> trans | gm ", "GAdd(\"\",T3,\"\");");
            prod.Add("trans -> trans COMMENT");
            prod.Add("trans -> "); // h

            prod.Add("gm -> gm ID", "T0=T1+\" \"+T2");
            prod.Add("gm -> gm OP", "T0=T1+\" \"+T2");
            prod.Add("gm -> ;");

            prod.Add("auxi -> COMMENT0", "Output(T1);");
            prod.Add("auxi -> |");
            prod.Add("auxi -> ;");

            LALRParser gp = new LALRParser();
            gp.tab = tab;
            // The returned table replaces tab, and that table's action and goto tables are the
            // ones shown and saved.
            tab = gp.MakeLALRTable();

            tab.ActionTable.Display();
            tab.GotoTable.Display();

            tab.SaveReset(sourcefn, NameSpace, ClassName, classNameLex);
            tab.Save();
        }

    }
}
