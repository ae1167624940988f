// Stand-in for Fizzler.Systems.HtmlAgilityPack (HtmlNodeSelection), which no package registry serves here.
// Written from its callers (Utils.Cinando): CSS selectors made of type, .class, [attr] and [attr='value'],
// joined by descendant (space) and child (>) combinators, are turned into XPath and handed on to
// HtmlAgilityPack's SelectNodes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using HtmlAgilityPack;

namespace Fizzler.Systems.HtmlAgilityPack
{
    public static class HtmlNodeSelection
    {
        private static readonly Regex _reToken = new Regex(
            @"\G(?:(?<ws>\s*>\s*|\s+)|(?<type>[A-Za-z][\w-]*)|\.(?<class>-?[_A-Za-z][\w-]*)" +
            @"|\[\s*(?<attr>[\w-]+)\s*(?:=\s*'(?<value>[^']*)'\s*)?\])");

        /// <summary>The first descendant of the node that matches the selector, or null.</summary>
        public static HtmlNode QuerySelector(this HtmlNode node, string selector)
        {
            return node.QuerySelectorAll(selector).FirstOrDefault();
        }

        /// <summary>The descendants of the node that match the selector, in document order.</summary>
        public static IEnumerable<HtmlNode> QuerySelectorAll(this HtmlNode node, string selector)
        {
            return (IEnumerable<HtmlNode>)node.SelectNodes(ToXPath(selector)) ?? new HtmlNode[0];
        }

        private static string ToXPath(string selector)
        {
            selector = selector.Trim();
            var xpath = new StringBuilder(".//");
            bool fStep = false;
            int i = 0;
            while (i < selector.Length)
            {
                Match m = _reToken.Match(selector, i);
                if (!m.Success)
                    throw new FormatException("Unsupported selector at position " + i + ": " + selector);
                i += m.Length;
                if (m.Groups["ws"].Success)
                {
                    xpath.Append(m.Value.Contains(">") ? "/" : "//");
                    fStep = false;
                    continue;
                }
                if (!fStep)
                {
                    xpath.Append(m.Groups["type"].Success ? m.Value.ToLowerInvariant() : "*");
                    fStep = true;
                    if (m.Groups["type"].Success)
                        continue;
                }
                if (m.Groups["class"].Success)
                    xpath.Append("[contains(concat(' ', normalize-space(@class), ' '), ' " + m.Groups["class"].Value + " ')]");
                else if (m.Groups["value"].Success)
                    xpath.Append("[@" + m.Groups["attr"].Value + "=" + Literal(m.Groups["value"].Value) + "]");
                else if (m.Groups["attr"].Success)
                    xpath.Append("[@" + m.Groups["attr"].Value + "]");
                else
                    throw new FormatException("Type selector out of place in: " + selector);
            }
            return xpath.ToString();
        }

        private static string Literal(string value)
        {
            return "'" + value + "'";
        }
    }
}
