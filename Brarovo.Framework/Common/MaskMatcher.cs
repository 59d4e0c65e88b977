using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Brarovo.Framework.Common
{
    public enum MaskMatcherCaptureKind
    {
        /// <summary>
        /// Captures are named in the mask: {name}.
        /// </summary>
        Name
    }

    /// <summary>
    /// Matches whole strings against masks: '*' stands for any text, {name} for the text to capture,
    /// everything else for itself. For example ";{track}?*" captures the card number of a track 2.
    /// </summary>
    public class MaskMatcher
    {
        private readonly List<Regex> regexes;

        /// <exception cref="ArgumentException">A mask is empty or has an unclosed or empty {}.</exception>
        public MaskMatcher(string[] masks, MaskMatcherCaptureKind kind)
        {
            regexes = masks.Select(ToRegex).ToList();
        }

        public IEnumerable<string> GetCaptures(string input)
        {
            foreach (var regex in regexes)
            {
                var match = regex.Match(input);
                if (!match.Success)
                {
                    continue;
                }

                foreach (var name in regex.GetGroupNames().Where(name => !char.IsDigit(name[0])))
                {
                    yield return match.Groups[name].Value;
                }
            }
        }

        private static Regex ToRegex(string mask)
        {
            if (string.IsNullOrEmpty(mask))
            {
                throw new ArgumentException("Empty mask");
            }

            var pattern = new StringBuilder("^");
            for (var i = 0; i < mask.Length; i++)
            {
                if (mask[i] == '*')
                {
                    pattern.Append(".*?");
                }
                else if (mask[i] == '{')
                {
                    var end = mask.IndexOf('}', i);
                    if (end <= i + 1)
                    {
                        throw new ArgumentException("Invalid capture in mask: " + mask);
                    }

                    pattern.Append("(?<" + mask.Substring(i + 1, end - i - 1) + ">.+?)");
                    i = end;
                }
                else
                {
                    pattern.Append(Regex.Escape(mask[i].ToString()));
                }
            }

            return new Regex(pattern.Append("$").ToString(), RegexOptions.Singleline);
        }
    }
}
