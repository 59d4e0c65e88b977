/*
 * Holds static keyboard tables and helpers that classify Windows-style virtual key codes and
 * translate between keys, typed characters and mask names. AllKeys is a list of CharInfo entries.
 * Each entry pairs a virtual key code with an optional mask name and the characters the key gives
 * under the four Shift/CapsLock combinations. The GetKeyBy* methods scan that list in order and
 * return the first match, or null. MapVscToVkInEnglishLayout resolves a physical scan code plus
 * its E0 extended flag to a fixed English-layout virtual key, and ToggleOffNumLockKey turns keypad
 * navigation codes back into digits. All tables are built once by the static initializer and
 * shared by every caller.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Windows;
using VirtualKeyCode = Brarovo.Framework.Windows.WinApi.VirtualKeyCode;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    public static class Keys
    {
        /// <summary>
        /// Range test in enum order from NUMPAD0 to NUMPAD9 inclusive, so it relies on the ten
        /// keypad digit codes being contiguous.
        /// </summary>
        public static bool IsNumpad(VirtualKeyCode virtualKeyCode)
        {
            return virtualKeyCode >= VirtualKeyCode.NUMPAD0 && virtualKeyCode <= VirtualKeyCode.NUMPAD9;
        }

        /// <summary>
        /// Recovers the digit a keypad key would type when NumLock is off and the key arrives as a
        /// navigation code. For example, HOME without E0 gives '7' and PRIOR gives '9'. It returns
        /// false with '\0' for any code not in ToggleOffNumLockKey.
        /// </summary>
        public static bool TryGetToggleOffNumLockKey(VirtualKeyCode virtualKeyCode, bool isBitE0Set, out char value)
        {
            // With E0 set, the navigation code came from a dedicated extended key and not from the
            // keypad, so it must not become a digit. For example, LEFT with E0 stays an arrow,
            // while LEFT without E0 yields '4'.
            if (isBitE0Set)
            {
                // On this early return the out value is '\0', the same value TryGetValue leaves on
                // a miss, so callers see one result for both kinds of failure.
                value = '\0';
                return false;
            }
            return ToggleOffNumLockKey.TryGetValue(virtualKeyCode, out value);
        }

        /// <summary>
        /// True for the generic, left and right variants of Control, Alt (MENU) and Shift, nine
        /// codes in all. CAPITAL, NUMLOCK and the Windows keys are not included.
        /// </summary>
        public static bool IsNoToggleModifier(VirtualKeyCode virtualKeyCode)
        {
            return
                virtualKeyCode == VirtualKeyCode.CONTROL || virtualKeyCode == VirtualKeyCode.LCONTROL || virtualKeyCode == VirtualKeyCode.RCONTROL ||
                virtualKeyCode == VirtualKeyCode.MENU || virtualKeyCode == VirtualKeyCode.LMENU || virtualKeyCode == VirtualKeyCode.RMENU ||
                virtualKeyCode == VirtualKeyCode.SHIFT || virtualKeyCode == VirtualKeyCode.LSHIFT || virtualKeyCode == VirtualKeyCode.RSHIFT;
        }

        /// <summary>
        /// Accepts codes from LBUTTON through XBUTTON2 in enum order. CANCEL lies inside that range
        /// but is not a mouse button, so it is excluded explicitly.
        /// </summary>
        public static bool IsMouseVirtualKeyCode(VirtualKeyCode virtualKeyCode)
        {
            return virtualKeyCode >= VirtualKeyCode.LBUTTON
                   && virtualKeyCode <= VirtualKeyCode.XBUTTON2
                   && virtualKeyCode != VirtualKeyCode.CANCEL;
        }

        /// <summary>
        /// Returns the virtual key that the physical key, identified by scanCode and isE0BitSet,
        /// has in an English layout. When the pair is absent from MapVscToVkInEnglishLayout, it
        /// falls back to the caller's current-layout code. For example, scan 0x10 without E0 always
        /// gives KEY_Q, whatever the current layout reported, and an unmapped pair returns
        /// virtualKeyCodeInCurrentLayout unchanged.
        /// </summary>
        public static VirtualKeyCode GetVirtualCodeInEnglishLayout(VirtualKeyCode virtualKeyCodeInCurrentLayout, uint scanCode, bool isE0BitSet)
        {
            (uint scanCode, bool isE0BitSet) key = (scanCode, isE0BitSet);
            // Both tuple parts form the key, so one scan code can give two keys. Scan 0x4b gives
            // NUMPAD4 without E0 and LEFT with it.
            return MapVscToVkInEnglishLayout.TryGetValue(key, out var virtualKeyCodeInEnglish)
                ? virtualKeyCodeInEnglish
                : virtualKeyCodeInCurrentLayout;
        }

        /// <summary>
        /// Three inclusive range checks in enum order: keypad digits, top-row digits and letters A
        /// to Z. Anything outside these ranges returns false, and each range relies on its codes
        /// being contiguous in the enum.
        /// </summary>
        public static bool IsAlphaNumericVirtualCode(VirtualKeyCode correctedVirtualKeyCode)
        {
            if (correctedVirtualKeyCode >= VirtualKeyCode.NUMPAD0 && correctedVirtualKeyCode <= VirtualKeyCode.NUMPAD9)
            {
                return true;
            }
            if (correctedVirtualKeyCode >= VirtualKeyCode.KEY_0 && correctedVirtualKeyCode <= VirtualKeyCode.KEY_9)
            {
                return true;
            }
            if (correctedVirtualKeyCode >= VirtualKeyCode.KEY_A && correctedVirtualKeyCode <= VirtualKeyCode.KEY_Z)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Linear scan of AllKeys that returns the first entry with that code, or null when none
        /// matches. Entries built by FromChar all carry the code 0xff, so at most the first of them
        /// can be found this way.
        /// </summary>
        public static CharInfo GetKeyByVirtualCode(VirtualKeyCode virtualKeyCode)
        {
            return AllKeys.FirstOrDefault(item => item.VirtualKeyCode == virtualKeyCode);
        }

        /// <summary>
        /// Matches the unmodified character, so list order settles ties. '1' returns KEY_1 and
        /// never NUMPAD1, and '\r' returns the RETURN entry rather than the later FromChar one.
        /// Shifted characters such as '!' match no plain character and return null.
        /// </summary>
        public static CharInfo GetKeyByChar(char c)
        {
            return AllKeys.FirstOrDefault(item => item.GetChar(KeyModifiers.None) == c);
        }

        /// <summary>
        /// Matches the CapsLock-only character, so 'A' finds KEY_A while 'a' returns null. The two-
        /// and three-argument factories copy the plain character into the CapsLock slot, so digits
        /// and punctuation such as '1' or ';' are found too.
        /// </summary>
        public static CharInfo GetKeyByCapitalChar(char c)
        {
            return AllKeys.FirstOrDefault(item => item.GetChar(KeyModifiers.CapsLock) == c);
        }

        /// <summary>
        /// The comparison ignores case under the invariant culture. Both "cr" and "CR" return the
        /// RETURN entry, which comes before the FromChar('\r') entry with the same mask. The legacy
        /// name "Enter" is not a mask in AllKeys and returns null unless it is first translated
        /// through ReplaceLegacyMasks.
        /// </summary>
        public static CharInfo GetKeyByMask(string mask)
        {
            return AllKeys.FirstOrDefault(item => string.Equals(item.Mask, mask, System.StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Order matters because every lookup returns the first match, so an earlier entry shadows
        /// any later one with the same code, character or mask. Printable keys carry the
        /// English-layout character, with its Shift character in the second slot. Letters set all
        /// four slots so that Shift and CapsLock together give the plain letter again. Keypad
        /// digits give Nul under Shift, and entries built from a mask alone give only '\0'.
        /// </summary>
        public static List<CharInfo> AllKeys { get; } = new List<CharInfo>
        {
            CharInfo.FromVirtualCode(VirtualKeyCode.RETURN, '\r', '\r', "CR"),
            CharInfo.FromVirtualCode(VirtualKeyCode.TAB, '\t', '\t', "Tab"),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_1, '1', '!'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_2, '2', '@'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_3, '3', '#'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_4, '4', '$'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_5, '5', '%'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_6, '6', '^'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_7, '7', '&'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_8, '8', '*'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_9, '9', '('),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_0, '0', ')'),
            CharInfo.FromVirtualCode(VirtualKeyCode.MINUS, '-', '_'),
            CharInfo.FromVirtualCode(VirtualKeyCode.PLUS, '=', '+'),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_5, '\\', '|'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_Q, 'q', 'Q', 'Q', 'q'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_W, 'w', 'W', 'W', 'w'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_E, 'e', 'E', 'E', 'e'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_R, 'r', 'R', 'R', 'r'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_T, 't', 'T', 'T', 't'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_Y, 'y', 'Y', 'Y', 'y'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_U, 'u', 'U', 'U', 'u'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_I, 'i', 'I', 'I', 'i'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_O, 'o', 'O', 'O', 'o'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_P, 'p', 'P', 'P', 'p'),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_4, '[', '{'),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_6, ']', '}'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_A, 'a', 'A', 'A', 'a'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_S, 's', 'S', 'S', 's'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_D, 'd', 'D', 'D', 'd'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_F, 'f', 'F', 'F', 'f'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_G, 'g', 'G', 'G', 'g'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_H, 'h', 'H', 'H', 'h'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_J, 'j', 'J', 'J', 'j'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_K, 'k', 'K', 'K', 'k'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_L, 'l', 'L', 'L', 'l'),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_1, ';', ':'),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_7, '\'', '"'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_Z, 'z', 'Z', 'Z', 'z'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_X, 'x', 'X', 'X', 'x'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_C, 'c', 'C', 'C', 'c'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_V, 'v', 'V', 'V', 'v'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_B, 'b', 'B', 'B', 'b'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_N, 'n', 'N', 'N', 'n'),
            CharInfo.FromVirtualCode(VirtualKeyCode.KEY_M, 'm', 'M', 'M', 'm'),
            CharInfo.FromVirtualCode(VirtualKeyCode.COMMA, ',', '<'),
            CharInfo.FromVirtualCode(VirtualKeyCode.PERIOD, '.', '>'),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_2, '/', '?'),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_3, '`', '~'),
            CharInfo.FromVirtualCode(VirtualKeyCode.SPACE, ' ', ' '),

            CharInfo.FromVirtualCode(VirtualKeyCode.NUMPAD0, '0', SpecialChars.Nul, '0', SpecialChars.Nul),
            CharInfo.FromVirtualCode(VirtualKeyCode.NUMPAD1, '1', SpecialChars.Nul, '1', SpecialChars.Nul),
            CharInfo.FromVirtualCode(VirtualKeyCode.NUMPAD2, '2', SpecialChars.Nul, '2', SpecialChars.Nul),
            CharInfo.FromVirtualCode(VirtualKeyCode.NUMPAD3, '3', SpecialChars.Nul, '3', SpecialChars.Nul),
            CharInfo.FromVirtualCode(VirtualKeyCode.NUMPAD4, '4', SpecialChars.Nul, '4', SpecialChars.Nul),
            CharInfo.FromVirtualCode(VirtualKeyCode.NUMPAD5, '5', SpecialChars.Nul, '5', SpecialChars.Nul),
            CharInfo.FromVirtualCode(VirtualKeyCode.NUMPAD6, '6', SpecialChars.Nul, '6', SpecialChars.Nul),
            CharInfo.FromVirtualCode(VirtualKeyCode.NUMPAD7, '7', SpecialChars.Nul, '7', SpecialChars.Nul),
            CharInfo.FromVirtualCode(VirtualKeyCode.NUMPAD8, '8', SpecialChars.Nul, '8', SpecialChars.Nul),
            CharInfo.FromVirtualCode(VirtualKeyCode.NUMPAD9, '9', SpecialChars.Nul, '9', SpecialChars.Nul),

            CharInfo.FromVirtualCode(VirtualKeyCode.CONTROL, "Control"),
            CharInfo.FromVirtualCode(VirtualKeyCode.LEFT, "Left"),
            CharInfo.FromVirtualCode(VirtualKeyCode.RIGHT, "Right"),
            CharInfo.FromVirtualCode(VirtualKeyCode.UP, "Up"),
            CharInfo.FromVirtualCode(VirtualKeyCode.DOWN, "Down"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_07, "Oem07"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_10, "Oem0A"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_11, "Oem0B"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_14, "Oem0E"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_15, "Oem0F"),
            CharInfo.FromVirtualCode(VirtualKeyCode.ICO_HELP, "OemE3"),
            CharInfo.FromVirtualCode(VirtualKeyCode.ICO_00, "OemE4"),
            CharInfo.FromVirtualCode(VirtualKeyCode.ICO_CLEAR, "OemE6"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_RESET, "OemE9"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_JUMP, "OemEA"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_PA1, "OemEB"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_PA2, "OemEC"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_PA3, "OemED"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_WSCTRL, "OemEE"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_CUSEL, "OemEF"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_ATTN, "OemF0"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_FINISH, "OemF1"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_COPY, "OemF2"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_AUTO, "OemF3"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_ENLW, "OemF4"),
            CharInfo.FromVirtualCode(VirtualKeyCode.OEM_BACKTAB, "OemF5"),
            CharInfo.FromVirtualCode(VirtualKeyCode.ESCAPE, "Esc"),
            CharInfo.FromVirtualCode(VirtualKeyCode.MENU, "Alt"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F1, "F1"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F2, "F2"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F3, "F3"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F4, "F4"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F5, "F5"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F6, "F6"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F7, "F7"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F8, "F8"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F9, "F9"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F10, "F10"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F11, "F11"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F12, "F12"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F13, "F13"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F14, "F14"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F15, "F15"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F16, "F16"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F17, "F17"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F18, "F18"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F19, "F19"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F20, "F20"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F21, "F21"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F22, "F22"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F23, "F23"),
            CharInfo.FromVirtualCode(VirtualKeyCode.F24, "F24"),

            CharInfo.FromChar('\r', "CR"),
            CharInfo.FromChar('\n', "LF"),
            CharInfo.FromChar('\u001D', "GS"),
        };

        /// <summary>
        /// Maps an older mask name to the one used in AllKeys. GetKeyByMask does not consult this
        /// map, so a caller must translate the name before the lookup.
        /// </summary>
        public static Dictionary<string, string> ReplaceLegacyMasks { get; } = new Dictionary<string, string>
        {
            {"Enter", "CR"},
        };

        /// <summary>
        /// Navigation codes that a numeric keypad sends with NumLock off, each keyed to the digit
        /// on that keypad key, with CLEAR mapping to '5'. TryGetToggleOffNumLockKey reads this map
        /// only after screening out E0 keys, because the arrow, Home, End, Insert and page keys
        /// share these codes.
        /// </summary>
        public static Dictionary<VirtualKeyCode, char> ToggleOffNumLockKey { get; } = new Dictionary<VirtualKeyCode, char>
        {
            {VirtualKeyCode.INSERT, '0'},
            {VirtualKeyCode.END, '1'},
            {VirtualKeyCode.DOWN, '2'},
            {VirtualKeyCode.NEXT, '3'},
            {VirtualKeyCode.LEFT, '4'},
            {VirtualKeyCode.CLEAR, '5'},
            {VirtualKeyCode.RIGHT, '6'},
            {VirtualKeyCode.HOME, '7'},
            {VirtualKeyCode.UP, '8'},
            {VirtualKeyCode.PRIOR, '9'}
        };

        /// <summary>
        /// Keyed by scan code plus E0 flag, because several keypad and navigation keys share a scan
        /// code and differ only in that flag. The collection initializer calls Add, so a duplicated
        /// pair throws during type initialization and leaves the whole Keys class unusable. Check
        /// for an existing pair before adding one. Both (0x1C, false) and (0x1C, true) map to
        /// RETURN, so the two Enter keys are not told apart here.
        /// </summary>
        public static Dictionary<(uint scanCode, bool isE0BitSet), VirtualKeyCode> MapVscToVkInEnglishLayout = new Dictionary<(uint scanCode, bool isE0BitSet), VirtualKeyCode>
        {
            // here we define virtual keys by scan codes.
            // this mapping is here because when 'VirtualKeyCode has no String' message is posted
            // and virtual key code cannot be determined, we will use physical key id to determine
            // the key that was pressed.
            // Scan codes are taken from MSDN http://msdn.microsoft.com/en-us/library/aa299374.aspx#scancode

            {(0x01, false), VirtualKeyCode.ESCAPE},
            {(0x3b, false), VirtualKeyCode.F1},
            {(0x3c, false), VirtualKeyCode.F2},
            {(0x3d, false), VirtualKeyCode.F3},
            {(0x3e, false), VirtualKeyCode.F4},
            {(0x3f, false), VirtualKeyCode.F5},
            {(0x40, false), VirtualKeyCode.F6},
            {(0x41, false), VirtualKeyCode.F7},
            {(0x42, false), VirtualKeyCode.F8},
            {(0x43, false), VirtualKeyCode.F9},
            {(0x44, false), VirtualKeyCode.F10},
            {(0x57, false), VirtualKeyCode.F11},
            {(0x58, false), VirtualKeyCode.F12},
            {(0x64, false), VirtualKeyCode.F13},
            {(0x65, false), VirtualKeyCode.F14},
            {(0x66, false), VirtualKeyCode.F15},
            {(0x67, false), VirtualKeyCode.F16},
            {(0x68, false), VirtualKeyCode.F17},
            {(0x69, false), VirtualKeyCode.F18},
            {(0x6a, false), VirtualKeyCode.F19},
            {(0x6b, false), VirtualKeyCode.F20},
            {(0x6c, false), VirtualKeyCode.F21},
            {(0x6d, false), VirtualKeyCode.F22},
            {(0x6e, false), VirtualKeyCode.F23},
            {(0x76, false), VirtualKeyCode.F24},
            {(0x29, false), VirtualKeyCode.OEM_3},
            {(0x02, false), VirtualKeyCode.KEY_1},
            {(0x03, false), VirtualKeyCode.KEY_2},
            {(0x04, false), VirtualKeyCode.KEY_3},
            {(0x05, false), VirtualKeyCode.KEY_4},
            {(0x06, false), VirtualKeyCode.KEY_5},
            {(0x07, false), VirtualKeyCode.KEY_6},
            {(0x08, false), VirtualKeyCode.KEY_7},
            {(0x09, false), VirtualKeyCode.KEY_8},
            {(0x0A, false), VirtualKeyCode.KEY_9},
            {(0x0B, false), VirtualKeyCode.KEY_0},
            {(0x0C, false), VirtualKeyCode.MINUS},
            {(0x0D, false), VirtualKeyCode.PLUS},
            {(0x0E, false), VirtualKeyCode.BACK},
            {(0x0F, false), VirtualKeyCode.TAB},
            {(0x10, false), VirtualKeyCode.KEY_Q},
            {(0x11, false), VirtualKeyCode.KEY_W},
            {(0x12, false), VirtualKeyCode.KEY_E},
            {(0x13, false), VirtualKeyCode.KEY_R},
            {(0x14, false), VirtualKeyCode.KEY_T},
            {(0x15, false), VirtualKeyCode.KEY_Y},
            {(0x16, false), VirtualKeyCode.KEY_U},
            {(0x17, false), VirtualKeyCode.KEY_I},
            {(0x18, false), VirtualKeyCode.KEY_O},
            {(0x19, false), VirtualKeyCode.KEY_P},
            {(0x1A, false), VirtualKeyCode.OEM_4},
            {(0x1B, false), VirtualKeyCode.OEM_6},
            {(0x1C, false), VirtualKeyCode.RETURN},
            {(0x1e, false), VirtualKeyCode.KEY_A},
            {(0x1f, false), VirtualKeyCode.KEY_S},
            {(0x20, false), VirtualKeyCode.KEY_D},
            {(0x21, false), VirtualKeyCode.KEY_F},
            {(0x22, false), VirtualKeyCode.KEY_G},
            {(0x23, false), VirtualKeyCode.KEY_H},
            {(0x24, false), VirtualKeyCode.KEY_J},
            {(0x25, false), VirtualKeyCode.KEY_K},
            {(0x26, false), VirtualKeyCode.KEY_L},
            {(0x27, false), VirtualKeyCode.OEM_1},
            {(0x28, false), VirtualKeyCode.OEM_7},
            {(0x2B, false), VirtualKeyCode.OEM_5},
            {(0x2c, false), VirtualKeyCode.KEY_Z},
            {(0x2d, false), VirtualKeyCode.KEY_X},
            {(0x2e, false), VirtualKeyCode.KEY_C},
            {(0x2f, false), VirtualKeyCode.KEY_V},
            {(0x30, false), VirtualKeyCode.KEY_B},
            {(0x31, false), VirtualKeyCode.KEY_N},
            {(0x32, false), VirtualKeyCode.KEY_M},
            {(0x33, false), VirtualKeyCode.COMMA},
            {(0x34, false), VirtualKeyCode.PERIOD},
            {(0x35, false), VirtualKeyCode.OEM_2},
            {(0x39, false), VirtualKeyCode.SPACE},
            {(0x3A, false), VirtualKeyCode.CAPITAL},
            // left shift
            {(0x2A, false), VirtualKeyCode.LSHIFT},
            // right shift
            {(0x36, false), VirtualKeyCode.RSHIFT},
            // left control
            {(0x1D, false), VirtualKeyCode.LCONTROL},
            // right control
            {(0x1D, true), VirtualKeyCode.RCONTROL},
            // left alt
            {(0x38, false), VirtualKeyCode.LMENU},
            // right alt
            {(0x38, true), VirtualKeyCode.RMENU},
            {(0x45, false), VirtualKeyCode.NUMLOCK},
            {(0x46, false), VirtualKeyCode.SCROLL},
            // left arrow key (4 in numeric keypad)
            {(0x4b, true), VirtualKeyCode.LEFT},
            // right arrow key (6 in numeric keypad)
            {(0x4D, true), VirtualKeyCode.RIGHT},
            // up arrow key (8 in numeric keypad)
            {(0x48, true), VirtualKeyCode.UP},
            // down arrow key (2 in numeric keypad)
            {(0x50, true), VirtualKeyCode.DOWN},
            // insert key (0 in numeric keypad)
            {(0x52, true), VirtualKeyCode.INSERT},
            // home key (7 in numeric keypad)
            {(0x47, true), VirtualKeyCode.HOME},
            // page up (9 in numeric keypad)
            {(0x49, true), VirtualKeyCode.PRIOR},
            {(0x53, true), VirtualKeyCode.DELETE},
            {(0x4f, true), VirtualKeyCode.END},
            {(0x51, true), VirtualKeyCode.NEXT},
            // win keys
            {(0x5b, false), VirtualKeyCode.LWIN},
            {(0x5c, false), VirtualKeyCode.RWIN},
            {(0x35, true), VirtualKeyCode.DIVIDE},
            // numpad keys
            {(0x37, false), VirtualKeyCode.MULTIPLY},
            {(0x4a, false), VirtualKeyCode.SUBTRACT},
            {(0x4e, false), VirtualKeyCode.ADD},
            {(0x4f, false), VirtualKeyCode.NUMPAD1},
            {(0x50, false), VirtualKeyCode.NUMPAD2},
            {(0x51, false), VirtualKeyCode.NUMPAD3},
            {(0x4b, false), VirtualKeyCode.NUMPAD4},
            {(0x4c, false), VirtualKeyCode.NUMPAD5},
            {(0x4d, false), VirtualKeyCode.NUMPAD6},
            {(0x47, false), VirtualKeyCode.NUMPAD7},
            {(0x48, false), VirtualKeyCode.NUMPAD8},
            {(0x49, false), VirtualKeyCode.NUMPAD9},
            {(0x52, false), VirtualKeyCode.NUMPAD0},
            {(0x53, false), VirtualKeyCode.DECIMAL},
            {(0x1C, true), VirtualKeyCode.RETURN},
        };

        /// <summary>
        /// Named constant for '\0'. AllKeys uses it as the Shift character of keypad digits, so
        /// GetChar returns '\0' for those keys whenever Shift is set without CapsLock.
        /// </summary>
        public static class SpecialChars
        {
            public const char Nul = '\0';
        }

        /// <summary>
        /// Immutable description of one key: its virtual key code, an optional mask name and one
        /// character for each Shift/CapsLock combination. The constructor is private, so instances
        /// come only from the static factories below.
        /// </summary>
        public class CharInfo
        {
            /// <summary>
            /// Character with neither Shift nor CapsLock. The three fields below hold the other
            /// combinations, and GetChar picks among all four.
            /// </summary>
            private readonly char charCode;
            private readonly char charWithShiftModifier;
            private readonly char charWithCapsLock;
            private readonly char charWithCapsLockAndShiftModifier;

            public VirtualKeyCode VirtualKeyCode { get; }

            public string Mask { get; }

            private CharInfo(VirtualKeyCode virtualKeyCode, char charCode, char charWithShiftModifier, char charWithCapsLock, char charWithCapsLockAndShiftModifier, string mask)
            {
                VirtualKeyCode = virtualKeyCode;
                this.charCode = charCode;
                this.charWithShiftModifier = charWithShiftModifier;
                this.charWithCapsLock = charWithCapsLock;
                this.charWithCapsLockAndShiftModifier = charWithCapsLockAndShiftModifier;
                Mask = mask;
            }

            /// <summary>
            /// Full form of the factory. Every other FromVirtualCode overload ends here, while
            /// FromChar calls the constructor directly.
            /// </summary>
            public static CharInfo FromVirtualCode(VirtualKeyCode virtualKeyCode, char charCode, char charWithShiftModifier, char charWithCapsLock, char charWithCapsLockAndShiftModifier, string mask)
            {
                return new CharInfo(virtualKeyCode, charCode, charWithShiftModifier, charWithCapsLock, charWithCapsLockAndShiftModifier, mask);
            }

            /// <summary>
            /// For keys that CapsLock does not affect. The plain and Shift characters are reused
            /// for the CapsLock slots, and the mask is empty. For example, KEY_1 gives '1' with
            /// CapsLock and '!' with Shift and CapsLock.
            /// </summary>
            public static CharInfo FromVirtualCode(VirtualKeyCode virtualKeyCode, char charCode, char charWithShiftModifier)
            {
                return FromVirtualCode(virtualKeyCode, charCode, charWithShiftModifier, charCode, charWithShiftModifier, string.Empty);
            }

            /// <summary>
            /// Same copying as the overload above, but it keeps the given mask, as for RETURN with
            /// "CR" and TAB with "Tab".
            /// </summary>
            public static CharInfo FromVirtualCode(VirtualKeyCode virtualKeyCode, char charCode, char charWithShiftModifier, string mask)
            {
                return FromVirtualCode(virtualKeyCode, charCode, charWithShiftModifier, charCode, charWithShiftModifier, mask);
            }

            /// <summary>
            /// Takes all four characters and leaves the mask empty. AllKeys uses it for letters,
            /// where CapsLock with Shift gives the plain letter, and for keypad digits, where both
            /// Shift slots are Nul.
            /// </summary>
            public static CharInfo FromVirtualCode(VirtualKeyCode virtualKeyCode, char charCode, char charWithShiftModifier, char charWithCapsLock, char charWithCapsLockAndShiftModifier)
            {
                return FromVirtualCode(virtualKeyCode, charCode, charWithShiftModifier, charWithCapsLock, charWithCapsLockAndShiftModifier, string.Empty);
            }

            /// <summary>
            /// For keys with no character. It passes '\0' for the plain and Shift characters, and
            /// the overload it calls copies them into the CapsLock slots, so all four slots are
            /// '\0'.
            /// </summary>
            public static CharInfo FromVirtualCode(VirtualKeyCode virtualKeyCode, string mask)
            {
                return FromVirtualCode(virtualKeyCode, '\0', '\0', mask);
            }

            /// <summary>
            /// Builds an entry keyed by character and mask only. The virtual code is set to 0xff,
            /// and the same character is returned for every modifier combination.
            /// </summary>
            public static CharInfo FromChar(char charCode, string mask)
            {
                return new CharInfo((VirtualKeyCode) 0xff, charCode, charCode, charCode, charCode, mask);
            }

            /// <summary>
            /// Reads only the Shift and CapsLock bits, so any other modifier flags are ignored. For
            /// KEY_A, None gives 'a', Shift gives 'A', CapsLock gives 'A', and Shift with CapsLock
            /// gives 'a'.
            /// </summary>
            public char GetChar(KeyModifiers modifiers)
            {
                if (((modifiers & KeyModifiers.Shift) == 0) && ((modifiers & KeyModifiers.CapsLock) == 0))
                {
                    return charCode;
                }

                if (((modifiers & KeyModifiers.Shift) != 0) && ((modifiers & KeyModifiers.CapsLock) == 0))
                {
                    return charWithShiftModifier;
                }

                if (((modifiers & KeyModifiers.Shift) == 0) && ((modifiers & KeyModifiers.CapsLock) != 0))
                {
                    return charWithCapsLock;
                }

                // Reached only when both the Shift and CapsLock bits are set.
                return charWithCapsLockAndShiftModifier;
            }
        }
    }
}
