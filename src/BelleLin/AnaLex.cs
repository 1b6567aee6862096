/*
 * Holds two plain data classes: PToken pairs a name with a value, and PItem pairs a value with a
 * description plus Trans and Production references that its constructor leaves null.
 */
namespace BelleLin
{
    /// <summary>
    /// a part of parser generator 
    /// generated at 11/28
    /// </summary>
    internal class PToken
    {
        public string Value;
        public string Name;

        public PToken(string name, string Value)
        {
            this.Value = Value;
            this.Name = name;
        }

    }
    internal class PItem
    {
        public string Value;
        public string desc;
        public Trans tr;
        public Production prod;

        public PItem(string Value, string desc)
        {
            this.Value = Value;
            this.desc = desc;
        }

    }
}
