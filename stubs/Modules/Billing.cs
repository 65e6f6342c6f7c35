// Stand-in for the suite's billing module (Welririx.Billing): the members the messaging module
// calls, on plain components the in-memory store holds.
using System;
using Welririx.Core.Business;

namespace Welririx.Billing
{
    public enum AccountStatus
    {
        Open,
        Closed
    }

    public interface IAccount : IComponent
    {
        AccountStatus Status { get; set; }
    }

    /// <summary>A customer's billing account.</summary>
    public class Account : StandInComponent, IAccount
    {
        public Account() : base("ACCOUNT", "AccountKey")
        {
        }

        public int AccountKey { get => Get<int>(); set => Set(value); }
        public string AccountNumber { get => Get<string>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public AccountStatus Status { get => Get<AccountStatus>(); set => Set(value); }
    }

    /// <summary>A payment received on an account.</summary>
    public class Remittance : StandInComponent
    {
        public Remittance() : base("REMITTANCE", "RemittanceKey")
        {
        }

        public int RemittanceKey { get => Get<int>(); set => Set(value); }
        public string RemittanceNumber { get => Get<string>(); set => Set(value); }
        public string AccountNumber { get => Get<string>(); set => Set(value); }
        public decimal Amount { get => Get<decimal>(); set => Set(value); }
        public DateTime PaymentDate { get => Get<DateTime>(); set => Set(value); }
    }
}
