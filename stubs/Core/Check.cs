// Stand-in for the suite's platform (host): design-by-contract checks.
using System;

namespace Welririx.Core
{
    public class CheckException : ApplicationException
    {
        public CheckException(string message) : base(message)
        {
        }
    }

    public static class Check
    {
        public static void Require(bool condition)
        {
            Require(condition, "Precondition failed.");
        }

        public static void Require(bool condition, string message)
        {
            if (!condition)
                throw new CheckException(message);
        }

        public static void Ensure(bool condition, string message)
        {
            if (!condition)
                throw new CheckException(message);
        }
    }
}
