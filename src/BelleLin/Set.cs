/*
 * Set is an integer set kept as an ascending, duplicate-free ArrayList with running Min/Max bounds
 * and a Checked flag. Sets is an ordered list of Set with lookup by content and a lexicographic
 * sort. Add enforces the ordering, and the union, difference and comparison operators depend on
 * it. The indexer setter and Compute change values directly, without going through Add.
 */
using System;
using System.Collections;

namespace BelleLin
{
    public class Sets
    {
        public ArrayList sets = new ArrayList();

        public Sets()
        {
        }

        public Set this[int index]
        {
            get
            {
                return (Set)sets[index];
            }
            set
            {
                sets[index] = value;
            }
        }

        public void Add(Set A)
        {
            sets.Add(A);
        }

        /// <summary>
        /// Uses Set's == operator, so a set matches by content, not by reference. Returns the index
        /// of the first match, or -1.
        /// </summary>
        public int Include(Set A)
        {
            for (int i = 0; i < sets.Count; i++)
            {
                if ((Set)sets[i] == A) return i;
            }

            return -1;
        }

        /// <summary>
        /// Sets are joined with no separator, for example "[(1,2)(3)] ".
        /// </summary>
        public string ToText()
        {
            string msg = "[";
            for (int i = 0; i < sets.Count; i++) msg += ((Set)sets[i]).ToString();
            msg += "] ";

            return msg;
        }

        public string Display()
        {
            string msg = "";
            // Every set is followed by ", ", including the last one.
            for (int i = 0; i < sets.Count; i++) msg += ((Set)sets[i]).ToString() + ", ";
            Console.WriteLine(msg);

            return msg;

        }

        /// <summary>
        /// Selection sort that orders sets by their first differing element. Only the overlapping
        /// prefix is compared, so (1,2) and (1,2,3) count as equal. Example: [(2),(1,5),(1,3)]
        /// becomes [(1,3),(1,5),(2)].
        /// </summary>
        public void Sort()
        {

            int k = 0;
            for (int i = 0; i < sets.Count - 1; i++)
            {
                k = i;
                for (int j = i + 1; j < sets.Count; j++)
                {
                    // The first differing element decides, and the break leaves only the
                    // innermost loop.
                    for (int m = 0; m < ((Set)sets[j]).Count && m < ((Set)sets[k]).Count; m++)
                    {
                        if (((Set)sets[j])[m] != ((Set)sets[k])[m])
                        {
                            if (((Set)sets[j])[m] < ((Set)sets[k])[m]) k = j;
                            break;
                        }
                    }
                }
                // Moves the smallest set found into position i. When k stays equal to i, the set
                // is swapped with itself.
                Set p = (Set)sets[k];
                Set q = (Set)sets[i];
                sets[i] = p;
                sets[k] = q;
            }
        }

        public int Count
        {
            get
            {
                return sets.Count;
            }
        }



    }
    /// <summary>
    /// Add keeps values ascending and unique. Clear resets Min to MaxValue and Max to MinValue, so
    /// an empty set has Min greater than Max.
    /// </summary>
    public class Set
    {
        public ArrayList values = new ArrayList();
        public int Min = Int32.MaxValue;
        public int Max = Int32.MinValue;
        public bool Checked = false;


        public Set()
        {
        }

        public Set(int q)
        {
            Add(q);
        }
        /// <summary>
        /// Adding 5, then 2, then 5 gives (2,5) with Min 2 and Max 5. The duplicate is dropped by
        /// the include check, and the sort after each insertion keeps the order.
        /// </summary>
        public void Add(int q)
        {
            if (include(q) < 0)
            {
                values.Add(q);
                if (q < Min) Min = q;
                if (q > Max) Max = q;
                values.Sort();
            }
        }
        /// <summary>
        /// Copies through Add, so the clone is sorted and its Min/Max are recomputed. Checked is
        /// copied as well.
        /// </summary>
        public Set Clone()
        {
            Set s = new Set();
            for (int i = 0; i < values.Count; i++) s.Add((int)values[i]);
            s.Checked = Checked;
            return s;
        }
        /// <summary>
        /// Adds n to every element and recomputes the bounds. One common offset keeps the order;
        /// for example (1,4) with n = 3 becomes (4,7) with Min 4 and Max 7. An empty set keeps the
        /// sentinel bounds.
        /// </summary>
        public void Compute(int n)
        {
            Min = Int32.MaxValue;
            Max = Int32.MinValue;

            for (int i = 0; i < values.Count; i++)
            {
                int v = (int)values[i] + n;
                values[i] = v;
                if (v < Min) Min = v;
                if (v > Max) Max = v;
            }

        }
        /// <summary>
        /// Returns the position of p in values, or -1. HasNum answers the same question as a bool.
        /// </summary>
        public int include(int p)
        {

            for (int i = 0; i < values.Count; i++)
            {
                if (p == (int)values[i]) return i;
            }


            return -1;
        }
        public bool HasNum(int p)
        {
            for (int i = 0; i < values.Count; i++)
            {
                if (p == (int)values[i]) return true;
            }
            return false;
        }
        /// <summary>
        /// Union built through Add, so the result is sorted and deduplicated: (1,3) + (2,3) gives
        /// (1,2,3).
        /// </summary>
        public static Set operator +(Set A, Set B)
        {
            Set C = new Set();
            int i = 0;
            for (; i < A.Count; i++) C.Add(A[i]);
            for (i = 0; i < B.Count; i++) C.Add(B[i]);
            return C;
        }
        public static Set operator -(Set A, Set B)
        {
            Set C = new Set();
            for (int i = 0; i < A.Count; i++)
            {
                // BinarySearch is valid only because B's values are kept sorted. For example,
                // (1,2,3) - (2) gives (1,3).
                if (B.values.BinarySearch(A[i]) < 0)
                {
                    C.Add(A[i]);
                }
            }
            return C;
        }
        /// <summary>
        /// Compares position by position, which equals set equality only while both operands are
        /// sorted. Unlike !=, it does not re-sort first.
        /// </summary>
        public static bool operator ==(Set A, Set B)
        {
            if (A.Count != B.Count) return false;
            for (int i = 0; i < A.Count; i++)
            {
                if (A[i] != B[i]) return false;
            }

            return true;
        }
        public static bool operator !=(Set A, Set B)
        {
            if (A.Count != B.Count) return true;
            // Sorts both operands' values in place before comparing, which changes their stored
            // order.
            A.values.Sort(); B.values.Sort();
            for (int i = 0; i < A.Count; i++)
            {
                if (A[i] != B[i]) return true;
            }
            return false;
        }
        public override bool Equals(Object o)
        {
            return this == (Set)o;
        }
        public bool Equals(Set B)
        {
            if (Count != B.Count) return false;
            for (int i = 0; i < Count; i++)
            {
                if (this[i] != B[i]) return false;
            }

            return true;
        }
        public void Clear()
        {
            values.Clear();
            Min = Int32.MaxValue;
            Max = Int32.MinValue;
        }

        public int Count
        {
            get
            {
                return values.Count;
            }

        }
        /// <summary>
        /// The setter writes directly into values, without re-sorting and without updating Min or
        /// Max.
        /// </summary>
        public int this[int index]
        {
            get
            {
                return (int)values[index];
            }
            set
            {
                values[index] = value;
            }
        }

        public string Display()
        {
            string msg = "(";
            for (int i = 0; i < values.Count; i++) msg += values[i].ToString() + ",";
            msg += ")";
            // Drops the trailing comma: (1,2,) becomes (1,2). An empty set prints "()".
            msg = msg.Replace(",)", ")");
            Console.WriteLine(msg);
            return msg;
        }
        public override string ToString()
        {
            return "(" + ToString0() + ")";
        }
        /// <summary>
        /// Comma-separated values without parentheses. An empty set gives "".
        /// </summary>
        public string ToString0()
        {
            string msg = "";
            for (int i = 0; i < values.Count; i++)
            {
                if (msg != "") msg += ",";
                msg += values[i];
            }
            return msg;
        }
        public void Sort()
        {
            values.Sort();
        }
    }
}
