using System;
using System.Collections;
using System.Linq;

namespace BelleLin
{
    using BelleLin;

    /// <summary>
    /// Grammar 중 Prod들을 비교하고 정리하는 역할을 합니다.
    /// </summary>
    public class Productions : ArrayList
    {
        public string Description;
        public Trans trans;

        /// <summary>
        /// Production Class 접근을 지원하는 방식; ex) A -> a B
        /// </summary>
        /// <param name="production"></param>
        public new void Add(string production)
        {
            // This calls the ArrayList Add(object) overload, not this string overload, so it does
            // not recurse.
            this.Add(new Production(production));
        }

        /// <summary>
        /// Error Production Class 접근을 지원하는 방식 with error state;
        /// error state는 error가 발생한 상태에 대하여 들어감 ex)A->aBc 에서 a에러 보정시 상황를 지칭.
        /// </summary>
        /// <param name="production"></param>
        public int Add(string production, int ErrState)
        {
            Production p = new Production(production);
            p.ErrorState = ErrState;
            this.Add(p);
            this.ErrorStates.Add(ErrState);
            // rights[1] must exist, so the production needs at least two right-hand symbols or
            // this throws.
            this.ErrorLookaheadSymbols.Add(p.rights[1].ToString());
            // Returns the new Count, which is one past the new index, unlike the three-argument
            // Add.
            return this.Count;
        }

        /// <summary>
        /// Production Class 접근을 지원하는 방식; ex : A -> a B actionNode
        /// </summary>
        /// <param name="production"></param>
        public int Add(string production, string action)
        {
            this.Add(new Production(production, action));
            return this.Count;
        }

        /// <summary>
        /// Production Class 접근을 지원하는 방식
        /// </summary>
        /// <param name="production"></param>
        public int Add(string left, string right, string action)
        {
            this.Add(new Production(left, right, action));
            // Returns the index of the new production.
            return (this.Count - 1);
        }

        /// <summary>
        /// Production Clone (Not Shallow COpy);  맴버변수 접근에 문제가 발생하였다. 내부적으로 복제가 이루어짐.
        /// </summary>
        /// <returns></returns>
        public Productions Clone()
        {
            Productions p = new Productions();
            foreach (Production prod in this)
            {
                // Production.Clone does not copy action, ErrorState or actionPosition, and
                // ErrorStates and Description are not copied either.
                p.Add(prod.Clone());
            }

            return p;
        }

        /// <summary>
        /// 이미 Grammar에 존재하는지 확인 : return int는 중복하는 index를 return함 ; if index less than 0, you not have.
        /// </summary>
        /// <param name="prod"></param>
        /// <returns></returns>
        public int IsHas(Production prod)
        {
            for (int i = 0; i < this.Count; i++)
            {
                Production pi = (Production)this[i];
                // Matching is on left side and right side only; dot and lookahead are ignored, so
                // this compares productions rather than items.
                if (pi.left == prod.left && pi.rights.Count == prod.rights.Count)
                {
                    bool found = true;

                    for (int j = 0; j < pi.rights.Count; j++)
                        if ((string)pi.rights[j] != (string)prod.rights[j])
                        {
                            found = false;
                            break;
                        }

                    if (found)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// IsHasLR1 : LR(1) item(core and lookahead)이 존재하는지 확인.
        /// </summary>
        /// <param name="prod"></param>
        /// <returns></returns>
        public int IsHasLR1(Production prod)
        {
            for (int i = 0; i < this.Count; i++)
            {
                Production pi = (Production)this[i];
                bool found = true;
                if (pi.left == prod.left
                    && pi.dotPosition == prod.dotPosition
                    && pi.rights.Count == prod.rights.Count
                    && prod.lookahead.Count == pi.lookahead.Count)
                {
                    for (int j = 0; j < pi.rights.Count; j++)
                    {
                        if ((string)pi.rights[j] != (string)prod.rights[j])
                        {
                            found = false;
                            break;
                        }
                    }
                    //lookahead node..가 다르면...
                    if (found)
                    {
                        // lookahead list
                        foreach (string p in prod.lookahead)
                            if (pi.lookahead.Contains(p) == false)
                            {
                                found = false;
                                break;
                            }
                    }
                }
                else
                    found = false;

                if (found)
                    return i;
            }
            return -1;
        }


        /// <summary>
        /// 현업에서 사용될 가능성이 잇음.
        /// </summary>
        /// <param name="prod"></param>
        /// <returns></returns>
        public int IsHasSameCore(Production prod)
        {
            for (int i = 0; i < this.Count; i++)
            {
                Production pi = (Production)this[i];
                bool found = true;
                // The core is the left side, right side and dot position; lookaheads are ignored.
                if (pi.left == prod.left
                    && pi.dotPosition == prod.dotPosition
                    && pi.rights.Count == prod.rights.Count)
                {
                    for (int j = 0; j < pi.rights.Count; j++)
                    {
                        if ((string)pi.rights[j] != (string)prod.rights[j])
                        {
                            found = false;
                            break;
                        }
                    }
                }
                else
                    found = false;

                if (found)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Return production equals test.
        /// </summary>
        /// <param name="pds"></param>
        /// <returns></returns>
        public bool Equal(Productions pds)
        {
            // Both directions are checked because IsHasLR1 can match several items against one.
            if (Count != pds.Count)
                return false;

            foreach (Production p in pds)
                if (IsHasLR1(p) < 0)
                    return false;
            foreach (Production p in this)
                if (pds.IsHasLR1(p) < 0)
                    return false;
            return true;
        }

        /// <summary>
        /// use bool state for iscontains? return production included core or not only.
        /// </summary>
        /// <param name="pds"></param>
        /// <returns></returns>
        public bool IsSameCore(Productions pds)
        {
            if (Count != pds.Count)
                return false;

            foreach (Production p in pds)
                if (IsHasSameCore(p) < 0)
                    return false;
            foreach (Production p in this)
                if (pds.IsHasSameCore(p) < 0)
                    return false;
            return true;
        }

        public System.Collections.ArrayList ErrorStates = new System.Collections.ArrayList();
        public System.Collections.ArrayList ErrorLookaheadSymbols = new System.Collections.ArrayList();
        /// <summary>
        /// LALR grammar에 대한 lookhead node 에 대한 방식으로 the tables(not just procedures, but all the contents in sets of items) of the two states are identical
        /// </summary>
        /// <param name="J"></param>
        public void UnionLookahead(Productions J)
        {
            int idx;
            Production p;
            foreach (Production prod in J)
            {
                // J must share this set's core. If an item is missing, idx is -1 and the
                // indexer throws.
                idx = IsHasSameCore(prod);
                p = (Production)this[idx];
                foreach (string node in prod.lookahead)
                    if (!p.lookahead.Contains(node))
                        p.lookahead.Add(node);
            }
        }


        /// <summary>
        /// Debuging : Production list contain in the memory.
        /// </summary>
        public void Display()
        {
            string s = Description + "\n";

            for (int i = 0; i < this.Count; i++)
            {
                s += ((Production)this[i]).ToString() + "\n";
            }
            System.Console.WriteLine(s);
        }

    }
}
