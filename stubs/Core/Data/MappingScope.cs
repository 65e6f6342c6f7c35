// Stand-in for the suite's platform (host): how loaded values are presented.
namespace Welririx.Core.Data.Mapping
{
    public enum MappingScope
    {
        Default,
        USER,
        UsingDatabaseSchema,
        PreserveIdentity,
        View
    }
}
