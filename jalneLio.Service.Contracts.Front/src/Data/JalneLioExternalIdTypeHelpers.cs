/*
 * Treats only the Barcode and LongCode id types as one-time payment codes; every other
 * JalneLioExternalIdType gives false.
 */
namespace jalneLio.Service.Contracts.Front.Data
{
    public static class JalneLioExternalIdTypeHelpers
    {
        public static bool IsOneTimePaymentCode(this JalneLioExternalIdType type) => type == JalneLioExternalIdType.Barcode || type == JalneLioExternalIdType.LongCode;
    }
}
