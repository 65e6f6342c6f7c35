// Stand-in for the suite's platform (host): the signed-in user and the transactions run in
// that user's name.
using System;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;

namespace Welririx.Core.AccessControl
{
    /// <summary>A user of the suite.</summary>
    public interface IAccessUser
    {
        string UserName { get; }
        CDBProvider UsersDefaultProvider { get; }
        CDBProvider GetProvider();
        Result BeginTransaction(string name);
        Result CommitTransaction(string name);
        Result RollBackTransaction(string name);
    }

    public class AccessUser : IAccessUser
    {
        public AccessUser(string userName)
        {
            UserName = userName;
            UsersDefaultProvider = new CDBProvider();
        }

        public string UserName { get; }
        public CDBProvider UsersDefaultProvider { get; }

        public CDBProvider GetProvider()
        {
            return UsersDefaultProvider;
        }

        public Result BeginTransaction(string name)
        {
            return MemoryStore.BeginTransaction(name);
        }

        public Result CommitTransaction(string name)
        {
            return MemoryStore.CommitTransaction(name);
        }

        public Result RollBackTransaction(string name)
        {
            return MemoryStore.RollBackTransaction(name);
        }
    }
}

namespace Welririx.Core.Security
{
    public static class UserSecurityService
    {
        /// <summary>The user the host signed in; by default the account the program runs under.</summary>
        public static IAccessUser CurrentUser { get; set; } = new AccessUser(Environment.UserName);
    }
}
