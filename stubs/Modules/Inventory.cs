// Stand-in for the suite's inventory module (Welririx.Inventory): the members the messaging
// module calls, on plain components the in-memory store holds.
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Inventory
{
    public interface IPartCatalog : IComponent
    {
        string PartNumber { get; set; }
        short IsDeleted { get; set; }
    }

    public class PartCatalog : StandInComponent, IPartCatalog
    {
        public PartCatalog() : base("PRTCAT", "PartCatalogKey")
        {
        }

        public int PartCatalogKey { get => Get<int>(); set => Set(value); }
        [Column("PRTNO")]
        public string PartNumber { get => Get<string>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public string CostingMethod { get => Get<string>(); set => Set(value); }
        [Column("Deleted")]
        public short IsDeleted { get => Get<short>(); set => Set(value); }
    }

    /// <summary>A stock transaction of a part; every kind shares one transaction number sequence.</summary>
    public abstract class InventoryTransaction : StandInComponent
    {
        protected InventoryTransaction(string table) : base(table, "TransactionNumber")
        {
        }

        protected override string KeySequence
        {
            get { return "TRNNO"; }
        }

        public int TransactionNumber { get => Get<int>(); set => Set(value); }
        public string PartNumber { get => Get<string>(); set => Set(value); }
        public decimal Quantity { get => Get<decimal>(); set => Set(value); }
        public DateTime TransactionDateTime { get => Get<DateTime>(); set => Set(value); }
    }

    public interface IIssueTransaction : IComponent
    {
        int TransactionNumber { get; set; }
    }

    public class IssueTransaction : InventoryTransaction, IIssueTransaction
    {
        public IssueTransaction() : base("ISSUETRANSACTION")
        {
        }
    }

    public interface IReturnFromIssueTransaction : IComponent
    {
        int TransactionNumber { get; set; }
    }

    public class ReturnFromIssueTransaction : InventoryTransaction, IReturnFromIssueTransaction
    {
        public ReturnFromIssueTransaction() : base("RETURNTRANSACTION")
        {
        }
    }

    public interface IReceiptTransaction : IComponent
    {
        object TrackedParts { get; set; }
    }

    /// <summary>A receipt; its tracked parts (rows of lot ID and date) become lots of the transaction when it is added.</summary>
    public class ReceiptTransaction : InventoryTransaction, IReceiptTransaction
    {
        public ReceiptTransaction() : base("RECEIPTTRANSACTION")
        {
        }

        public object TrackedParts { get; set; }

        public override Result Add()
        {
            var result = base.Add();
            var parts = TrackedParts as object[,];
            for (var i = 0; result.IsSuccess && parts != null && i < parts.GetLength(0); i++)
            {
                var lot = (PartLot)ServerApplication.NewComponent(typeof(PartLot).FullName, UserInfo);
                lot.SerialNumber = Convert.ToString(parts[i, 0]);
                lot.LotDate = (DateTime)parts[i, 1];
                lot.TransactionNumber = TransactionNumber;
                result += lot.Add();
            }
            return result;
        }
    }

    /// <summary>
    /// A serialized lot of a part, with the transaction that brought or took it; a lot row stands
    /// for its lot transaction (PRTLTTN) too.
    /// </summary>
    public class PartLot : StandInComponent
    {
        public PartLot() : base("PRTLOT", "StockLotKey")
        {
        }

        [Column("STKLOTKEY")]
        public int StockLotKey { get => Get<int>(); set => Set(value); }
        [Column("SERNO")]
        public string SerialNumber { get => Get<string>(); set => Set(value); }
        public DateTime LotDate { get => Get<DateTime>(); set => Set(value); }
        [Column("TRNNO")]
        public int TransactionNumber { get => Get<int>(); set => Set(value); }
    }
}
