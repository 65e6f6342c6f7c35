using System;
using System.Xml;
using Welririx.Core;
using Welririx.Resources;
using Welririx.Core.Data;
using Welririx.Core.Security;
using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Mapping;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Resources
{
    /// <summary>
    /// This class extends the base class and formats the PO lines for SourceSystemJournalEntry-Process.
    /// Due to some design issues with the message structure(re: standard) the PO lines include BudgetNumber information per PO line.
    /// This BudgetNumberCode holds the information about the final Lawson DistCode.
    /// This class helps in converting the BudgetNumberCode to be converted to the a valid Lawson DistCode and stores the information in the appropriate nodes.
    /// Eg. BudgetNumberCode="BGT@FINAL-DIST-CODE@BGT" to >> GLAccountNode.Value="Account-SubAccount" and DimensionArray[n]="subaccount" respectively.
    /// </summary>
    [DataFormatterAttribute("SourceSystemJournalEntry", "Process")]
    public class ProcessSourceSystemJournalEntryDataFormatter : ComponentDataFormatterBase
    {
        /// <summary>
        /// After a line is mapped, splits the DistCode written to its GLNominalAccount into the
        /// account and the codes of its DimensionCodes.
        /// </summary>
        public override void AfterMapObjectTo(Welririx.Core.Messaging.Processing.IProcessingContext context, object source, ref System.Xml.XmlNode target, object[] extendedProperties)
        {
            XmlNode glAccountNode = target.SelectSingleNode("GLNominalAccount");
            XmlNode dimensionsNode = target.SelectSingleNode("DimensionCodes");
            if (glAccountNode != null && dimensionsNode != null)
            {
                string budgetCode = glAccountNode.InnerText;
                SetGLNominalAccount(ref glAccountNode, budgetCode);
                SetDimensionCodes(ref dimensionsNode, budgetCode);
            }
        }

        /// <summary>
        /// Splits the Lawson DistCode(budgetCode) and sets the Account and SubAccount in the appropriate fields.
        /// </summary>
        /// <param name="GLAccountNode">The node into which the Account value is set.</param>
        /// <param name="budgetCode">The DistCode</param>
        public void SetGLNominalAccount(ref System.Xml.XmlNode GLAccountNode, string budgetCode)
        {
            string dimensionCode;
            string account, subAccount;

            this.GetLawsonAccountInfo(budgetCode, out dimensionCode, out account, out subAccount);
            // Only the first child node's text is replaced. With an empty code the result is just
            // "-".
            GLAccountNode.ChildNodes[0].InnerText = account + "-" + subAccount;
        }

        /// <summary>
        /// Splits the Lawson DistCode(budgetCode) and sets the Account and SubAccount in the appropriate Dimension fields.
        /// </summary>
        /// <param name="dimensionsNode">The node holding the dimensions</param>
        /// <param name="budgetCode">The Lawson DistCode</param>
        public void SetDimensionCodes(ref System.Xml.XmlNode dimensionsNode, string budgetCode)
        {
            string dimensionCode;
            string account, subAccount;
            
            this.GetLawsonAccountInfo(budgetCode, out dimensionCode, out account, out subAccount);
            
            for(int i = 0; i < dimensionsNode.ChildNodes.Count; i++)
            {
                XmlNode xn = dimensionsNode.ChildNodes[i];

                // A child node with no sequence attribute throws a NullReferenceException. Only
                // sequences 1, 3 and 4 are written, and all other dimensions keep their values.
                switch (xn.Attributes["sequence"].Value)
                {
                    case "1":
                        xn.InnerText = dimensionCode;
                        break;
                    case "3":
                        xn.InnerText = account;
                        break;
                    case "4":
                        xn.InnerText = subAccount;
                        break;

                    default: break;
                }
            }
        }

        /// <summary>
        /// Splits the Lawson DistCode.
        /// Eg. DistCode = "30@203616@4035", the split is based on the Lawson standard BusinessUnit@Account-SubAccount
        /// </summary>
        /// <param name="budgetCode">The Lawson DistCode</param>
        /// <param name="accountUnit">The AccountUnit or DimensionCode part of the DistCode</param>
        /// <param name="account">The Account part of the DistCode</param>
        /// <param name="subAccount">The SubAccount part of the DistCode</param>
        public void GetLawsonAccountInfo(string budgetCode, out string accountUnit, out string account, out string subAccount)
        {
            accountUnit = "";
            account = "";
            subAccount = "";

            // A code that starts with "@" (startPos 0) or has no "@" leaves all three parts empty.
            int startPos = budgetCode.IndexOf("@");
            if (startPos > 0)
            {
                accountUnit = budgetCode.Substring(0, startPos);
                // Everything after the first "@" has any further "@" removed. For example,
                // "30@203616@4035" gives unit "30" and account "2036164035", with no sub-account.
                // Only a "-" splits off the sub-account: "30@2036-16" gives account "2036" and
                // sub-account "16".
                budgetCode = budgetCode.Substring(startPos + 1).Replace("@", "");
                
                startPos = budgetCode.IndexOf("-");
                if (startPos > 0)
                {
                    account = budgetCode.Substring(0, startPos);
                    // Any further dashes are removed from the sub-account: "A-B-C" gives account
                    // "A" and sub-account "BC". A leading dash leaves the whole rest of the code
                    // as the account.
                    subAccount = budgetCode.Substring(startPos + 1).Replace("-", "");
                }
                else
                {
                    account = budgetCode;
                }
            }
        }

    }

}
