/*
 * Adds degree, minute and second child elements for the outbound PublicSectorLocationMaster Sync
 * message. It reloads the address by key from the source address, so the coordinates come from the
 * stored record. Step "6" uses the X coordinate and step "7" the Y coordinate. The base class hook
 * runs last.
 */
using System;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Mapping.Components.Formatters;

using Welririx.Property;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Processing;

using System.Xml;
using Welririx.Core.Messaging.Utilities;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Property
{
    [DataFormatter("PublicSectorLocationMaster", "Sync", Direction = MessageDirection.Outbound)]
    public class SyncOutboundLocationDataFormatter : ComponentDataFormatterBase
    {
        public override void BeforeMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties, out bool cancelMapping)
        {
            decimal degree = 0;
            decimal minutes = 0;
            decimal seconds = 0;
            decimal coordinate = 0;
            cancelMapping = false;

            IAddress inputAddress = source as IAddress;
            IAddress address = (IAddress)ServerApplication.NewComponent("Welririx.Property.Address", ((IComponent)inputAddress).UserInfo);
            // Without an input address, the new component is never loaded and its coordinates stay
            // as created.
            if (inputAddress != null)
            {
                ((IComponent)address).PrimaryKey = inputAddress.AddressKey;
                ((IComponent)address).LoadByKey().Assert();
            }

            // Each matching step appends its own set of three elements to the current target.
            if (CheckStepId("6", extendedProperties))
            {
                coordinate = (decimal)address.GPSXCoordinate;
                convertToDMS(coordinate, ref degree, ref minutes, ref seconds);
                createDMSElements(ref target, ref degree, ref minutes, ref seconds);
            }

            if (CheckStepId("7", extendedProperties))
            {
                coordinate = (decimal)address.GPSYCoordinate;
                convertToDMS(coordinate, ref degree, ref minutes, ref seconds);
                createDMSElements(ref target, ref degree, ref minutes, ref seconds);
            }

            // The base call sets cancelMapping last, so its value is the one that counts.
            base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
        }

        /// <summary>
        /// Splits decimal degrees into whole degrees, minutes and seconds, truncating each part.
        /// For example 12.5125 gives 12, 30 and 45. Every part keeps the coordinate's sign, so a
        /// negative coordinate such as -0.5 gives 0, -30 and 0.
        /// </summary>
        public void convertToDMS(decimal coordinate, ref decimal degree, ref decimal minutes, ref decimal seconds)
        {
            decimal tempMinutesToSeconds;
            decimal tempDegreesToMinutes = 0;
            degree = Math.Truncate(coordinate);
            tempDegreesToMinutes = (coordinate - degree) * 60;
            minutes = Math.Truncate(tempDegreesToMinutes);
            tempMinutesToSeconds = (tempDegreesToMinutes - minutes) * 60;
            seconds = Math.Truncate(tempMinutesToSeconds);
        }

        /// <summary>
        /// Appends DegreeMeasure, MinuteMeasure and SecondMeasure in that order to the target,
        /// using each decimal's ToString with the current culture. For 12.5125 the texts are the
        /// 12, 30 and 45 produced by convertToDMS.
        /// </summary>
        public void createDMSElements(ref XmlNode target, ref decimal degree, ref decimal minutes, ref decimal seconds)
        {
            XmlElement newElem = XmlUtilities.AddElement(target, "DegreeMeasure");
            newElem.InnerText = degree.ToString();
            XmlElement newMinElem = XmlUtilities.AddElement(target, "MinuteMeasure");
            newMinElem.InnerText = minutes.ToString();
            XmlElement newSecElem = XmlUtilities.AddElement(target, "SecondMeasure");
            newSecElem.InnerText = seconds.ToString();

        }

    }
}
