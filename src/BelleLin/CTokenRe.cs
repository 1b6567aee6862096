/*
 * Reads a regular-expression string one symbol at a time for the tree builder and the '#'
 * inserter, treating a backslash and the character after it as one symbol. Install sets the buffer
 * and rewinds, and NextChar consumes into value. GetToken and NextOne look ahead without moving,
 * while SubstringTo consumes a bracketed or quoted run in one step.
 */
using System;

namespace BelleLin
{
    internal class CTokenRe
    {
        public int pos = 0;
        public string buf;
        /// <summary>
        /// Last symbol read; it becomes null once NextChar runs past the end, which is how callers
        /// detect the end.
        /// </summary>
        public string value = "";
        public string NextChar()
        {
            if (pos < buf.Length)
            {
                value = buf[pos++].ToString();
                // support excape sequences
                if (pos < buf.Length && value == "\\")
                {
                    // E.g. buffer "\*a" yields "\*" and then "a"; a lone trailing backslash comes
                    // back alone.
                    value += buf[pos++];
                }
            }
            else
            {
                value = null;
            }
            return value;
        }
        public void Retract()
        {
            value = buf[--pos].ToString();
            // support excape sequences
            if (pos > 0 && buf[pos - 1] == '\\')
            {
                value = buf[--pos] + value;
            }
        }
        public string GetToken(int offset)
        {
            // Saves pos and value, moves by offset symbols, then restores both, so the call only
            // peeks.
            int tpos = pos;
            string tvalue = value;
            for (int i = 0; i < Math.Abs(offset); i++)
            {
                if (offset < 0) Retract(); else NextChar();
            }
            string str = value;
            pos = tpos;
            value = tvalue;
            return str;
        }
        public void Install(string re)
        {
            buf = re;
            pos = 0;
        }
        public string SubstringTo(string del)
        {
            // Consumes up to and including del, keeping escape pairs whole so an escaped delimiter
            // does not stop it; without del it returns the rest. E.g. after "[" is read from
            // "[a-z]x", it returns "a-z]" and leaves pos at 5.
            string str = "";
            while (pos < buf.Length)
            {
                string ch = buf[pos++].ToString();
                // support excape sequences
                if (ch == "\\" && pos < buf.Length)
                {
                    ch += buf[pos++];
                }
                str = str + ch;
                if (ch == del)
                {
                    break;
                }
            }
            return str;
        }
        public bool LastOne()
        {
            return (pos == buf.Length);
        }
        public string NextOne
        {
            get
            {
                string next = "";
                if (! (pos < buf.Length)) 
                    next = null;
                else next = buf[pos].ToString();
                // support excape sequences
                if (next == "\\")
                {
                    if (pos + 1 < buf.Length)
                        next += buf[pos + 1];
                    else next = next ?? "";
                    
                }
                return next;
            }

        }
    }
}
