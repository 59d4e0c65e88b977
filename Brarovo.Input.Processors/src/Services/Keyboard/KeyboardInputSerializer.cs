/*
 * Converts between recorded keystroke sequences and a text mask format, and rewrites keystrokes
 * into configured replacement strings. In the mask format a plain character stands for itself, a
 * mapped key appears as its mask in brackets, a Control combination appears as one bracketed group
 * joined by plus signs, and a backslash escapes the three special characters. Serialization goes
 * through SerializeWithMaskInternal and SerializeSingleInputWithMask. Parsing is lazy: it splits
 * the text into tokens, which DeserializeWithMaskInternal and DeserializeSingleInput turn into
 * inputs. SerializeNoEscape and InputSequenceEqual reuse the parser to match device replacement
 * patterns, and parsed patterns are cached in a static dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Windows;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    public static class KeyboardInputSerializer
    {
        /// <summary>
        /// Holds the parsed OldValue of each ReplaceChar seen so far. SerializeNoEscape fills it on
        /// first use and never clears it, so later calls reuse the parsed value.
        /// </summary>
        private static readonly Dictionary<ReplaceChar, IList<TranslatedInput>> CacheReplaceChars = new Dictionary<ReplaceChar, IList<TranslatedInput>>();

        /// <summary>
        /// Сериализует последовательность нажатых кнопок <paramref name="inputs"/> в формат с маской, поддерживаемый в nomenclature.xml и assortment.xml
        /// </summary>
        /// <param name="device">Клавиатура</param>
        /// <param name="inputs">Последовательность нажатых клавиш</param>
        /// <param name="inputsInSandbox">Последовательность нажатых клавиш перед преобразованием регистра</param>
        public static string SerializeWithMask(KeyboardReaderDevice device, IList<TranslatedInput> inputs, IList<TranslatedInput> inputsInSandbox)
        {
            var result = string.Empty;
            // With Sandbox case conversion the inputs before conversion are serialized instead of
            // the converted ones. A null device uses inputs.
            var ins = (device != null && device.CaseConversion == ReaderDeviceCaseConversion.Sandbox) ? inputsInSandbox : inputs;
            if (!ins.Any())
            {
                return string.Empty;
            }

            IList<TranslatedInput> modifiedInputs = new List<TranslatedInput>();
            // Flushes a trailing run of Control inputs, because no later plain input would flush
            // it. Example: Control inputs with masks A and B followed by an unmapped x give
            // [A+B]x.
            var lastInput = ins.Last();
            foreach(var input in ins)
            {
                var isControlModifier = (input.KeyboardState.Modifiers & KeyModifiers.Control) != 0;
                var isLastInput = input == lastInput;
                // Если это не комбинация клавиш с Control,
                // то объединяем сюда ранее записанные буквенно-символьные сочетания в одном пакете 
                if(!isControlModifier)
                {
                    if(modifiedInputs.Any())
                    {
                        // Если есть уже записанные сочетания, то сериализуем их и объединяем с текущим пакетом
                        result += SerializeWithMaskInternal(device, modifiedInputs);
                        modifiedInputs.Clear();
                    }
                    // Plain inputs are written one at a time and are never joined into a plus
                    // group.
                    result += SerializeWithMaskInternal(device, input);
                }
                else
                {
                    modifiedInputs.Add(input);
                    if(isLastInput)
                    {
                        result += SerializeWithMaskInternal(device, modifiedInputs);
                        modifiedInputs.Clear();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Проверить строку нажатий клавиатуры <paramref name="source"/> на корректность формата
        /// </summary>
        public static void Validate(string source)
        {
            // The parser is lazy, so only a full enumeration makes it check every character and
            // throw BrarovoException on a bad format. The items themselves are discarded.
            DeserializeWithMask(source).ForEach(_ => { });
        }

        /// <summary>
        /// Десериализует последовательность нажатых кнопок клавиатуры <paramref name="source"/> из формата с маской, поддерживаемый в nomenclature.xml и assortment.xml
        /// </summary>
        /// <exception cref="BrarovoException">Ошибка обработки формата</exception>
        public static IEnumerable<TranslatedInput> DeserializeWithMask(string source)
        {
            if(string.IsNullOrEmpty(source))
            {
                yield break;
            }

            // Holds the token being built. Outside brackets it is flushed as soon as it gets a
            // character; inside brackets it grows until the closing bracket.
            var current = string.Empty;

            var isInsideBracket = false;
            var isEscape = false;

            foreach(var ch in source)
            {
                // A backslash starts an escape only when the previous character did not, so a
                // second backslash is taken as the escaped character itself.
                var isEscapeChar = !isEscape && (ch == '\\');
                if(isEscapeChar)
                {
                    isEscape = true;
                    continue;
                }

                var isSpecialChar = (ch == '[') || (ch == ']') || (ch == '\\');

                if(isEscape)
                {
                    // Only [, ] and \ may follow a backslash; any other character is a format
                    // error.
                    if(!isSpecialChar)
                    {
                        throw new BrarovoException(string.Format(InputProcessorsLocalResources.PrefixOrSuffixErrorFormat, source));
                    }
                    current += ch.ToString();
                }
                else if(ch == '[')
                {
                    if(isInsideBracket)
                    {
                        throw new BrarovoException(InputProcessorsLocalResources.NestedBracketsError);
                    }
                    isInsideBracket = true;
                }
                else if(ch == ']')
                {
                    if(!isInsideBracket)
                    {
                        throw new BrarovoException(string.Format(InputProcessorsLocalResources.PrefixOrSuffixErrorFormat, source));
                    }
                    // Empty brackets such as [] carry no key code and are rejected.
                    if(string.IsNullOrEmpty(current))
                    {
                        throw new BrarovoException(InputProcessorsLocalResources.ErrorEmptyKeyCode);
                    }

                    isInsideBracket = false;
                }
                else
                {
                    current += ch.ToString();
                }

                // Outside brackets each character becomes its own token at once, so ab yields two
                // inputs, while [x+y] yields one token x+y that is parsed as a single group.
                // Inputs before a format error have already been yielded when it throws.
                if(!isInsideBracket && !current.IsNullOrEmpty())
                {
                    foreach(var input in DeserializeWithMaskInternal(current))
                    {
                        yield return input;
                    }
                    current = string.Empty;
                }
                // Clears the escape flag once the escaped character has been used.
                isEscape = isEscapeChar;
            }
            // A trailing lone backslash or an unclosed bracket is only detected after the whole
            // string has been read.
            if(isEscape)
            {
                throw new BrarovoException(string.Format(InputProcessorsLocalResources.PrefixOrSuffixErrorFormat, source));
            }
            if(isInsideBracket)
            {
                throw new BrarovoException(InputProcessorsLocalResources.ClosingBracketMissingError);
            }
        }

        /// <summary>
        /// Сериализует последовательность нажатых кнопок <paramref name="inputs"/> в формат без маски, поддерживаемый в nomenclature.xml и assortment.xml
        /// Генерация символов для алгоритма подмены.
        /// Если введена строка, которая соответствует маске - нужно создать строку, которая при конвертации даст эту строку.
        /// </summary>
        /// <param name="device">Клавиатура</param>
        /// <param name="inputs">Последовательность нажатых клавиш</param>
        /// <param name="inputsInSandbox">Последовательность нажатых клавиш перед преобразованием регистра</param>
        public static string SerializeNoEscape(KeyboardReaderDevice device, IEnumerable<TranslatedInput> inputs,
            IList<TranslatedInput> inputsInSandbox)
        {
            var rawInput = inputs.ToList();
            // Окончательное значение атрибута value
            var stringBuilder = new StringBuilder();
            // startIndex advances either by the length of a matched replacement pattern or by one
            // input.
            for (var startIndex = 0; startIndex < rawInput.Count; )
            {
                var isExistsReplace = false;
                // в каждой новой итерации ищем соответствующий постфикс в ReplaceChar
                if (device?.ReplaceChars != null && device.ReplaceChars.Any())
                {
                    // Replacements are tried in device order, and the first match at this position
                    // wins.
                    foreach (var repChar in device.ReplaceChars)
                    {
                        IList<TranslatedInput> desOldValue;
                        // разбирать маску каждый раз долго, храним уже разобранное значение
                        if (!CacheReplaceChars.TryGetValue(repChar, out desOldValue))
                        {
                            desOldValue = DeserializeWithMask(repChar.OldValue).ToList();
                            CacheReplaceChars.Add(repChar, desOldValue);
                        }
                        // A pattern with no non-empty input, including an empty pattern, never
                        // matches; otherwise its Count of zero would leave startIndex unchanged
                        // and the loop would not end. Example: with OldValue ab and NewValue X,
                        // inputs a, b, c give X followed by c.
                        if (desOldValue.Any(IsNotEmpty) &&
                            InputSequenceEqual(rawInput.Skip(startIndex).Take(desOldValue.Count), desOldValue))
                        {
                            isExistsReplace = true;
                            stringBuilder.Append(repChar.NewValue);
                            startIndex += desOldValue.Count;
                            break;
                        }
                    }
                }
                if (!isExistsReplace)
                {
                    // Inputs that have no character, such as Control combinations, add nothing
                    // here.
                    stringBuilder.Append(CaseConversion(device, rawInput[startIndex].CharCode));
                    ++startIndex;
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Сравнивает последовательность <paramref name="first"/> с <paramref name="second"/>
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <param name="allowPartialComparison">при частичном сравнении первая после) второй, будет считать равными</param>
        /// <returns>последовательности равны</returns>
        public static bool InputSequenceEqual(IEnumerable<TranslatedInput> first, IEnumerable<TranslatedInput> second,
            bool allowPartialComparison = false)
        {
            // Empty inputs are skipped on both sides, so sequences whose raw lengths differ can
            // still be equal.
            using(var fe = first.Where(IsNotEmpty).GetEnumerator())
            {
                using(var se = second.Where(IsNotEmpty).GetEnumerator())
                {
                    while(fe.MoveNext())
                    {
                        if(!se.MoveNext())
                        {
                            // One side ran out first. With partial comparison a prefix counts as
                            // equal, so [a] against [a, b] gives true; otherwise the result is
                            // false.
                            return allowPartialComparison;
                        }
                        if(!InputEqual(fe.Current, se.Current))
                        {
                            return false;
                        }
                    }

                    if(se.MoveNext())
                    {
                        return allowPartialComparison;
                    }
                }
            }
            return true;
        }

        private static string SerializeSingleInputWithMask(KeyboardReaderDevice device, TranslatedInput input, bool isControlKeyCombination)
        {
            var isKeyMapped = !string.IsNullOrEmpty(input.MaskedChar);
            // A mapped key is written as its mask text instead of its character, and either form
            // is escaped.
            var result = Escape(isKeyMapped ? input.MaskedChar : CaseConversion(device, input.CharCode));
            // Inside a Control group SerializeWithMaskInternal adds the outer brackets, and
            // unmapped characters stand for themselves, so only a mapped key outside a group is
            // bracketed on its own.
            if(isControlKeyCombination || !isKeyMapped || string.IsNullOrEmpty(result))
            {
                return result;
            }
            return "[" + result + "]";
        }

        private static TranslatedInput DeserializeSingleInput(KeyboardState keyboardState, string source)
        {
            if (source.IsNullOrEmpty())
            {
                throw new System.ArgumentException("source");
            }

            // Legacy mask names are matched case-insensitively and swapped for their current form.
            // With no match, FirstOrDefault returns a default pair, which leaves source unchanged.
            var keyAlias = Keys.ReplaceLegacyMasks.FirstOrDefault(
                pair => string.Equals(source, pair.Key, System.StringComparison.InvariantCultureIgnoreCase));
            if (!keyAlias.Value.IsNullOrEmpty())
            {
                source = keyAlias.Value;
            }

            // A one-character part is a literal character, unless the state passed in already has
            // Control set; in that case it is kept as a mask with no character.
            if(source.Length == 1)
            {
                if((keyboardState.Modifiers & KeyModifiers.Control) == 0)
                {
                    return new TranslatedInput(keyboardState, source[0], string.Empty);
                }
                return new TranslatedInput(keyboardState, default(char), source);
            }

            // A longer part must name a known key mask, otherwise BrarovoException is thrown.
            var key = Keys.GetKeyByMask(source);
            if(key == null)
            {
                throw new BrarovoException(string.Format(InputProcessorsLocalResources.UnknownKeyFormat, source));
            }

            // The Control key sets the Control modifier on the state, so this input itself gets no
            // character.
            if(key.VirtualKeyCode == WinApi.VirtualKeyCode.Control)
            {
                keyboardState.Modifiers |= KeyModifiers.Control;
            }

            var charCode = (keyboardState.Modifiers & KeyModifiers.Control) != 0
                ? default(char)
                : key.GetChar(keyboardState.Modifiers);
            // The key's own Mask is stored, so a legacy alias ends up as the current mask.
            return new TranslatedInput(keyboardState, charCode, key.Mask);
        }

        /// <summary>
        /// Возвращает символ с учётом преобразования регистра, который задан на приборе.
        /// </summary>
        private static string CaseConversion(KeyboardReaderDevice device, char inputChar)
        {

            // Inputs with no character serialize to nothing.
            if (inputChar == default(char))
            {
                return string.Empty;
            }
            var ch = inputChar.ToString();

            if (string.IsNullOrEmpty(ch))
            {
                return string.Empty;
            }
            // Without a device the character is returned unchanged.
            if(device == null)
            {
                return ch;
            }
            switch (device.CaseConversion)
            {
                case ReaderDeviceCaseConversion.ToUpper:
                    return ch.ToUpperInvariant();
                case ReaderDeviceCaseConversion.ToLower:
                    return ch.ToLowerInvariant();
                case ReaderDeviceCaseConversion.NoNeed:
                case ReaderDeviceCaseConversion.Sandbox:
                    return ch;
                // Any other enum value throws ArgumentOutOfRangeException.
                default:
                    throw new System.ArgumentOutOfRangeException("CaseConversion");
            }
        }

        private static string SerializeWithMaskInternal(KeyboardReaderDevice device, IList<TranslatedInput> inputs, bool isControlKeyCombination = true)
        {
            // Inputs that serialize to empty strings are dropped, so a group with nothing
            // printable yields an empty string rather than [].
            var serializedInputs = inputs
                .Select(input => SerializeSingleInputWithMask(device, input, isControlKeyCombination))
                .Where(input => !input.IsNullOrEmpty()).ToList();
            if(!serializedInputs.Any())
            {
                return string.Empty;
            }

            // Control groups are joined with plus signs and wrapped once, so masks A and B give
            // [A+B]. Plain inputs are concatenated as they are.
            var result = string.Join(isControlKeyCombination ? "+" : "", serializedInputs);
            if(!isControlKeyCombination)
            {
                return result;
            }

            return "[" + result + "]";
        }

        private static string SerializeWithMaskInternal(KeyboardReaderDevice device, TranslatedInput input)
        {
            return SerializeWithMaskInternal(device, new[] { input }, false);
        }

        private static IEnumerable<TranslatedInput> DeserializeWithMaskInternal(string source)
        {
            // One KeyboardState is created per token and passed to every part of that token, so
            // modifiers never carry into the next token.
            var keyboardState = new KeyboardState();
            // A lone + is the plus key itself. Elsewhere + separates parts, so a token such as a++
            // yields empty parts and throws.
            foreach(var part in source == "+" ? new[] { source } : source.Split('+'))
            {
                if(string.IsNullOrEmpty(part))
                {
                    throw new BrarovoException(InputProcessorsLocalResources.ErrorEmptyKeyCode);
                }

                yield return DeserializeSingleInput(keyboardState, part);
            }
        }

        private static string Escape(string source)
        {
            // Backslashes are doubled first, so the backslashes added before brackets are not
            // doubled again.
            return source.Replace("\\", "\\\\").Replace("[", "\\[").Replace("]", "\\]");
        }

        public static string UnEscape(string source)
        {
            // Reverses Escape by replacing each escape pair with its single character.
            return source.Replace("\\\\", "\\").Replace("\\[", "[").Replace("\\]", "]");
        }

        /// <summary>
        /// An input counts as empty when it has neither a character nor a mask.
        /// </summary>
        public static bool IsNotEmpty(this ITranslatedInput input) => input.CharCode != default(char) ||
                                                                 !string.IsNullOrEmpty(input.MaskedChar);

        /// <summary>
        /// Masks compare case-insensitively, and only the Control modifier is compared; other
        /// modifiers are ignored.
        /// </summary>
        private static bool InputEqual(TranslatedInput first, TranslatedInput second) =>
            first.CharCode == second.CharCode &&
            string.Equals(first.MaskedChar, second.MaskedChar, System.StringComparison.InvariantCultureIgnoreCase) &&
            ((first.KeyboardState.Modifiers & KeyModifiers.Control) != 0) ==
            ((second.KeyboardState.Modifiers & KeyModifiers.Control) != 0);
    }
}
