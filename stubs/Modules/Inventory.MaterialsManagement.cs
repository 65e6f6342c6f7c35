// Stand-in for the suite's materials management module (Welririx.Inventory.MaterialsManagement):
// the members the messaging module calls, on plain components the in-memory store holds.
using System.ComponentModel.DataAnnotations.Schema;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Resources;

namespace Welririx.Inventory.MaterialsManagement
{
    /// <summary>The status of a requisition line; the store keeps the character code.</summary>
    public enum RequisitionStatus
    {
        Objected_65_A = 65,
        Ordered_79_O = 79
    }

    /// <summary>What a requisition line asks for; the store keeps the character code.</summary>
    public enum RequisitionRequestType
    {
        Issue_80_P = 80
    }

    public interface ILineItemSingle : IComponent
    {
        int LineItemSingleKey { get; set; }
        RequisitionStatus Status { get; set; }
        RequisitionRequestType RequestType { get; set; }
        string ExternalLineNumber { get; set; }
        string ExternalRequisitionId { get; set; }
        IContact DeliveryContact { get; set; }
        Result LineItemOrdered();
    }

    /// <summary>A requisition or purchase order line; the table keeps a null record (key 1).</summary>
    public class LineItemSingle : StandInComponent, ILineItemSingle
    {
        public LineItemSingle() : base("LINEITEMSINGLE", "LineItemSingleKey")
        {
        }

        protected override bool HasNullRecord
        {
            get { return true; }
        }

        public int LineItemSingleKey { get => Get<int>(); set => Set(value); }
        public int RequisitionKey { get => Get<int>(); set => Set(value); }
        public int LineItem { get => Get<int>(); set => Set(value); }
        public string PartNumber { get => Get<string>(); set => Set(value); }
        public decimal Quantity { get => Get<decimal>(); set => Set(value); }
        public RequisitionStatus Status { get => Get<RequisitionStatus>(); set => Set(value); }
        public RequisitionRequestType RequestType { get => Get<RequisitionRequestType>(); set => Set(value); }
        [Column("EXTLINENUMBER")]
        public string ExternalLineNumber { get => Get<string>(); set => Set(value); }
        public string ExternalRequisitionId { get => Get<string>(); set => Set(value); }
        public int DeliveryContactKey { get => Get<int>(); set => Set(value); }
        public int BudgetNumberKey { get => Get<int>(); set => Set(value); }
        public IRequisition Requisition { get => GetReference<IRequisition>("Welririx.Inventory.MaterialsManagement.Requisition", nameof(RequisitionKey)); set => SetReference(value, nameof(RequisitionKey)); }
        public IContact DeliveryContact { get => GetReference<IContact>("Welririx.Resources.Contact", nameof(DeliveryContactKey)); set => SetReference(value, nameof(DeliveryContactKey)); }
        public IBudgetNumber BudgetNumber { get => GetReference<IBudgetNumber>("Welririx.Resources.BudgetNumber", nameof(BudgetNumberKey)); set => SetReference(value, nameof(BudgetNumberKey)); }

        /// <summary>Marks the line ordered and saves it.</summary>
        public Result LineItemOrdered()
        {
            Status = RequisitionStatus.Ordered_79_O;
            return Update();
        }
    }

    public interface ILineItemSingleCollection : IComponentCollection
    {
    }

    /// <summary>Line items, or the lines of one requisition.</summary>
    public class LineItemSingleCollection : StandInCollection<LineItemSingle>, ILineItemSingleCollection
    {
        public LineItemSingleCollection() : base("RequisitionKey", "REQUISITION", "RequisitionKey")
        {
        }
    }

    public interface IRequisition : IComponent
    {
        ILineItemSingleCollection LineItems { get; }
        IContact DeliveryContact { get; set; }
    }

    public class Requisition : StandInComponent, IRequisition
    {
        public Requisition() : base("REQUISITION", "RequisitionKey")
        {
        }

        public int RequisitionKey { get => Get<int>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public int DeliveryContactKey { get => Get<int>(); set => Set(value); }
        public ILineItemSingleCollection LineItems => GetChildren<ILineItemSingleCollection>("Welririx.Inventory.MaterialsManagement.LineItemSingleCollection", nameof(LineItems));
        public IContact DeliveryContact { get => GetReference<IContact>("Welririx.Resources.Contact", nameof(DeliveryContactKey)); set => SetReference(value, nameof(DeliveryContactKey)); }
    }

    public interface IPurchaseOrder : IComponent
    {
    }

    /// <summary>A purchase order with its ordering and invoice contacts.</summary>
    public class PurchaseOrder : StandInComponent, IPurchaseOrder
    {
        public PurchaseOrder() : base("PURCHASEORDER", "PurchaseOrderKey")
        {
        }

        public int PurchaseOrderKey { get => Get<int>(); set => Set(value); }
        public string PurchaseOrderNumber { get => Get<string>(); set => Set(value); }
        public int POContactKey { get => Get<int>(); set => Set(value); }
        public int InvoiceContactKey { get => Get<int>(); set => Set(value); }
        public IContact POContact { get => GetReference<IContact>("Welririx.Resources.Contact", nameof(POContactKey)); set => SetReference(value, nameof(POContactKey)); }
        public IContact InvoiceContact { get => GetReference<IContact>("Welririx.Resources.Contact", nameof(InvoiceContactKey)); set => SetReference(value, nameof(InvoiceContactKey)); }
    }
}
