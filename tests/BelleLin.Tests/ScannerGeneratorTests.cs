/*
 * Generates scanners from lex specifications and checks the tokens they produce. The tests cover
 * three generators on one spec, a line-start anchor, the input buffer, the symbol table,
 * CLAG920Scanner on every construct of the lex language and on its own specification, and
 * LAG91Parser's syntax error message. Each file is written into a fresh folder from
 * TestSupport.NewFolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace BelleLin.Tests
{
    public class ScannerGeneratorTests
    {
        /// <summary>
        /// The spec exercises definitions, a %{ %} block that declares count, a literal string, a
        /// bounded repetition, trailing context in =/&gt;, alternation, character classes, and
        /// auxiliary code after the second %% that adds Count.
        /// </summary>
        const string Spec =
            "D [0-9]\n" +
            "L [a-zA-Z_]\n" +
            "%{\n" +
            "    public int count = 0;\n" +
            "%}\n" +
            "%%\n" +
            "\"if\"            { count++; return \"IF\"; }\n" +
            "@{2,3}          { return \"HASH\"; }\n" +
            "=/>             { return \"EQ\"; }\n" +
            ">               { return \"GT\"; }\n" +
            "{L}({L}|{D})*   { return \"ID\"; }\n" +
            "{D}+            { return \"NUM\"; }\n" +
            "\"+\"|\"-\"         { return \"OP\"; }\n" +
            "[ \\t\\r\\n]+      { return \"WS\"; }\n" +
            "%%\n" +
            "    public int Count() { return count; }\n";

        static string Write(string name, string text)
        {
            string file = Path.Combine(TestSupport.NewFolder(), name);
            File.WriteAllText(file, text);
            return file;
        }

        static string Lex()
        {
            return Path.Combine(AppContext.BaseDirectory, "CLAG920Scanner.lex");
        }

        [Theory]
        [InlineData("CLexScanner")]
        [InlineData("LAG91Parser")]
        [InlineData("CLAGenerator")]
        public void TheGeneratedScannerSplitsAnInputAsTheRulesSay(string generator)
        {
            string spec = Write("spec.lex", Spec);
            TestSupport.Console(() =>
            {
                // Each generator writes the scanner to spec + ".cs", which is compiled and run on
                // the same input.
                if (generator == "CLexScanner") new CLexScanner().GenerateLA(spec, "Gen", "SpecScanner");
                if (generator == "LAG91Parser") new LAG91Parser().GenerateLA(spec, "Gen", "SpecScanner");
                if (generator == "CLAGenerator") new CLAGenerator(spec, "Gen", "SpecScanner").GenerateLA(spec, "Gen", "SpecScanner");
            });
            GALRENORLexicalAnalyzer scanner = TestSupport.CompileScanner(spec + ".cs", "Gen.SpecScanner");

            List<string> tokens = TestSupport.Tokens(scanner, Write("input.txt", "if ifx 12 @@ @@@ => > a+b-c\n"));

            // "if" is IF, not ID, because its rule comes first and both matches have the same
            // length, while "ifx" takes the longer ID match. In "=>" the EQ rule consumes only =
            // and leaves > for GT. Only one IF is seen, so Count, defined in the spec's auxiliary
            // code and called by reflection, returns 1.
            Assert.Equal(new[] { "IF(if)", "WS( )", "ID(ifx)", "WS( )", "NUM(12)", "WS( )", "HASH(@@)", "WS( )",
                "HASH(@@@)", "WS( )", "EQ(=)", "GT(>)", "WS( )", "GT(>)", "WS( )", "ID(a)", "OP(+)", "ID(b)",
                "OP(-)", "ID(c)", "WS(\n)" }, tokens);
            Assert.Equal(1, scanner.GetType().GetMethod("Count").Invoke(scanner, null));
        }

        [Fact]
        public void ACLexScannerRuleAnchoredAtALineStartKeepsOnlyItsOwnText()
        {
            string spec = Write("anchor.lex", "%%\n^ab     { return \"AB\"; }\n[a-z]+  { return \"ID\"; }\n[ \\n]+  { return \"WS\"; }\n%%\n");
            TestSupport.Console(() => new CLexScanner().GenerateLA(spec, "Gen", "AnchorScanner"));
            GALRENORLexicalAnalyzer scanner = TestSupport.CompileScanner(spec + ".cs", "Gen.AnchorScanner");

            // The anchor needs a newline before it: the ab at the start of the file is an ID, the
            // ab after the first newline is AB, and that newline shows in no token.
            Assert.Equal(new[] { "ID(ab)", "AB(ab)", "WS( )", "ID(ab)", "WS(\n)" },
                TestSupport.Tokens(scanner, Write("input.txt", "ab\nab ab\n")));
        }

        [Fact]
        public void CBufferReadsToTheEndAndBackOverItsLinesAndTheWrapOfItsHalves()
        {
            CBuffer cb = new CBuffer(Write("lines.txt", "one\ntwo\nxyz"));
            Assert.False(cb.IsDone());
            // Past the end, IsDone is true and NextChar keeps returning EOF, while the previous
            // lines and a peek two characters back still read text already passed.
            while (cb.NextChar() != Lib.EOF) { }
            Assert.True(cb.IsDone());
            Assert.Equal(Lib.EOF, cb.NextChar());
            Assert.Contains("two", cb.GetPreviousLines(2));
            Assert.Equal('y', cb.PeekChRelatively(-2));

            cb = new CBuffer(Write("long.txt", new string('a', 3997) + "bcdef"));
            for (int i = 0; i < 3997; i++) cb.NextChar();
            // The lexeme starts after 3997 characters, and ExtractLexeme must return the five
            // characters read since lexeme_begining was set.
            cb.lexeme_begining = cb.forward;
            for (int i = 0; i < 5; i++) cb.NextChar();
            Assert.Equal("bcdef", cb.ExtractLexeme());
        }

        [Fact]
        public void TheSymbolTableFindsATokenEqualToAStoredOne()
        {
            CSymbolTable st = new CSymbolTable();
            st.Add(TokenAttribute.Action, "x", null);
            // Look_Up gives the index of the matching entry, 0 for the first one added.
            Assert.Equal(0, st.Look_Up(TokenAttribute.Action, "x"));
        }

        [Fact]
        public void CLAG920ScannerTokenizesEveryShapeOfTheLexLanguage()
        {
            string file = Write("shapes.lex",
                "%{ one line %}\n%{\ntwo\n%}\nD [0-9]{2,3} {D} { x }\n%%\n" +
                "'a' '\\'' '\\n' '\\x4' '\\x4A' \"s\" \\. [a-z] [^a] abc | ( ) * + ? / ^ $ . 5 , { return \"X\"; } {D}\n" +
                "%%\naux\n");

            // Whitespace tokens are dropped before comparing. In the definitions part, {2,3} is
            // OmnC and both {D} and { x } are DefName. In the rules part, 5 and , are Alpha, a
            // braced block is an Action, and Aux holds all the text after the second %%.
            List<string> tokens = TestSupport.Tokens(new CLAG920Scanner(), file).Where(t => !t.StartsWith("WS(")).ToList();

            Assert.Equal(new[] { "CmtLine(%{ one line %})", "CR(\n)", "Comment(%{\ntwo\n%})", "CR(\n)",
                "ID(D)", "ChClass([0-9])", "OmnC({2,3})", "DefName({D})", "DefName({ x })", "CR(\n)",
                "Delim(%%)", "CR(\n)", "Ch('a')", "ChEsc('\\'')", "ChEsc('\\n')", "ChH0('\\x4')", "ChH1('\\x4A')",
                "Str(\"s\")", "Escape(\\.)", "ChClass([a-z])", "ChClass0([^a])", "ID(abc)", "OR(|)", "((()", ")())",
                "*(*)", "+(+)", "?(?)", "/(/)", "^(^)", "$($)", ".(.)", "Alpha(5)", "Alpha(,)",
                "Action({ return \"X\"; })", "DefName({D})", "CR(\n)", "Aux(\naux\n)" }, tokens);
        }

        [Fact]
        public void CLAG920ScannerReadsItsOwnSpecificationAndLAG91ParserAcceptsIt()
        {
            // Test prints each token with its lexeme in brackets, and the %% delimiter shows an
            // empty one. The parse by LAG91Parser.Test passes as long as it throws nothing.
            string output = TestSupport.Console(() => new CLAG920Scanner().Test(Lex()));
            Assert.Contains("Delim\t[]", output);
            Assert.Contains("Action\t[{ yyoval = lexbuf; return \"OR\"; }]", output);
            Assert.Contains("Aux\t[", output);

            TestSupport.Console(() => new LAG91Parser().Test(Lex()));
        }

        [Fact]
        public void ASpecificationWithASyntaxErrorGetsLAG91ParsersMessageWithItsLine()
        {
            string file = Write("bad.lex", "D [0-9]\n%%\n[a-z]+\n%%\n\n");

            Exception e = Assert.Throws<Exception>(() => TestSupport.Console(() => new LAG91Parser().Test(file)));

            Assert.Contains("Unexpected  Symbol CR", e.Message);
            Assert.Contains("ERROR at the line no 3 of bad.lex", e.Message);
            Assert.Contains("[2] [a-z]+", e.Message);
        }

        [Fact]
        public void TheLexCommandOnCLAG920ScannerLexWritesAScannerThatSplitsItAsCLAG920ScannerDoes()
        {
            string spec = Path.Combine(TestSupport.NewFolder(), "CLAG920Scanner.lex");
            File.Copy(Lex(), spec);
            // The scanner generated from CLAG920Scanner.lex must split that same file into the
            // same tokens as CLAG920Scanner itself.
            TestSupport.Console(() => new LAG91Parser().GenerateLA(spec, "Gen", "SelfScanner"));
            GALRENORLexicalAnalyzer scanner = TestSupport.CompileScanner(spec + ".cs", "Gen.SelfScanner");

            Assert.Equal(TestSupport.Tokens(new CLAG920Scanner(), Lex()), TestSupport.Tokens(scanner, Lex()));
        }
    }
}
