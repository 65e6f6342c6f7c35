/*
 * Registers the PurchaseOrder Sync field formatter, which adds no members and so keeps every
 * behaviour of ComponentFieldFormatterBase.
 */
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Processing;
using Welririx.Inventory.MaterialsManagement;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Inventory.MaterialsManagement
{
    [FieldFormatter("PurchaseOrder", "Sync")]
    public class SyncPurchaseOrderFieldFormatter : ComponentFieldFormatterBase
    {
    }
}
