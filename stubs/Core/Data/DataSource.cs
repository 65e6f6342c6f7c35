// Stand-in for the suite's platform (host): counting the rows of a component's table that match
// criteria, as the schema-aware data source does.
using System.Linq;
using Welririx.Core.Business;

namespace Welririx.Core.Data
{
    /// <summary>The tables a data source may query.</summary>
    public class CDBSchema
    {
    }

    public class SchemaLoader
    {
        /// <summary>The store needs no schema to query, so there is nothing to add.</summary>
        public Result AddBestEffortSchemaInformation(DBOperativeCollection criteria, ref CDBSchema schema)
        {
            return Result.Success;
        }
    }

    public class DataSource
    {
        private CDBProvider _provider;

        public Result Init(CDBSchema schema, CDBProvider provider)
        {
            _provider = provider;
            return Result.Success;
        }

        /// <summary>
        /// Counts the rows of the table the select operative names (product family and common ID)
        /// that match the criteria.
        /// </summary>
        public Result SelectCount(DBOperativeCollection operatives, DBOperativeCollection criteria, out int count)
        {
            var select = operatives.OfType<IDOperativeByCommonID>().Single(o => o.IsSelect);
            var type = ServerApplication.FindType("Welririx." + select.ProductFamily + "." + select.CommonID);
            var prototype = (Component)System.Activator.CreateInstance(type);
            count = Query.Run(type, prototype.TableName, Security.UserSecurityService.CurrentUser, criteria, null, null).Count();
            return Result.Success;
        }
    }
}
