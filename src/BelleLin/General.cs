using System;
using System.Collections;
using System.IO;

namespace BelleLin
{
    using BelleLin;

    /// <summary>
    /// Configuration.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// ascii 전체 크기는 128 : 임의의 알파뱃을 유동적으로 생성할 필요가 
        /// 있으므로 제한을 해야 하기 때문에 이와 같은 변수가 필요 : 중 key의 역할.
        /// </summary>
        public static int AlphabetNo = 128;
    }

    /// <summary>
    /// Lib.
    /// </summary>
    public class Lib
    {
        // 심볼테이블 : 문맥에 포함되여야 되나 편의상 Lib에 포함.
        public static CSymbolTable SymbolTable = new CSymbolTable();

        // Alphabet관리를 위한 Set
        public Set Alphabets;
        /// <summary>
        /// Only AlphabetAlls gets an instance; Alphabets stays null until it is assigned.
        /// </summary>
        public Set AlphabetAlls = new Set();

        public static ArrayList Alphabet = new ArrayList();

        // testmode : chachech
        public static bool IsDebuging = true;

        // End of File.
        public static char EOF = '\x1a';

        #region Lib Static
        //unicode ascii 128 [all mean : andd insert alphabets]
        static Lib()
        {
            // The static constructor runs once per AppDomain, so clearing here only resets entries
            // added by static field initializers.
            Alphabet.Clear();

            //lexical analyzeAlso This mean unicode.
            Alphabet.Add('\n');
            Alphabet.Add('\t');
            Alphabet.Add('\r');

            // This covers space through DEL (32..127), 96 characters, so the list ends up holding
            // 3 + 96 + 2 = 101 entries.
            for (char a = ' ';  a <= 127; a++)
            {
                Alphabet.Add(a);
            }

            // '%' and 'a' are already in the 32..127 range, so they appear twice in Alphabet.
            Alphabet.Add('%');
            Alphabet.Add('a');
        }
        #endregion

        #region Lib Static Method

        /// <summary>
        /// isAlphaNum :
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static bool IsAlphanum(char ch)
        {
            if ((ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z')
                || ch == '_' || (ch >= '0' && ch <= '9'))
            {
                return true;
            }
            if (ch == '_')
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// isDigit.
        /// </summary>
        /// <param name="ch">char type.</param>
        /// <returns>bool type.</returns>
        public static bool IsDigit(char ch)
        {
            return (ch >= '0' && ch <= '9');
        }

        /// <summary>
        /// asciiToStr.
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static string AsciiToStr(char ch)
        {
            if (ch == '\n')
            {
                return "\\n";
            }
            else if (ch == '\r')
            {
                return "\\r";
            }
            else if (ch == '\t')
            {
                return "\\t";
            }
            else if (ch < 32)
            {
                // Other control characters are written in hex with no padding, e.g. (char)1 gives
                // "\x1" and (char)27 gives "\x1B".
                return string.Format("\\x{0:X}", (int)ch);
            }
            else
            {
                return ch.ToString();
            }
        }
        
        /// <summary>
        /// check_symbol : Lex에서는 handle.
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public static string CheckSymbol(string symbol)
        {
            string str = "";
            if (symbol.Length == 1)
            {
                char ch = symbol[0];
                if (ch == '\n')
                {
                    // Unlike AsciiToStr, newline, CR and tab are returned as the raw character
                    // rather than as an escape sequence.
                    str = "\n";
                }
                else if (ch == '\r')
                {
                    str = "\r";
                }
                else if (ch == '\t')
                {
                    str = "\t";
                }
                else
                {
                    if (ch < 32)
                    {
                        str = string.Format("\\x{0:X}", (int)ch);
                    }
                    else
                    {
                        str = ch.ToString();
                    }
                }
            }
            else
            {
                str = symbol;
            }

            return str;
        }

        /// <summary>
        /// asciiToStr.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string AsciiToStr(string str)
        {
            String result = "";
            for (int i = 0; i < str.Length; i++)
            {
                result += AsciiToStr(str[i]);
            }
            
            // A lone quote becomes \' so that it can sit inside the surrounding single quotes.
            if (result == "\'")
                result = "\\" + result;
            else if(result.Length == 1 && result == "\\")
                result = "\\\\";
            else if (result.Length == 2
                && result[0]=='\\')
            {
                // A two-character escape is kept only for n, r, t, quote and backslash; for
                // anything else the backslash is dropped, so "\a" becomes 'a'.
                if (result[1] == 'n' || result[1] == 'r'
                    || result[1] == 't' || result[1] == '\''
                    || result[1] == '\\')
                {
                }
                else
                    result = result[1].ToString();
            }

            // The result is always wrapped in single quotes, e.g. "\n" gives '\n' and "x" gives
            // 'x'.
            return "\'" + result + "\'";
        }

        /// <summary>
        /// eq function.
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static bool eq(string sc, char ch)
        {
            char temp;
            // Only the escapes \n, \r and \t can match; any other string returns false, even when
            // it equals the character.
            if (sc == "\\n")
                temp = '\n';
            else if (sc == "\\r")
                temp = '\r';
            else if (sc == "\\t")
                temp = '\t';
            else return false;

            return (ch == temp);
        }

        /// <summary>
        /// toStr : handle.
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public static string toStr(char ch)
        {
            string exp = "";
            if (ch == '\n')
            {
                exp = "\\n";
            }
            else if (ch == '\r')
            {
                exp = "\\r";
            }
            else if (ch == '\t')
            {
                exp = "\\t";
            }
            else
            {
                return ch.ToString();
            }
            return exp;
        }

        /// <summary>
        /// toChar : handle.
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static char toChar(string sc)
        {
            char ch;
            if (sc == "\\n")
                ch = '\n';
            else if (sc == "\\r")
                ch = '\r';
            else if (sc == "\\t")
                ch = '\t';
            else if (sc.Length > 1)
            {
                // For any other multi-character string the last character is used, so "\a" gives
                // 'a'. An empty string throws IndexOutOfRange.
                ch = sc[sc.Length - 1];
            }
            else ch = sc[0];

            return ch;
        }

        /// <summary>
        /// toHexas(string) : handle.
        /// </summary>
        /// <param name="sc"></param>
        /// <returns></returns>
        public static string toHexas(string sc)
        {
            String str = "";
            foreach (char ch in sc)
            {
                // Codes are joined with no separator or padding, e.g. "A\n" gives "41A", so the
                // output cannot be split back into characters.
                str += ((int)ch).ToString("X");
            }

            return str;
        }

        /// <summary>
        /// toHexas(char) : handle.
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static string toHexas(char ch)
        {
            String str = "\\x" + ((int)ch).ToString("X");

            return str;
        }

        /// <summary>
        /// skip : handle.
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="fromCh"></param>
        /// <param name="toCh"></param>
        /// <param name="ptr"></param>
        /// <returns></returns>
        public static string skip(string buf, char fromCh, char toCh, ref int ptr)
        {
            int saved_ptr = ptr;
            String temp = "";
            try
            {
                // If the buffer does not start with fromCh at ptr, the method returns "" and
                // leaves ptr unchanged.
                if (ptr >= buf.Length || buf[ptr] != fromCh)
                {
                    return temp;
                }
                ptr++;
                char ch;
                do
                {
                    // ptr advances past toCh, so on return it points just after the closing
                    // delimiter.
                    ch = buf[ptr++];
                    temp += ch;
                    if (ch == '\\')
                    {
                        // A backslash copies the next character without checking it, so an
                        // escaped delimiter does not end the scan.
                        temp += buf[ptr++];
                    }

                    // A missing closing delimiter usually throws IndexOutOfRange at the buf read
                    // first, and is caught below.
                    if (ptr > buf.Length)
                    {
                        Display("ERROR in input " + buf.Substring(saved_ptr));
                        ptr = saved_ptr;
                        return "";
                    }
                } while (ch != toCh);

                if (temp.Length > 0 && temp[temp.Length - 1] == toCh)
                {
                    // The closing delimiter is removed, but the backslash escapes are kept as they
                    // were written.
                    temp = temp.Substring(0, temp.Length - 1);
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                System.Console.WriteLine(buf);
                // As for a missing delimiter above, ptr is restored and nothing is returned.
                System.Console.WriteLine(buf.Substring(saved_ptr, buf.Length - saved_ptr));
                ptr = saved_ptr;
                temp = "";
            }
            return temp;
        }

        /// <summary>
        /// Display
        /// </summary>
        /// <param name="msg"></param>
        public static void Display(string msg)
        {
            System.Console.WriteLine("Scanner genrator Error========");
            System.Console.WriteLine(msg);
            System.Console.WriteLine("==============================");
        }

        /// <summary>
        /// substringTo : 물리적인 char를 element로 여기므로 서브스트링에는 기준 문자가포함된다.
        /// elem = substringTo(text, pos, delim);
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="pos"></param>
        /// <param name="toDelim"></param>
        /// <returns></returns>
        public static String SubstringTo(string buf, ref int pos, string toDelim)
        {
            string str = "";
            string ch = "";
            int saved_ptr = pos;
            while (pos < buf.Length)
            {
                ch = (buf[pos++]).ToString();
                // An escape is taken as one two-character unit, so toDelim can be a two-character
                // string such as "\\n". A trailing backslash throws IndexOutOfRange.
                if (ch == "\\") ch += buf[pos++];
                str += ch;
                // The delimiter is included in the returned text. If it is not found, null is
                // returned and pos is restored.
                if (ch == toDelim) return str;
            }
            pos = saved_ptr;
            return null;
        }

        /// <summary>
        /// substringBefore : buf.substring(0,pos);
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="pos"></param>
        /// <param name="toCh"></param>
        /// <returns></returns>
        public static String SubstringBefore(string buf, ref int pos, string toCh)
        {
            String str = "";
            string ch = "";
            int saved_ptr = pos;
            while (pos < buf.Length)
            {
                ch = (buf[pos++]).ToString();
                if (ch == "\\") ch += buf[pos++];
                str += ch;
                if (ch == toCh)
                {
                    // pos is moved back so that it points at the delimiter, which is left
                    // unconsumed and is not part of the result.
                    pos = pos - ch.Length;
                    str = str.Substring(0, str.Length - ch.Length);
                    return str;
                }
            }
            // If the delimiter is not found, the rest of the buffer is returned and pos is left at
            // the end, unlike SubstringTo.
            return str;
        }

        #endregion
    }
}
