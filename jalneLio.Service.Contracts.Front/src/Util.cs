/*
 * Masks card identifiers for text output. Mask keeps a few characters at each end and fills the
 * middle with asterisks. The MaskExternalId overloads apply it only for the MagnetCard id type, or
 * for a search scope with the MagnetCard flag, and return other ids unchanged.
 */
using System;

using jalneLio.Service.Contracts.Front.Data;

namespace jalneLio.Service.Contracts.Front
{
    public static class Util
    {
        public static string Mask(this string stringToMask)
        {
            if (stringToMask == null)
            {
                throw new ArgumentNullException("stringToMask");
            }

            // Strings under four characters, including the empty string, come back unmasked.
            if (string.IsNullOrEmpty(stringToMask)
                || stringToMask.Length < 4)
            {
                return stringToMask;
            }

            // The number of characters shown is half the length, capped at 8 and rounded up to
            // even, then split equally between both ends. Length 7 gives 3, rounded to 4, so 2
            // characters at each end and 3 asterisks. Length 36 shows 4 at each end around 28
            // asterisks.
            var toRemoveFromMaskBeginning = Math.Min(stringToMask.Length / 2, 8);
            toRemoveFromMaskBeginning = toRemoveFromMaskBeginning % 2 == 0 ? toRemoveFromMaskBeginning : toRemoveFromMaskBeginning + 1;
            var toRemoveFromMaskEnd = toRemoveFromMaskBeginning / 2;

            return stringToMask.Substring(0, toRemoveFromMaskEnd)
                + new string('*', stringToMask.Length - toRemoveFromMaskBeginning)
                + stringToMask.Substring(stringToMask.Length - toRemoveFromMaskEnd);
        }

        public static string MaskExternalId(string externalId, JalneLioExternalIdType externalIdType)
        {
            if (externalIdType != JalneLioExternalIdType.MagnetCard)
            {
                return externalId;
            }

            return externalId.Mask();
        }

        public static string MaskExternalId(string externalId, UserSearchScope userSearchScope)
        {
            // Scope is a flag set, so any combination that includes MagnetCard is masked, and a
            // null id then makes Mask throw.
            if ((userSearchScope & UserSearchScope.MagnetCard) == 0)
            {
                return externalId;
            }

            return externalId.Mask();
        }
    }
}
