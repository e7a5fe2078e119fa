/*
 * Two-character string codes, one per record kind, declared const so each use compiles the literal
 * into the caller.
 */
namespace Pellanex.Core.Types
{
    public static class TableCodes
    {
        /// <summary>
        /// Every value here is distinct; because these are const, changing one means rebuilding
        /// callers in other assemblies, which hold the old literal.
        /// </summary>
        public const string USER = "9C";
        public const string INVOICE = "4C";
        public const string AGREEMENT = "7K";
        public const string AGREEMENT_ITEM = "7M";
        public const string CONTRACTOR = "69";
        public const string CUSTOMER = "6H";
        public const string SITE = "64";
        public const string SUBCONTRACTOR = "6F";
        public const string SUPPLIER = "66";
        public const string PLACEMENT_ITEM = "G1";
        public const string STOCK = "S1";
        public const string VEHICLE = "VH";
        public const string DRIVER = "DR";
    }
}
