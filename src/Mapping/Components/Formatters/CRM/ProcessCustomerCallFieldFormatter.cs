/*
 * Intercepts single field mappings from an inbound customer call message onto a service request
 * before the default mapping runs. BeforeMapFrom matches the translation's source path. For the
 * header status and for the Budget, BuildingFloor, BuildingRoom, PropertyKey and RequestType
 * user-area values, it sets the target itself and cancels the default mapping. Each lookup loads a
 * component by the incoming text and copies that component's key onto the matching sub-object of
 * the service request. A loaded key of 1 or less throws instead. Fields on any other path keep
 * cancelMapping false and map as usual.
 */
using System;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core;
using Welririx.Core.Messaging.Processing;
using Core = Welririx.Core;
using Welririx.Core.Messaging;
using Welririx.Core.Logging;
using System.Xml.XPath;

using Welririx.Property;
using Welririx.Resources;
using Welririx.AssetManagement;
using Welririx.AssetManagement.Building;
using Welririx.CRM;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CRM
{
	/// <summary>
	/// Formatter for SyncCustomerCallData CustomerCall record
	/// </summary>
    [FieldFormatter("CustomerCall", "Process")]
    public class ProcessCustomerCallFieldFormatter : ComponentFieldFormatterBase
    {
        public override void BeforeMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties, out bool cancelMapping)
        {
            Result result = Result.Success;
            // Only the branches below set this to true, and only when they have written the target
            // themselves.
            cancelMapping = false;
            // Status needs both Target and Source to match, while every later branch tests Source
            // alone, so the Target of those translations is not checked.
            if (translation.Target.Equals("IsResolved") && translation.Source.Equals("CustomerCallHeader/Status/Code/text()"))
            {
                // Set before the type checks, so the status text is never mapped onto IsResolved,
                // even when value or target has an unexpected type.
                cancelMapping = true;

                if (value is string && target is IServiceRequest)
                {
                    // Upper-casing makes the match case-insensitive: 'Closed' and 'closed' both
                    // reach the CLOSED branch.
                    var status = value.ToString().ToUpper();
                    // CLOSED sets only IsResolved and leaves IsAssigned as it was. APPROVED and
                    // OPEN set both flags. Any other code, such as PENDING, changes neither flag.
                    if (status.Equals("CLOSED"))
                    {
                        ((IServiceRequest)target).IsResolved = true;
                    } 
                    else if (status.Equals("APPROVED"))
                    {
                        ((IServiceRequest)target).IsAssigned = true;
                        ((IServiceRequest)target).IsResolved = false;
                    } 
                    else if (status.Equals("OPEN"))
                    {
                        ((IServiceRequest)target).IsAssigned = false;
                        ((IServiceRequest)target).IsResolved = false;
                    }
                }
            }
            else if (translation.Source.Equals("CustomerCallHeader/UserArea/Property/NameValue[@name='Budget']/text()")) 
            {
                // With a non-string value or a non-service-request target, cancelMapping stays
                // false and the default mapping still handles the field; the same holds in each
                // lookup branch below.
                if (value is string && target is IServiceRequest)
                {
                    IBudgetNumber budgetNumber = ServerApplication.NewComponent<IBudgetNumber>();

                    cancelMapping = true;
                    // The incoming text is matched against the budget number's Code.
                    string primaryID = value.ToString();
                    (budgetNumber as IComponent).Load<IBudgetNumber>(x => x.Code == primaryID).Assert();
                    // A loaded key of 0 or 1 throws. Only 2 or more is copied, onto the Budget
                    // sub-object that the target must already hold.
                    if (budgetNumber.BudgetNumberKey > 1)
                    {
                        (target as IServiceRequest).Budget.BudgetNumberKey = budgetNumber.BudgetNumberKey;
                    }
                    else
                    {
                        throw new FormatterException("Budget Number is not a valid record.");
                    }
                }
            }
            else if (translation.Source.Equals("CustomerCallHeader/UserArea/Property/NameValue[@name='BuildingFloor']/text()"))
            {
                if (value is string && target is IServiceRequest)
                {
                    IBuildingFloor buildingFloor = ServerApplication.NewComponent<IBuildingFloor>();

                    cancelMapping = true;
                    // The floor is matched on the request's current Asset key as well as FloorID,
                    // so Asset has to be mapped onto the target before this field. The same floor
                    // ID under another asset does not match.
                    string primaryID = value.ToString();
                    (buildingFloor as IComponent).Load<IBuildingFloor>(x => x.Building.AssetKey == (target as IServiceRequest).Asset.AssetKey && x.FloorID == primaryID).Assert();
                    // As with the budget, a key of 1 or less throws rather than being copied.
                    if (buildingFloor.FloorDetailKey > 1)
                    {
                        (target as IServiceRequest).BuildingFloor.FloorDetailKey = buildingFloor.FloorDetailKey;
                    }
                    else
                    {
                        throw new FormatterException("Building Floor associated to asset is not a valid record.");
                    }
                }
            }
            else if (translation.Source.Equals("CustomerCallHeader/UserArea/Property/NameValue[@name='BuildingRoom']/text()"))
            {
                if (value is string && target is IServiceRequest)
                {
                    IBuildingRoom buildingRoom = ServerApplication.NewComponent<IBuildingRoom>();

                    cancelMapping = true;
                    // Like the floor, the room is matched within the request's current Asset, here
                    // by RoomID.
                    string primaryID = value.ToString();
                    (buildingRoom as IComponent).Load<IBuildingRoom>(x => x.Building.AssetKey == (target as IServiceRequest).Asset.AssetKey && x.RoomID == primaryID).Assert();
                    if (buildingRoom.RoomDetailKey > 1)
                    {
                        (target as IServiceRequest).BuildingRoom.RoomDetailKey = buildingRoom.RoomDetailKey;
                    }
                    else
                    {
                        throw new FormatterException("Building Room associated to asset is not a valid record.");
                    }
                }
            }
            else if (translation.Source.Equals("CustomerCallHeader/UserArea/Property/NameValue[@name='PropertyKey']/text()"))
            {
                if (value is string && target is IServiceRequest)
                {
                    IPropertyInformation propertyInformation = ServerApplication.NewComponent<IPropertyInformation>();

                    cancelMapping = true;
                    // The incoming text is matched against PropertyID. The found key is written
                    // into the PropertyKey sub-object's own PropertyKey.
                    string primaryID = value.ToString();
                    (propertyInformation as IComponent).Load<IPropertyInformation>(x => x.PropertyID == primaryID).Assert();

                    if (propertyInformation.PropertyKey > 1)
                    {
                        (target as IServiceRequest).PropertyKey.PropertyKey = propertyInformation.PropertyKey;
                    }
                    else
                    {
                        // This branch and the request type branch throw System.FormatException,
                        // whereas the budget, floor and room branches throw FormatterException.
                        throw new FormatException("Property ID is not a valid record.");
                    }
                }
            }
            else if (translation.Source.Equals("CustomerCallHeader/UserArea/Property/NameValue[@name='RequestType']/text()"))
            {
                if (value is string && target is IServiceRequest)
                {
                    IServiceRequestType requestType = ServerApplication.NewComponent<IServiceRequestType>();

                    cancelMapping = true;
                    // The incoming text is matched against the request type's RequestType code.
                    string primaryID = value.ToString();
                    (requestType as IComponent).Load<IServiceRequestType>(t => t.RequestType == primaryID).Assert();
                    
                    if (requestType.RequestTypeKey > 1)
                    {
                        (target as IServiceRequest).RequestType.RequestTypeKey = requestType.RequestTypeKey;
                    }
                    else
                    {
                        throw new FormatException("Request Type is not a valid record.");
                    }
                }
            }
        }
    }
}
