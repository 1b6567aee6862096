using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BelleLin;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Xunit;

// The library keeps its state in statics (Lib.IsDebuging, Lib.SymbolTable) and the tests read the
// console, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BelleLin.Tests
{
    static class TestSupport
    {
        /// <summary>A new empty folder for the files of one test.</summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bellelin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Runs action and returns what it wrote to the console.</summary>
        public static string Console(Action action)
        {
            TextWriter saved = System.Console.Out;
            StringWriter w = new StringWriter();
            System.Console.SetOut(w);
            try
            {
                action();
            }
            finally
            {
                System.Console.SetOut(saved);
            }
            return w.ToString();
        }

        /// <summary>Runs the Main of a program of the solution, with no standard input.</summary>
        public static object Main(string assembly, string type, params string[] args)
        {
            TextReader saved = System.Console.In;
            System.Console.SetIn(new StringReader(""));
            try
            {
                return Assembly.Load(assembly).GetType(type)
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            finally
            {
                System.Console.SetIn(saved);
            }
        }

        /// <summary>Compiles a generated source file with the library and creates its class.</summary>
        public static GALRENORLexicalAnalyzer CompileScanner(string sourceFile, string className)
        {
            string tpa = (string)AppContext.GetData("TRUSTED_PLATFORM_ASSEMBLIES");
            List<MetadataReference> refs = tpa.Split(Path.PathSeparator)
                .Select(p => (MetadataReference)MetadataReference.CreateFromFile(p)).ToList();
            CSharpCompilation c = CSharpCompilation.Create("Generated" + Guid.NewGuid().ToString("N"),
                new[] { CSharpSyntaxTree.ParseText(File.ReadAllText(sourceFile)) }, refs,
                new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
            using (MemoryStream ms = new MemoryStream())
            {
                var result = c.Emit(ms);
                Assert.True(result.Success, string.Join("\n", result.Diagnostics.Where(d => d.Severity == DiagnosticSeverity.Error)));
                Assembly a = Assembly.Load(ms.ToArray());
                return (GALRENORLexicalAnalyzer)Activator.CreateInstance(a.GetType(className));
            }
        }

        /// <summary>The tokens a scanner returns for a file, each as token(lexeme), up to the end.</summary>
        public static List<string> Tokens(GALRENORLexicalAnalyzer scanner, string file)
        {
            List<string> tokens = new List<string>();
            scanner.install(file);
            do
            {
                string token = (string)scanner.lexan();
                if (token != "" + Lib.EOF) tokens.Add(token + "(" + scanner.lexbuf + ")");
            } while (!scanner.IsDone());
            return tokens;
        }
    }
}
