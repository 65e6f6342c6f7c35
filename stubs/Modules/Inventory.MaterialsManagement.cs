// Stand-in for the suite's materials management module (Welririx.Inventory.MaterialsManagement):
// the members the messaging module calls, on plain components the in-memory store holds.
using Welririx.Core.Business;

namespace Welririx.Inventory.MaterialsManagement
{
    public interface ILineItemSingle : IComponent
    {
        int LineItemSingleKey { get; set; }
    }

    public class LineItemSingle : StandInComponent, ILineItemSingle
    {
        public LineItemSingle() : base("LINEITEMSINGLE", "LineItemSingleKey")
        {
        }

        public int LineItemSingleKey { get => Get<int>(); set => Set(value); }
    }
}
