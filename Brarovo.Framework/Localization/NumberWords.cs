using System.Collections.Generic;

namespace brarovo.Localization
{
    /// <summary>
    /// Whole numbers in Russian words, with the noun that they count in its agreeing form.
    /// </summary>
    public static class NumberWords
    {
        private static readonly string[] unitsMasculine = { "", "один", "два", "три", "четыре", "пять", "шесть", "семь", "восемь", "девять" };
        private static readonly string[] unitsFeminine = { "", "одна", "две", "три", "четыре", "пять", "шесть", "семь", "восемь", "девять" };
        private static readonly string[] teens = { "десять", "одиннадцать", "двенадцать", "тринадцать", "четырнадцать", "пятнадцать", "шестнадцать", "семнадцать", "восемнадцать", "девятнадцать" };
        private static readonly string[] tens = { "", "", "двадцать", "тридцать", "сорок", "пятьдесят", "шестьдесят", "семьдесят", "восемьдесят", "девяносто" };
        private static readonly string[] hundreds = { "", "сто", "двести", "триста", "четыреста", "пятьсот", "шестьсот", "семьсот", "восемьсот", "девятьсот" };

        // The groups of three digits above the units: their nouns (one, few, many) and whether they are feminine.
        private static readonly string[][] groups =
        {
            new[] { "тысяча", "тысячи", "тысяч" },
            new[] { "миллион", "миллиона", "миллионов" },
            new[] { "миллиард", "миллиарда", "миллиардов" }
        };

        /// <summary>
        /// The form of the noun for the number: one (1, 21), few (2-4, 22-24) or many (0, 5-20, 25-30).
        /// </summary>
        public static string Plural(long number, string one, string few, string many)
        {
            var lastTwo = number % 100;
            var last = number % 10;
            if (lastTwo >= 11 && lastTwo <= 14)
            {
                return many;
            }
            return last == 1 ? one : last >= 2 && last <= 4 ? few : many;
        }

        /// <summary>
        /// The number (not negative) in words in the noun's gender, then the noun: "двадцать одна копейка".
        /// </summary>
        public static string ToWords(long number, bool feminine, string one, string few, string many)
        {
            var words = new List<string>();
            if (number == 0)
            {
                words.Add("ноль");
            }
            var group = 0;
            var rest = number;
            var parts = new List<string>();
            while (rest > 0)
            {
                var triple = (int)(rest % 1000);
                if (triple != 0)
                {
                    var text = Triple(triple, group == 0 ? feminine : group == 1);
                    if (group > 0)
                    {
                        text += " " + Plural(triple, groups[group - 1][0], groups[group - 1][1], groups[group - 1][2]);
                    }
                    parts.Insert(0, text);
                }
                rest /= 1000;
                group++;
            }
            words.AddRange(parts);
            words.Add(Plural(number, one, few, many));
            return string.Join(" ", words);
        }

        private static string Triple(int number, bool feminine)
        {
            var words = new List<string> { hundreds[number / 100] };
            var lastTwo = number % 100;
            if (lastTwo >= 10 && lastTwo < 20)
            {
                words.Add(teens[lastTwo - 10]);
            }
            else
            {
                words.Add(tens[lastTwo / 10]);
                words.Add((feminine ? unitsFeminine : unitsMasculine)[lastTwo % 10]);
            }
            return string.Join(" ", words.FindAll(word => word.Length > 0));
        }
    }
}
