/*
 * Supplies a search model whose query-line setup adds nothing.
 */
namespace Pellanex.Core.Query
{
    public class EmptySearchModel : SearchControlBase
    {
        public EmptySearchModel() : base() {}

        protected override void AddQueryLines()
        {
        }
    }
}
