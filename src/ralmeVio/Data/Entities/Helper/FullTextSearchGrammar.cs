using Irony.Parsing;
using System.Linq;
using System.Text.RegularExpressions;

namespace ralmeVio.Data.Entities.Helper
{
    /// <summary>
    /// Turns the street text a user typed into a SQL Server full-text condition (CONTAINS syntax):
    /// a word becomes a prefix term ("main*"), a quoted text stays a phrase ("old mill"), terms side
    /// by side or joined by AND must all match, OR gives alternatives, a leading '-' excludes
    /// (AND NOT) and parentheses group. 123 Main St gives "123*" AND "Main*" AND "St*".
    /// </summary>
    public class FullTextSearchGrammar : Grammar
    {
        static readonly LanguageData language = new LanguageData(new FullTextSearchGrammar());

        public FullTextSearchGrammar() : base(false)
        {
            var word = new IdentifierTerminal("word", "'-", "0123456789");
            var phrase = new StringLiteral("phrase", "\"");
            var or = new NonTerminal("or");
            var and = new NonTerminal("and");
            var andItem = new NonTerminal("andItem");
            var not = new NonTerminal("not");
            var primary = new NonTerminal("primary");

            or.Rule = MakePlusRule(or, ToTerm("or"), and);
            and.Rule = MakePlusRule(and, andItem);
            andItem.Rule = primary | not | "and" + primary | "and" + not;
            not.Rule = "-" + primary;
            primary.Rule = word | phrase | "(" + or + ")";
            Root = or;

            MarkReservedWords("and", "or");
            MarkPunctuation("and", "or", "-", "(", ")");
            MarkTransient(andItem, primary);
        }

        /// <summary>
        /// The CONTAINS condition for the text; an empty string when nothing searchable is left.
        /// Characters CONTAINS cannot take are dropped; text the grammar cannot read (an unclosed
        /// quote or parenthesis, a lone operator) falls back to its words, less the operators,
        /// joined with AND.
        /// </summary>
        public static string ParseStreetNameSearch(string text)
        {
            text = Regex.Replace(text ?? "", @"[^\p{L}\p{N}\s""()'\-]", " ");
            if (text.Trim().Length == 0)
                return "";
            ParseTree tree = new Parser(language).Parse(text);
            if (!tree.HasErrors())
                return Render(tree.Root);
            return string.Join(" AND ", Regex.Matches(text, @"[\p{L}\p{N}][\p{L}\p{N}'\-]*").Cast<Match>()
                .Select(m => m.Value).Where(w => !Regex.IsMatch(w, "^(and|or)$", RegexOptions.IgnoreCase)).Select(w => "\"" + w + "*\""));
        }

        static string Render(ParseTreeNode node)
        {
            node = Single(node);
            if (node.Token != null)
            {
                string value = node.Token.ValueString.Trim();
                return value.Length == 0 ? "" : node.Term.Name == "word" ? "\"" + value + "*\"" : "\"" + value + "\"";
            }
            var parts = node.ChildNodes.Where(c => c.Term.Name != "not").Select(Operand).Where(s => s != "").ToList();
            if (node.Term.Name == "or")
                return string.Join(" OR ", parts);
            if (parts.Count == 0)
                return ""; // CONTAINS has no NOT without a term before it
            var excluded = node.ChildNodes.Where(c => c.Term.Name == "not").Select(c => Operand(c.ChildNodes[0])).Where(s => s != "");
            return string.Join(" AND ", parts) + string.Concat(excluded.Select(s => " AND NOT " + s));
        }

        static string Operand(ParseTreeNode node)
        {
            node = Single(node);
            string text = Render(node);
            return node.ChildNodes.Count > 1 && text != "" ? "(" + text + ")" : text;
        }

        // A list of one item stands for that item (an exclusion alone stays a list: it renders empty).
        static ParseTreeNode Single(ParseTreeNode node)
        {
            while (node.ChildNodes.Count == 1 && node.ChildNodes[0].Term.Name != "not")
                node = node.ChildNodes[0];
            return node;
        }
    }
}
