namespace BelleLin
{
    using System.Collections.Generic;

    /// <summary>
    /// This symbol table is used in lexical analyzer and parser.
    /// This is the main portion of our symbol table.
    /// </summary>
    public class CSymbolTable
    {
        /// <summary>
        /// Add entry to our symbol table.
        /// </summary>
        /// <param name="token">the input symbol</param>
        /// <param name="lexeme">the corresponding string</param>
        /// <param name="attribute">the corresponding attribute</param>
        /// <returns>the recently added item</returns>
        public Item Add(object token, string lexeme, object attribute)
        {
            // There is no duplicate check. The same token and lexeme can be stored twice, and
            // Look_Up then finds the earlier entry. secondaryAttribute is left null here.
            this.Dict.Add(new Item(token, lexeme, attribute, null));
            return this.Dict[this.Dict.Count - 1];
        }

        /// <summary>
        /// Add entry to our symbol table.
        /// </summary>
        /// <param name="token">input symbol</param>
        /// <param name="lexeme">corresponding string</param>
        /// <returns>the recently added item</returns>
        public Item Add(object token, string lexeme)
        {
            // Unlike the three-argument overload, this one leaves attribute null and stores
            // string.Empty rather than null in secondaryAttribute.
            this.Dict.Add(new Item(token, lexeme, null, string.Empty));
            return this.Dict[this.Dict.Count - 1];
        }

        /// <summary>
        /// This is the indexer
        /// </summary>
        /// <param name="n">index</param>
        /// <returns>item [n]</returns>
        public Item this[int n]
        {
            get
            {
                // An index at or past Count gives null, but a negative index still throws from the
                // list.
                return n < this.Dict.Count ? this.Dict[n] : null;
            }

            set
            {
                // The setter only replaces entries and never appends, so n must be below Count.
                this.Dict[n] = value;
            }
        }

        /// <summary>
        /// Number of elements in our symbol table
        /// </summary>
        public int Count
        {
            get
            {
                return this.Dict.Count;
            }
        }

        /// <summary>
        /// Look up an lexeme string in the symbol table
        /// </summary>
        /// <param name="lexeme">string to be searched for</param>
        /// <returns>
        /// index in the symbol table; 
        /// -1 if not found
        /// </returns>
        public int Look_Up(string lexeme)
        {
            // The public index field serves as the loop counter. After the call it equals the
            // returned value, which is -1 on a miss.
            this.index = 0;
            for (; this.index < this.Count; index++)
            {
                // String == compares by value and is case-sensitive. With duplicates, the lowest
                // index wins.
                if (this.Dict[index].lexeme == lexeme)
                    return this.index;
            }

            this.index = -1;
            return this.index;
        }

        /// <summary>
        /// Look up an item (pair of token-lexeme) in our symbol table
        /// </summary>
        /// <param name="token">token to be searched for</param>
        /// <param name="lexeme">corresponding string</param>
        /// <returns>
        /// index in the symbol table;
        /// -1 if not found
        /// </returns>
        public int Look_Up(object token, string lexeme)
        {
            this.index = 0;
            for (; this.index < this.Count; index++)
            {
                // The token is compared by value, so an equal boxed enum or int matches too.
                if (object.Equals(this.Dict[index].token, token) &&
                    this.Dict[index].lexeme == lexeme)
                    return this.index;
            }

            this.index = -1;
            return this.index;
        }

        /// <summary>
        /// This function outputs our symbol table
        /// </summary>
        /// <returns>a description of ST</returns>
        public string ToString()
        {
            // This ToString hides object.ToString rather than overriding it, so a call through an
            // object reference gets the base version.
            string ret = string.Empty;
            // Dict[i] has static type Item, so this calls Item's own ToString.
            for (int i = 0; i < this.Dict.Count; i++)
                ret += string.Format("ST[{0}] : {1}) \n", i, Dict[i].ToString());

            return ret;
        }

        /// <summary>
        /// The list is serving as a data-structure that contains all items in 
        /// our symbol table.
        /// </summary>
        private List<Item> Dict = new List<Item>();

        /// <summary>
        /// index is used to help us indexing.
        /// </summary>
        public int index;
    } // end of SYmbol Table

    /// <summary>
    /// This class contains an element of our symbol table.
    /// It contains token, lexeme, attribute and a secondary attribute
    /// </summary>
    public class Item
    {
        public object token;
        public string lexeme;
        public object attribute;
        public object secondaryAttribute;

        /// <summary>
        /// Constructs a symbol table item. Contains
        /// token, lexem, and attribute
        /// </summary>
        /// <param name="token">token</param>
        /// <param name="lexeme">lexeme</param>
        /// <param name="attribute">attribute</param>
        /// <param name="secondaryAttribute">2nd attribute</param>
        public Item(object token, string lexeme, object attribute, object secondaryAttribute)
        {
            this.token = token;
            this.lexeme = lexeme;
            this.attribute = attribute;
            this.secondaryAttribute = secondaryAttribute;
        }

        /// <summary>
        /// Constructs a symbol table item. Contains
        /// token, lexem, and attribute
        /// </summary>
        /// <param name="token">token</param>
        /// <param name="lexeme">lexeme</param>
        /// <param name="attribute">attribute</param>
        public Item(object token, string lexeme, object attribute)
        {
            // secondaryAttribute stays null.
            this.token = token;
            this.lexeme = lexeme;
            this.attribute = attribute;
        }

        /// <summary>
        /// Constructs a symbol table item. Contains
        /// token, lexem, and attribute
        /// </summary>
        /// <param name="token">token</param>
        /// <param name="lexeme">lexeme</param>
        public Item(object token, string lexeme)
        {
            this.token = token;
            this.lexeme = lexeme;
        }

        /// <summary>
        /// All four fields stay null.
        /// </summary>
        public Item()
        {

        }

        /// <summary>
        /// Returns a description of this symbol table item
        /// </summary>
        /// <returns>the description</returns>
        new public string ToString()
        {
            // The fields are printed tab-separated, and null fields print as empty.
            string ret = "({0},\t{1},\t{2},\t{3})";
            // Because of new, string.Format("{0}", item) or a call through object prints the type
            // name instead of this text.
            return string.Format(ret, this.token, this.lexeme, this.attribute,
                this.secondaryAttribute);
        }
    }
} // namespace 
