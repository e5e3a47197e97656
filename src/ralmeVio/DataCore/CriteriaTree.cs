using System;
using System.Collections.Generic;
using System.Linq;

namespace ralmeVio.DataCore
{
    /// <summary>
    /// Binary tree of an infix criteria expression such as
    /// "((City@Equal@Springfield)And(Status@Equal@Active))". A leaf "(Key@Operand@Value)" is a node
    /// holding the operand with the key left and the value right; "And"/"Or" join groups left to
    /// right. A literal '@' in a value travels as "#arond#".
    /// </summary>
    public class CriteriaTree
    {
        public const char Separator = '@';

        public string Data { get; set; }
        internal CriteriaTree Left, Right;

        internal bool IsLeaf { get { return Left.Left == null; } }

        /// <summary>
        /// Returns null when the expression holds nothing: null, blank, "()" or leaves with an
        /// empty value. Throws FormatException on a malformed expression.
        /// </summary>
        public static CriteriaTree ToTreeFromInfix(string infix)
        {
            if (string.IsNullOrWhiteSpace(infix))
                return null;
            var i = 0;
            infix = infix.Trim();
            var tree = Sequence(infix, ref i);
            if (i < infix.Length)
                throw Malformed(infix);
            return tree;
        }

        static CriteriaTree Sequence(string s, ref int i)
        {
            var tree = Group(s, ref i);
            while (i < s.Length && s[i] != ')')
            {
                var open = s.IndexOf('(', i);
                var logic = open < 0 ? null : s.Substring(i, open - i).Trim();
                if (logic == null || !logic.IsLogicOperand())
                    throw Malformed(s);
                i = open;
                var right = Group(s, ref i);
                tree = tree == null ? right : right == null ? tree
                    : new CriteriaTree { Data = logic.ToLogicOperand() == LogicOperand.And ? "AND" : "OR", Left = tree, Right = right };
            }
            return tree;
        }

        static CriteriaTree Group(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i]))
                i++;
            if (i >= s.Length || s[i++] != '(')
                throw Malformed(s);
            CriteriaTree tree = null;
            if (i < s.Length && s[i] == '(')
                tree = Sequence(s, ref i);
            else if (i < s.Length && s[i] != ')')
            {
                var close = s.IndexOf(')', i);
                var parts = s.Substring(i, Math.Max(close - i, 0)).Split(new[] { Separator }, 3);
                if (close < 0 || parts.Length != 3 || parts[0].Trim().Length == 0 || !parts[1].IsOperand())
                    throw Malformed(s);
                if (parts[2].Length > 0)
                    tree = new CriteriaTree { Data = parts[1], Left = new CriteriaTree { Data = parts[0].Trim() }, Right = new CriteriaTree { Data = parts[2] } };
                i = close;
            }
            if (i >= s.Length || s[i++] != ')')
                throw Malformed(s);
            return tree;
        }

        static FormatException Malformed(string infix)
        {
            return new FormatException("Malformed criteria expression: " + infix);
        }

        /// <summary>
        /// The tokens in postfix order, joined by Separator: "key value operand" for a leaf, then
        /// AND or OR after both groups.
        /// </summary>
        public string Postfix()
        {
            return Left == null ? Data : Left.Postfix() + Separator + Right.Postfix() + Separator + Data;
        }

        /// <summary>
        /// The value of the first StreetName or StreetAddress leaf, the street text for the
        /// full-text address search; null when there is none.
        /// </summary>
        public string StreetNameSearch()
        {
            if (!IsLeaf)
                return Left.StreetNameSearch() ?? Right.StreetNameSearch();
            return Left.Data == "StreetName" || Left.Data == "StreetAddress" ? Right.Data.Replace("#arond#", "@") : null;
        }
    }

    public static class CriteriaExtensions
    {
        public static bool IsOperand(this string token)
        {
            return Enum.IsDefined(typeof(Operand), token);
        }

        public static bool IsLogicOperand(this string token)
        {
            return Enum.IsDefined(typeof(LogicOperand), token);
        }

        public static bool IsOperandOrLogicOperand(this string token)
        {
            return token.IsOperand() || token.IsLogicOperand();
        }

        public static Operand ToOperand(this string token)
        {
            return (Operand)Enum.Parse(typeof(Operand), token);
        }

        public static LogicOperand ToLogicOperand(this string token)
        {
            return (LogicOperand)Enum.Parse(typeof(LogicOperand), token);
        }

        public static CriteriaTree ToTreeFromInfix(this string infix)
        {
            return CriteriaTree.ToTreeFromInfix(infix);
        }

        /// <summary>
        /// A key that tells criteria lists apart: the same criteria in the same order give the same
        /// key; a null list gives an empty one.
        /// </summary>
        public static string CacheKey(this List<Criteria> criteria)
        {
            return criteria == null ? string.Empty : string.Join("&", criteria.Select(c => c.ToQueryString() + ";" + (int)c.Operand));
        }
    }
}
