using System;
namespace BelleLin
{
    /// <summary>
    /// syntax tree node for RE */?.|( )
    /// </summary>
    public class CNode
    {
        public int no;
        public string val;
        
        /// <summary>
        /// Left Line 
        /// </summary>
        public CNode LL;
        
        /// <summary>
        /// Right Line
        /// </summary>
        public CNode RL;
        
        /// <summary>
        /// Parent Line
        /// </summary>
        public CNode PL;
        
        /// <summary>
        /// Closure Line
        /// </summary>
        public CNode CL;
        public object ObjVal;
        private static int no0 = 0;
        /// <summary>
        /// pl: parent link;ll: left link; rl: right link;  val: value
        /// </summary>
        /// <param name="pl"> parent line link</param>
        /// <param name="ll">left line link</param>
        /// <param name="val">value</param>
        /// <param name="rl">right line link</param>
        public CNode(CNode pl, CNode ll, object val, CNode rl)
        {
            // Node numbers come from one static counter, so they are unique across all trees made
            // in the process.
            no=no0++;
            // val must not be null; ToString is called on it.
            this.val = val.ToString();
            this.PL = pl;
            this.LL = ll;
            this.RL = rl;
        }
        #region Tree
        //added at 11/11
        public void Display()
        {
            if (!Lib.IsDebuging) return;        // reduce debugging information        
            System.Console.WriteLine("\nTREE skeleton____________________________");
            Print0(this, 0);
            System.Console.WriteLine("\nTREE with NFA____________________________");
            Print(this, 0);
        }
        // added at 12/1

        private void Print0(CNode root, int depth)
        {

            if (root == null) return;
            // Printing visits right, then the node, then the closure and left children, so the
            // tree reads rotated with the right side on top.
            Print0(root.RL, depth + 1);
            for (int k = 0; k < depth; k++)
                Console.Write("--");
            Console.WriteLine(root.val);
            Print0(root.CL, depth + 1);
            Print0(root.LL, depth + 1);
            // err if there's loop 

        }
        private void Print(CNode root, int depth)
        {

            if (root == null) return;
            Print(root.RL, depth + 1);
            for (int k = 0; k < depth; k++)
                Console.Write("--");
            Console.WriteLine(root.val);
            if (root.ObjVal != null)  ((NFA)(root.ObjVal)).Display();
            Print(root.CL, depth + 1);
            Print(root.LL, depth + 1);
            // err if there's loop 

        }

        #endregion Tree

    }
}
