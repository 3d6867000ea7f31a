using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using System;
using System.Collections.Generic;

namespace IxmeFen.eZH
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class jobExpensesFormType
    {
        public jobExpensesType jobExpensePartner1;

        public jobExpensesType jobExpensePartner2;

        public cantonExtensionType cantonExtension;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class jobExpensesType
    {
        public taxAmountType ticketCostPublicTransport;

        public taxAmountType bicycleOrSmallMotorbike;

        [System.Xml.Serialization.XmlElementAttribute("detailsMotorvehicle")]
        public carOrMotorbikeType[] detailsMotorvehicle;

        [System.Xml.Serialization.XmlElementAttribute("detailsMotorvehicleBusiness")]
        public carOrMotorbikeType[] detailsMotorvehicleBusiness;

        public taxAmountType amountMotorvehicle;

        public taxAmountType subtotalVehicle;

        public taxAmountType cateringSubsidized;

        public taxAmountType cateringNonSubsidized;

        public taxAmountType cateringShiftWork;

        public taxAmountType remainingJobCostFlatrate;

        public taxAmountType remainingJobCostEffective;

        public taxAmountType weekdayStay;

        public taxAmountType furtherEducationFlatrate;

        public taxAmountType sidelineFlatrate;

        public taxAmountType sidelineEffective;

        public taxAmountType totalAmountJobExpenses;

        public taxAmountType totalIncomeMotorvehicleBusiness;

        public cantonExtensionType cantonExtension;

        public bool vehicleTypeCar;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vehicleTypeCarSpecified;

        public bool vehicleTypeMotorbike;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vehicleTypeMotorbikeSpecified;

        public bool vehicleLeased;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vehicleLeasedSpecified;

        public bool vehicleTypeBusinessCar;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vehicleTypeBusinessCarSpecified;

        public bool vehicleTypeBusinessMotorbike;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vehicleTypeBusinessMotorbikeSpecified;

        public string placeOfWorkAddress;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string cateringShiftWorkNumberOfDays;

        [System.Xml.Serialization.XmlElementAttribute("reasonPrivateMotorvehicle")]
        public jobExpensesTypeReasonPrivateMotorvehicle[] reasonPrivateMotorvehicle;
    }

    // ------------------------------------------------------------------------------

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0119/3")]
    public class carOrMotorbikeType
    {
        public cantonExtensionType cantonExtension;

        public string placeOfWork;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string numberOfWorkdays;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string distance;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string numberOfTrips;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string distancePerYear;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string amountPerDistance;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string totalAmountDetailVehicle;

        #region ==================== Code ====================

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsUsed => totalAmountDetailVehicle.IsUsed();

        public static carOrMotorbikeType Create(ref List<string> errResult, string errPrefix, ITblLine tblLine, bool hasCopiedRow, bool isCopiedRow, string kmRate)
        {
            carOrMotorbikeType nodeProperty = new carOrMotorbikeType();
            var incoLine = tblLine as TLine_CHN_INC;
            if (incoLine.GetColCell(ECol_CHN_INC.MotoEditTravel)?.IsUsed ?? false)
            {
                ETaxMotoJourneys enumTravel = incoLine.MotoJourneys.GetEnumVal<ETaxMotoJourneys>();
                nodeProperty.placeOfWork = tblLine.GetXmlString(ECol_CHN_INC.Location);
                nodeProperty.distance = tblLine.GetXmlIntString(ECol_CHN_INC.MotoDistance);
                nodeProperty.numberOfTrips = enumTravel == ETaxMotoJourneys.TwoWays ? "2" : "4";
                int percentFabi = tblLine.GetColCell(ECol_CHN_INC.MotoPrcService).Int32Val;
                if (percentFabi.IsBetween(1, 99))
                {
                    int workYear = tblLine.GetColCell(ECol_CHN_INC.MotoYearKM).Int32Val;
                    workYear = workYear * (100 - percentFabi) / 100;

                    nodeProperty.numberOfWorkdays = tblLine.GetXmlIntString(ECol_CHN_INC.MotoDaysFabi);
                    nodeProperty.distancePerYear = workYear.ToString();
                    nodeProperty.totalAmountDetailVehicle = tblLine.GetXmlIntString(ECol_CHN_INC.MotoFabiTravel);
                }
                else
                {
                    nodeProperty.numberOfWorkdays = tblLine.GetXmlIntString(ECol_CHN_INC.MotoDaysWork);
                    nodeProperty.distancePerYear = tblLine.GetXmlIntString(ECol_CHN_INC.MotoYearKM);
                    nodeProperty.totalAmountDetailVehicle = tblLine.GetXmlIntString(ECol_CHN_INC.MotoEditTravel);
                }
                nodeProperty.amountPerDistance = kmRate;

                if (nodeProperty.totalAmountDetailVehicle != null && nodeProperty.placeOfWork.IsBlank())
                {
                    errResult.Add(errPrefix + " Zeile " + tblLine.LineNumber + ": Arbeitsort fehlt");
                }

                nodeProperty.cantonExtension = carOrMotorbikeExtensionType.CreateExt(isCopiedRow);
            }

            // ----------------------------------------------------
            if (nodeProperty.IsUsed == false) return null;

            return nodeProperty;
        }

        #endregion
    }
}
