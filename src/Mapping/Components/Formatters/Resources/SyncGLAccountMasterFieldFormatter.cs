using System;
using Welririx.Core;
using Welririx.Resources;
using Welririx.Core.Security;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Resources
{
    /// <summary>
    /// Sets the effective and expire dates of a budget number corresponding to the Status.
    /// </summary>
    [FieldFormatterAttribute("LawsonGLAccountMaster", "Sync")]
    public class SyncGLAccountMasterFieldFormatter : ComponentFieldFormatterBase
    {
        /// <summary>
        /// Sets the budget dates from the status and cancels the regular mapping if the target is the effective date.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="translation"></param>
        /// <param name="value"></param>
        /// <param name="extendedProperties"></param>
        /// <param name="cancelMapping"></param>
        public override void BeforeMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;

            // Only the EffectiveDate translation is handled, and the status text arrives in value.
            // The effective and expire dates are both set from that status.
            if (string.Compare(translation.Target, "EffectiveDate") == 0)
            {
                //The dates are set here from the status, so the regular mapping is skipped

                if (target is IBudgetNumber)
                {
                    if (value != null)
                    {
                        bool exists = false;
                        IBudgetNumber budget = ServerApplication.NewComponent<IBudgetNumber>();

                        budget.Code = ((IBudgetNumber)target).Code;

                        // The stored budget is loaded by code to learn whether it exists and is
                        // effective now, so a budget already in the wanted state keeps its dates.
                        if (budget.LoadByID().IsNoDataFound == false)
                            exists = true;

                        // The status is matched after trimming and in any case. A value that is
                        // not a string makes the "as" cast give null, which throws here.
                        switch ((value as string).Trim().ToUpper())
                        {
                            case "CLOSE":
                            case "INACTIVE":
                            case "I":
                            case "DELETED":
                                //Budget is inactive.  
                                //Expire it as of yesterday unless it already exists and is not currently effective.
                                if (exists && budget.IsEffective || exists == false)
                                {
                                    ((IBudgetNumber)target).ExpireDate = System.DateTime.Now.AddDays(-1);
                                }
                                break;

                            default:
                                // Any other status counts as active. It starts the budget now with
                                // no expiry, but only when the budget is new or not currently
                                // effective, so an effective budget keeps its original start date.
                                if ((exists && budget.IsEffective == false) || exists == false)
                                {
                                    ((IBudgetNumber)target).EffectiveDate = System.DateTime.Now;
                                    ((IBudgetNumber)target).ExpireDate = NullDefault.DateTimeDefault;
                                }
                                break;
                        }
                    }


                    //Need to set a flag to skip this field since we've explicitly mapped it
                    cancelMapping = true;
                }
            }
        }
    }
}
